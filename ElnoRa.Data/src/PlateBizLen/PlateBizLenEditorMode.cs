/*
 * Lists three editor modes; Normal comes first, so it is the default value.
 */
namespace ElnoRa.Data.PlateBizLen
{
    public enum PlateBizLenEditorMode { Normal, Exclusion, Filter }
}
