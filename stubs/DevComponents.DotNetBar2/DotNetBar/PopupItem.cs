// Stand-in for DevComponents.DotNetBar.PopupItem of the DevComponents DotNetBar control library
// (not served by any registry): the base of the items that open a popup (ButtonItem); it raises PopupClose when the popup closes.
using System;

namespace DevComponents.DotNetBar
{
    public class PopupItem : BaseItem
    {
        public event EventHandler PopupClose;

        /// <summary>Raises PopupClose (ButtonItem calls it when its menu closes).</summary>
        protected void OnPopupClose()
        {
            PopupClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
