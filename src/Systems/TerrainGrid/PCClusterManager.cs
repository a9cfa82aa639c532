/*
 * Owns one State with the cluster list. GetState returns the same object every call, so callers
 * change the shared list directly.
 */
using System.Collections.Generic;

namespace PC.TerrainGrid {

    public class PCClusterManager {
        public class State {
            public readonly List<PCCluster> Clusters = new List<PCCluster>();
        }

        private readonly State ClusterManagerState = new State();

        public State GetState() {
            return ClusterManagerState;
        }
    }
}
