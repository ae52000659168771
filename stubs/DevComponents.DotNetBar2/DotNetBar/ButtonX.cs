// Stand-in for DevComponents.DotNetBar.ButtonX of the DevComponents DotNetBar control library
// (not served by any registry): the plain Windows Forms button.
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }

        private readonly ToolTip _toolTip = new ToolTip();
        private string _tooltip = "";

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                _toolTip.SetToolTip(this, value);
            }
        }

        public Size ImageFixedSize { get; set; }

        public eImagePosition ImagePosition { get; set; }

        public Image HoverImage { get; set; }

        public bool FadeEffect { get; set; }

        public bool FocusCuesEnabled { get; set; } = true;

        public eHotTrackingStyle HotTrackingStyle { get; set; }

        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();
    }
}
