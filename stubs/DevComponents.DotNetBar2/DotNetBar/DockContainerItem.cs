// Stand-in for DevComponents.DotNetBar.DockContainerItem of the DevComponents DotNetBar control library
// (not served by any registry): the tab of a docked bar that hosts one control.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockContainerItem : BaseItem
    {
        /// <summary>A tab with no name yet (the designer sets it).</summary>
        public DockContainerItem()
        {
        }

        public DockContainerItem(string name)
        {
            Name = name;
        }

        /// <summary>A tab with the given name and caption.</summary>
        public DockContainerItem(string name, string text)
            : this(name)
        {
            Text = text;
        }

        public bool IsDisposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }

        /// <summary>The width of the tab's content, in pixels.</summary>
        public int Width
        {
            get { return Size.Width; }
            set { Size = new System.Drawing.Size(value, Size.Height); }
        }

        /// <summary>The height of the tab's content, in pixels.</summary>
        public int Height
        {
            get { return Size.Height; }
            set { Size = new System.Drawing.Size(Size.Width, value); }
        }

        /// <summary>The index of the tab's image in the manager's image list; -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;

        public eOrientation Orientation { get; set; }

        /// <summary>The control the tab hosts.</summary>
        public Control Control { get; set; }

        /// <summary>Whether the control the tab hosts holds the focus.</summary>
        public bool Focused => Control != null && Control.ContainsFocus;

        /// <summary>Selecting the tab makes it the selected tab of the bar that holds it.</summary>
        protected override void OnSelectedChanged()
        {
            base.OnSelectedChanged();
            if (Selected && GetOwner() is Bar bar)
                bar.SelectedDockContainerItem = this;
        }

        /// <summary>Whether the tab shows a close button; Inherit follows its bar's DockTabCloseButtonVisible.</summary>
        public eDockContainerClose CanClose { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>Gives the focus to the hosted control.</summary>
        public void Focus()
        {
            Control?.Focus();
        }
    }
}
