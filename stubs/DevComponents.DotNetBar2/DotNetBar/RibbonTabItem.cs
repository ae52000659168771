// Stand-in for DevComponents.DotNetBar.RibbonTabItem of the DevComponents DotNetBar control library
// (not served by any registry): a tab of a ribbon and the panel it shows.

namespace DevComponents.DotNetBar
{
    public class RibbonTabItem : ButtonItem
    {
        public RibbonPanel Panel { get; set; }

        public RibbonTabItemGroup Group { get; set; }

        public new eRibbonTabColor ColorTable { get; set; }

        /// <summary>Makes this tab the selected one of the ribbon that holds it.</summary>
        public void Select()
        {
            Checked = true;
            RibbonControl ribbon = GetOwner() as RibbonControl;
            if (ribbon != null)
                ribbon.SelectedRibbonTabItem = this;
        }
    }
}
