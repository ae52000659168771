/*
 * ToolPathSensArc values by default numbering: Null 0, Trigo 1, Clockwise 2.
 */
namespace ElnoRa.ToolPath.File {
    public enum ToolPathSensArc {
        Null, Trigo, Clockwise
    }
}
