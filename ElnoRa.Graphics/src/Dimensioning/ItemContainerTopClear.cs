using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.Dimensioning
{
    /// <summary>
    /// The group of ToolbarDimensioning that holds the buttons of the clearing of the dimensions (no part holds it; written from ToolbarDimensioning,
    /// which hooks and ticks the buttons, after ItemContainerTopOptions). The buttons are created once, in the constructor.
    /// </summary>
    public class ItemContainerTopClear : ItemContainer
    {
        public DevComponents.DotNetBar.ButtonItem BtnDeleteByClick { get; }

        public DevComponents.DotNetBar.ButtonItem BtnClearAll { get; }

        public ItemContainerTopClear()
        {
            this.BtnDeleteByClick = new DevComponents.DotNetBar.ButtonItem { Name = "BtnDeleteByClick" };
            this.BtnClearAll = new DevComponents.DotNetBar.ButtonItem { Name = "BtnClearAll" };
            this.SubItems.AddRange(new BaseItem[] { this.BtnDeleteByClick, this.BtnClearAll });
        }
    }
}
