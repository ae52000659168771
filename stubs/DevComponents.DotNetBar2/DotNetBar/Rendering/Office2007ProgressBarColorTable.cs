// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ProgressBarColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of progress bars.
namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ProgressBarColorTable
    {
        public GradientColorTable Chunk { get; set; } = new GradientColorTable();
    }
}
