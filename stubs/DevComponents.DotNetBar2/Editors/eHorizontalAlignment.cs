// Stand-in for DevComponents.Editors.eHorizontalAlignment of the DevComponents DotNetBar control library
// (not served by any registry): where an input control places its text.
namespace DevComponents.Editors
{
    public enum eHorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
