// Stand-in for DevComponents.DotNetBar.BaseItem of the DevComponents DotNetBar control library
// (not served by any registry): the common base of the items that bars, ribbons and menus hold.
using System.Drawing;
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        public BaseItem()
        {
            SubItems = new SubItemsCollection(item => item.Parent = this);
        }

        public event EventHandler Click;

        public SubItemsCollection SubItems { get; }

        public BaseItem Parent { get; internal set; }

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public bool BeginGroup { get; set; }

        public bool CanCustomize { get; set; } = true;

        public bool GlobalItem { get; set; } = true;

        public bool Stretch { get; set; }

        public eItemAlignment ItemAlignment { get; set; }

        public string Tooltip { get; set; } = "";

        public virtual string Category { get; set; } = "";

        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Works out the item's size; the stand-in does not draw items, so there is nothing to measure.
        /// </summary>
        public virtual void RecalcSize()
        {
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        public string Name { get; set; }

        public virtual string Text { get; set; }

        public object Tag { get; set; }

        public Size Size { get; set; }

        public void RaiseClick()
        {
            OnClick();
        }
    }
}
