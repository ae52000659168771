// Stand-in for DevComponents.DotNetBar.ButtonX of the DevComponents DotNetBar control library
// (not served by any registry): the plain Windows Forms button.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }
    }
}
