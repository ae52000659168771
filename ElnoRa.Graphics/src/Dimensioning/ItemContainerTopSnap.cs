using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.Dimensioning
{
    /// <summary>
    /// The group of ToolbarDimensioning that holds the buttons of the snap points that the dimensioning catches (no part holds it; written from ToolbarDimensioning,
    /// which hooks and ticks the buttons, after ItemContainerTopOptions). The buttons are created once, in the constructor.
    /// </summary>
    public class ItemContainerTopSnap : ItemContainer
    {
        public DevComponents.DotNetBar.ButtonItem BtnSnapEnd { get; }

        public DevComponents.DotNetBar.ButtonItem BtnSnapMid { get; }

        public DevComponents.DotNetBar.ButtonItem BtnSnapCircle { get; }

        public DevComponents.DotNetBar.ButtonItem BtnSnapPerpendicular { get; }

        public ItemContainerTopSnap()
        {
            this.BtnSnapEnd = new DevComponents.DotNetBar.ButtonItem { Name = "BtnSnapEnd" };
            this.BtnSnapMid = new DevComponents.DotNetBar.ButtonItem { Name = "BtnSnapMid" };
            this.BtnSnapCircle = new DevComponents.DotNetBar.ButtonItem { Name = "BtnSnapCircle" };
            this.BtnSnapPerpendicular = new DevComponents.DotNetBar.ButtonItem { Name = "BtnSnapPerpendicular" };
            this.SubItems.AddRange(new BaseItem[] { this.BtnSnapEnd, this.BtnSnapMid, this.BtnSnapCircle, this.BtnSnapPerpendicular });
        }
    }
}
