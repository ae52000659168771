// Stand-in for DevComponents.DotNetBar.ItemContainer of the DevComponents DotNetBar control library
// (not served by any registry): an item that lays out its sub-items in a row or a column.

namespace DevComponents.DotNetBar
{
    public class ItemContainer : BaseItem
    {
        public eOrientation LayoutOrientation { get; set; }

        /// <summary>The command the container runs, and what it is given; kept.</summary>
        public virtual Command Command { get; set; }

        public virtual object CommandParameter { get; set; }

        public eOrientation Orientation
        {
            get { return LayoutOrientation; }
            set { LayoutOrientation = value; }
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyle { get; } = new ElementStyle();

        public ElementStyle TitleMouseOverStyle { get; } = new ElementStyle();

        /// <summary>Where the container's title is drawn; the stand-in draws no title, so this only holds the setting.</summary>
        public eTitlePosition TitlePosition { get; set; }

        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }

        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }

        public int ItemSpacing { get; set; }

        /// <summary>Whether the items are stretched to the container's width (vertical) or height (horizontal).</summary>
        public bool ResizeItemsToFit { get; set; }

        /// <summary>The smallest size the container is laid out at.</summary>
        public System.Drawing.Size MinimumSize { get; set; }

        public bool MultiLine { get; set; }

        /// <summary>The control of the container that is active (what System.Windows.Forms.IContainerControl asks of a container).</summary>
        public System.Windows.Forms.Control ActiveControl { get; set; }

        /// <summary>Makes the control the active one of the container.</summary>
        public bool ActivateControl(System.Windows.Forms.Control active)
        {
            ActiveControl = active;
            return true;
        }
    }
}
