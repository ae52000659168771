// Stand-in for DevComponents.DotNetBar.Controls.GroupPanel of the DevComponents DotNetBar control
// library (not served by any registry): a styled panel that groups controls.
namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : PanelControl
    {
        /// <summary>The style the panel paints (the same as Style).</summary>
        public ElementStyle BackgroundStyle => Style;

        /// <summary>Whether the panel draws a drop shadow.</summary>
        public bool IsShadowEnabled { get; set; }

        /// <summary>Whether the title is drawn in a box (kept; the stand-in draws no title box).</summary>
        public bool DrawTitleBox { get; set; }
    }
}
