// Stand-in for DevComponents.DotNetBar.DockContainerItem of the DevComponents DotNetBar control library
// (not served by any registry): the tab of a docked bar that hosts one control.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockContainerItem : BaseItem
    {
        public DockContainerItem(string name)
        {
            Name = name;
        }

        /// <summary>The control the tab hosts.</summary>
        public Control Control { get; set; }

        public bool Selected { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>Gives the focus to the hosted control.</summary>
        public void Focus()
        {
            Control?.Focus();
        }
    }
}
