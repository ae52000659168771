// Stand-in for DevComponents.DotNetBar.SuperTabControlPanel of the DevComponents DotNetBar control library
// (not served by any registry): the panel that holds the controls of one tab.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }

        /// <summary>The colour scheme the panel is painted with (the stand-in paints as a plain panel).</summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }
}
