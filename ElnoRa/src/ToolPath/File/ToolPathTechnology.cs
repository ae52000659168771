/*
 * Tool path technologies run from Cut 0 to Reduction 7; Null is 5, not 0.
 */
namespace ElnoRa.ToolPath.File
{
    public enum ToolPathTechnology
    {
        Cut, Marking, Drilling, Milling, TrueHole, Null, Locked, Reduction
    }
}
