// Stand-in for DevComponents.DotNetBar.Controls.ListViewEx of the DevComponents DotNetBar control
// library (not served by any registry): the plain Windows Forms list view.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ListViewEx : ListView
    {
        public bool FocusCuesEnabled { get; set; } = true;

        public DevComponents.DotNetBar.ElementStyle Border { get; } = new DevComponents.DotNetBar.ElementStyle();

        public System.Drawing.Color DisabledBackColor { get; set; } = System.Drawing.Color.Empty;
    }
}
