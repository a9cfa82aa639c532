/*
 * Stores the heatmap mode, which is Default until changed because an enum starts at its zero
 * member.
 */
namespace PC.WorldView {

    public class PCHeatmapController {
        public enum EHeatmapViewType {
            Default,
            NeedsFilter
        }

        public EHeatmapViewType HeatmapViewType { get; private set; }

        public void ChangeHeatmapViewType(EHeatmapViewType heatmapViewType) {
            HeatmapViewType = heatmapViewType;
        }
    }
}
