/*
 * Line kinds in declared order, from Useless 0 to Repositioning 11.
 */
namespace ElnoRa.ToolPath.File {
    public enum ToolPathTypeLine {
        Useless, Move, Cut, Arc, Scribing, Marking, Hole, SlottedHole, Milling, Unloading, Brushing,
        Repositioning
    }
}
