// The engine's part: creates the scene's objects, calls their engine messages and runs one frame for each line read.
using System;
using System.Linq;
using PC;
using PC.TerrainGrid;
using PC.UI;
using PC.WorldView;
using UnityEngine;
using VM;

var worldView = new PCWorldViewController();
var game = new PCGameController();
// The toolbar's Awake sets its static Instance before the game wakes.
new PCUIToolbarSelectionController().Awake();
game.Awake();
// Read after game.Awake, which replaces GenericFactory.Container.
var container = GenericFactory.Container;
var clusters = container.Resolve<PCClusterManager>().GetState().Clusters;
// Only possible after Awake binds the cluster manager; the status line counts these two.
clusters.AddRange(new[] { new PCCluster(), new PCCluster() });
container.Resolve<VMEventVoid>("CoreEventViewWithWorldSpaceUIActivated").EventInvoked += () => Console.WriteLine("world-space UI activated");
container.Resolve<PCCoreEventStringParameter>("CoreEventAudioSnapshotChanged").EventInvoked += snapshot => Console.WriteLine($"audio snapshot {snapshot}");
game.Start();

string line;
while ((line = Console.ReadLine()) != null) {
    // One frame per line, 0.25 s each: Cancel held for four lines, counting the down line, reaches
    // the one-second long press.
    Time.unscaledTime += 0.25f;
    // Press, release and axes last one frame; the held MouseButton flag persists.
    Input.MouseButtonDown[1] = Input.MouseButtonUp[1] = false;
    Input.Axes.Clear();
    switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
        // IsDefined matches names only and case-sensitively; anything else reaches the error case.
        case ["show", var name] when Enum.IsDefined(typeof(EViewType), name):
            container.Resolve<IView>(Enum.Parse<EViewType>(name)).Show();
            break;
        case ["hide", var name] when Enum.IsDefined(typeof(EViewType), name):
            container.Resolve<IView>(Enum.Parse<EViewType>(name)).Hide();
            break;
        case ["right", var state and ("down" or "up")]:
            Input.MouseButton[1] = Input.MouseButtonDown[1] = state == "down";
            Input.MouseButtonUp[1] = state == "up";
            break;
        case ["move"]:
            Input.Axes["Mouse X"] = 1f;
            break;
        case ["cancel", "down"]:
            Input.Buttons.Add("Cancel");
            break;
        case ["cancel", "up"]:
            Input.Buttons.Remove("Cancel");
            break;
        case []:
            break;
        default:
            Console.WriteLine($"error: unknown line or view: {line}");
            break;
    }
    game.Update();
    game.LateUpdate();
    Console.WriteLine($"view {container.Resolve<PCViewManager>().GetActiveViewType} | world {worldView.ShownViewType}"
        + $" | grid [{string.Join(", ", container.Resolve<PCTerrainGridSelectionController>().VisibleOverlays)}]"
        + $" | heatmap {container.Resolve<PCHeatmapController>().HeatmapViewType}"
        + $" | districts selected {clusters.Count(cluster => cluster.IsSelected)}/{clusters.Count}"
        + $" | scavenging {(container.Resolve<PCDepositGroupSelectionController>().IsScavenging ? "on" : "off")}");
}
// Sets the quitting flag first, so CanExecuteOnDestroyMethod returns false during teardown.
game.OnApplicationQuit();
UnityEngine.Object.DestroyImmediate(game);
