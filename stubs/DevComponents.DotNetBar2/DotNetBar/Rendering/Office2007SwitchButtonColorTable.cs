// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SwitchButtonColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of switch buttons.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SwitchButtonColorTable
    {
        public SwitchButtonColorTable Default { get; set; } = new SwitchButtonColorTable();
    }
}
