// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of a button in its states.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemColorTable
    {
        public string Name { get; set; } = "";

        public Office2007ButtonItemStateColorTable Checked { get; set; } = new Office2007ButtonItemStateColorTable();

        public Office2007ButtonItemStateColorTable Expanded { get; set; } = new Office2007ButtonItemStateColorTable();
    }
}
