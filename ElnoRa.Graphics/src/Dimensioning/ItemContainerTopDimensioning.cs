using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.Dimensioning
{
    /// <summary>
    /// The group of ToolbarDimensioning that holds the buttons of the dimensioning modes (no part holds it; written from ToolbarDimensioning,
    /// which hooks and ticks the buttons, after ItemContainerTopOptions). The buttons are created once, in the constructor.
    /// </summary>
    public class ItemContainerTopDimensioning : ItemContainer
    {
        public DevComponents.DotNetBar.ButtonItem BtnLinearParallelDimensioning { get; }

        public DevComponents.DotNetBar.ButtonItem BtnAngularDimensioning { get; }

        public DevComponents.DotNetBar.ButtonItem BtnRadialDimensioning { get; }

        public DevComponents.DotNetBar.ButtonItem BtnAutoDimensioning { get; }

        public ItemContainerTopDimensioning()
        {
            this.BtnLinearParallelDimensioning = new DevComponents.DotNetBar.ButtonItem { Name = "BtnLinearParallelDimensioning" };
            this.BtnAngularDimensioning = new DevComponents.DotNetBar.ButtonItem { Name = "BtnAngularDimensioning" };
            this.BtnRadialDimensioning = new DevComponents.DotNetBar.ButtonItem { Name = "BtnRadialDimensioning" };
            this.BtnAutoDimensioning = new DevComponents.DotNetBar.ButtonItem { Name = "BtnAutoDimensioning" };
            this.SubItems.AddRange(new BaseItem[] { this.BtnLinearParallelDimensioning, this.BtnAngularDimensioning, this.BtnRadialDimensioning, this.BtnAutoDimensioning });
        }

        /// <summary>Shows or hides the automatic dimensioning button (ToolbarDimensioning recalculates the layout after).</summary>
        public void UpdateAutoDimensioningButtonVisibleProperty(bool visible)
        {
            this.BtnAutoDimensioning.Visible = visible;
        }
    }
}
