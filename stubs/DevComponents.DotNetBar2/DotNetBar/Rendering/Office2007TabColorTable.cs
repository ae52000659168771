// Stand-in for DevComponents.DotNetBar.Rendering.Office2007TabColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of tab controls.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007TabColorTable
    {
        public Office2007TabItemStateColorTable Default { get; set; } = new Office2007TabItemStateColorTable();
    }
}
