// Stand-in for DevComponents.DotNetBar.BaseItemControl of the DevComponents DotNetBar control library (not served
// by any registry): the base of the item-drawn controls, which holds their background style. Here it stands between
// the Windows Forms label and LabelX, the one control the designers cast to it.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItemControl : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
