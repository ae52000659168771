// Stand-in for DevComponents.DotNetBar.Controls.RichTextBoxEx of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms rich text box with a background style.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class RichTextBoxEx : RichTextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
