// Stand-in for DevComponents.DotNetBar.SuperGrid.Style.RowVisualStyles of the DevComponents DotNetBar control library
// (not served by any registry): the styles of a row in its plain, under-the-mouse, selected and selected-under-the-mouse states.
namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public class RowVisualStyles
    {
        public RowVisualStyle Default { get; } = new RowVisualStyle();

        public RowVisualStyle MouseOver { get; } = new RowVisualStyle();

        public RowVisualStyle Selected { get; } = new RowVisualStyle();

        public RowVisualStyle SelectedMouseOver { get; } = new RowVisualStyle();
    }
}
