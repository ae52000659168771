// Stand-in for DevComponents.DotNetBar.ItemControl of the DevComponents DotNetBar control library
// (not served by any registry): the base of controls that host items; a click on one of its items raises ItemClick
// with the item as sender.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ItemControl : Control
    {
        public event EventHandler ItemClick;

        protected void HookItem(BaseItem item)
        {
            item.Click += (sender, e) => ItemClick?.Invoke(sender, e);
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }

        public void RecalcSize()
        {
            PerformLayout();
        }
    }
}
