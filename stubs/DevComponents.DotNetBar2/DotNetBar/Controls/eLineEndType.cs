// Stand-in for DevComponents.DotNetBar.Controls.eLineEndType of the DevComponents DotNetBar control library
// (not served by any registry): how a Line control's ends are drawn.
namespace DevComponents.DotNetBar.Controls
{
    public enum eLineEndType
    {
        None,
        Arrow,
        Circle,
        Rectangle
    }
}
