using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.Dimensioning
{
    /// <summary>
    /// The group of ToolbarDimensioning that holds the buttons of the snap points shown in the viewport (no part holds it; written from ToolbarDimensioning,
    /// which hooks and ticks the buttons, after ItemContainerTopOptions). The buttons are created once, in the constructor.
    /// </summary>
    public class ItemContainerTopDisplay : ItemContainer
    {
        public DevComponents.DotNetBar.ButtonItem BtnViewEnd { get; }

        public DevComponents.DotNetBar.ButtonItem BtnViewMid { get; }

        public DevComponents.DotNetBar.ButtonItem BtnViewCircle { get; }

        public DevComponents.DotNetBar.ButtonItem BtnViewPerpendicular { get; }

        public ItemContainerTopDisplay()
        {
            this.BtnViewEnd = new DevComponents.DotNetBar.ButtonItem { Name = "BtnViewEnd" };
            this.BtnViewMid = new DevComponents.DotNetBar.ButtonItem { Name = "BtnViewMid" };
            this.BtnViewCircle = new DevComponents.DotNetBar.ButtonItem { Name = "BtnViewCircle" };
            this.BtnViewPerpendicular = new DevComponents.DotNetBar.ButtonItem { Name = "BtnViewPerpendicular" };
            this.SubItems.AddRange(new BaseItem[] { this.BtnViewEnd, this.BtnViewMid, this.BtnViewCircle, this.BtnViewPerpendicular });
        }
    }
}
