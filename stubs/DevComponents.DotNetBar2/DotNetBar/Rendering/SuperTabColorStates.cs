// Stand-in for DevComponents.DotNetBar.Rendering.SuperTabColorStates of the DevComponents DotNetBar control
// library (not served by any registry): a tab's colours in each of its states (values kept).
namespace DevComponents.DotNetBar.Rendering
{
    public class SuperTabColorStates
    {
        public SuperTabItemStateColorTable Normal { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable Selected { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable MouseOver { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable SelectedMouseOver { get; set; } = new SuperTabItemStateColorTable();
    }
}
