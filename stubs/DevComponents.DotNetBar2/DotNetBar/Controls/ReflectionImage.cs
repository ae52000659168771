// Stand-in for DevComponents.DotNetBar.Controls.ReflectionImage of the DevComponents DotNetBar control
// library (not served by any registry): a picture box; the stand-in draws the image without its reflection.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionImage : PictureBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
