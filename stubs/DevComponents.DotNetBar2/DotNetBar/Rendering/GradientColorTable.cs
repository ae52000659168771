// Stand-in for DevComponents.DotNetBar.Rendering.GradientColorTable of the DevComponents DotNetBar control library
// (not served by any registry): a background made of colour stops at an angle.
namespace DevComponents.DotNetBar.Rendering
{
    public class GradientColorTable
    {
        public BackgroundColorBlendCollection Colors { get; set; } = new BackgroundColorBlendCollection();

        public int LinearGradientAngle { get; set; } = 90;
    }
}
