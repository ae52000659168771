// Stand-in for DevComponents.DotNetBar.Metro.MetroShell of the DevComponents DotNetBar control library
// (not served by any registry): the title strip of a metro application form, a ribbon control with a title text.
using System.Drawing;

namespace DevComponents.DotNetBar.Metro
{
    public class MetroShell : RibbonControl
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool CanCustomize { get; set; }

        public bool CaptionVisible { get; set; }

        public string HelpButtonText { get; set; } = "";

        public bool HelpButtonVisible { get; set; }

        public Font KeyTipsFont { get; set; }

        public bool SettingsButtonVisible { get; set; }

        public Font TabStripFont { get; set; }

        public bool UseCustomizeDialog { get; set; }
    }
}
