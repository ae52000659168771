// Stand-in for DevComponents.DotNetBar.PopupItem of the DevComponents DotNetBar control library
// (not served by any registry): the base of the items that open a popup (ButtonItem); it raises PopupClose when the popup closes.
using System;

namespace DevComponents.DotNetBar
{
    public class PopupItem : BaseItem
    {
        public event EventHandler PopupClose;

        /// <summary>Raised when the item's container popup is made, and when it is taken down; the stand-in shows no container popup.</summary>
        public event EventHandler PopupContainerLoad;
        public event EventHandler PopupContainerUnload;

        private PopupContainerControl popupContainerControl;
        /// <summary>The control the container popup hosts its content in (made on first use).</summary>
        public PopupContainerControl PopupContainerControl
        {
            get { return popupContainerControl ?? (popupContainerControl = new PopupContainerControl()); }
        }

        /// <summary>Raises PopupClose (ButtonItem calls it when its menu closes).</summary>
        protected void OnPopupClose()
        {
            PopupClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
