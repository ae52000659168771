// Stand-in for DevComponents.DotNetBar.BaseItem of the DevComponents DotNetBar control library
// (not served by any registry): the common base of the items that bars, ribbons and menus hold.
using System.Drawing;
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component, System.Windows.Forms.IBindableComponent
    {
        // 017's option screens focus their OK item; an item of the stand-in draws nothing and takes no input focus.
        public virtual void Focus() { }

        public BaseItem()
        {
            SubItems = new SubItemsCollection(item => { item.Parent = this; OnItemAdded(item); });
            DataBindings = new System.Windows.Forms.ControlBindingsCollection(this);
        }

        /// <summary>The item's bindings to data sources.</summary>
        public System.Windows.Forms.ControlBindingsCollection DataBindings { get; private set; }

        public System.Windows.Forms.BindingContext BindingContext { get; set; } = new System.Windows.Forms.BindingContext();

        public event EventHandler Click;

        /// <summary>Raised when the item is double-clicked.</summary>
        public event EventHandler DoubleClick;

        /// <summary>Raised when a mouse button goes down on the item (053's analysis stock-tracking screen listens on its level buttons).</summary>
        public event System.Windows.Forms.MouseEventHandler MouseDown;

        /// <summary>Passes a mouse press on to the item: raises MouseDown.</summary>
        public virtual void InternalMouseDown(System.Windows.Forms.MouseEventArgs objArg)
        {
            MouseDown?.Invoke(this, objArg);
        }

        public SubItemsCollection SubItems { get; private set; }

        /// <summary>
        /// A copy of the item, in no container: it holds the same settings, tag and click handlers, and a copy of
        /// each sub-item; its bindings start empty.
        /// </summary>
        public virtual BaseItem Copy()
        {
            BaseItem copy = (BaseItem)MemberwiseClone();
            copy.Parent = null;
            copy.Owner = null;
            copy.Site = null;
            copy.SubItems = new SubItemsCollection(item => item.Parent = copy);
            foreach (BaseItem item in SubItems)
                copy.SubItems.Add(item.Copy());
            copy.DataBindings = new System.Windows.Forms.ControlBindingsCollection(copy);
            copy.BindingContext = new System.Windows.Forms.BindingContext();
            return copy;
        }

        public BaseItem Parent { get; internal set; }

        /// <summary>How many of the sub-items are visible.</summary>
        public int VisibleSubItems
        {
            get
            {
                int count = 0;
                foreach (BaseItem item in SubItems)
                    if (item.Visible)
                        count++;
                return count;
            }
        }

        private bool _visible = true;

        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The control that holds the item (a bar or a ribbon), or null.</summary>
        public object Owner { get; internal set; }

        /// <summary>Returns the control that holds the item, looking up through its parents.</summary>
        public object GetOwner()
        {
            for (BaseItem item = this; item != null; item = item.Parent)
                if (item.Owner != null)
                    return item.Owner;
            return null;
        }

        /// <summary>The control that holds the item (a bar or a ribbon), looked up through its parents; null while the item is in none.</summary>
        public object ContainerControl => GetOwner();

        /// <summary>Whether the item opens its sub-items when the mouse passes over it.</summary>
        protected bool m_AutoExpand;

        private bool _enabled = true;

        public event EventHandler EnabledChanged;

        public virtual bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the item shows its sub-items (a side bar panel is open).</summary>
        public virtual bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                _expanded = value;
                ExpandChange?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool _expanded;

        /// <summary>Raised when the item's sub-items open or close (Expanded changes).</summary>
        public event EventHandler ExpandChange;

        /// <summary>Opens the item's sub-items.</summary>
        public void Expand()
        {
            Expanded = true;
        }

        private bool _selected;

        /// <summary>Whether the item is the selected one of its container; a change calls OnSelectedChanged.</summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                    return;
                _selected = value;
                OnSelectedChanged();
            }
        }

        /// <summary>Called when Selected changes; the item's container follows it where it can.</summary>
        protected virtual void OnSelectedChanged()
        {
        }

        public virtual bool BeginGroup { get; set; }

        /// <summary>Called when an item comes into SubItems.</summary>
        protected virtual void OnItemAdded(BaseItem objItem)
        {
        }

        public virtual bool CanCustomize { get; set; } = true;

        public bool GlobalItem { get; set; } = true;

        public bool Stretch { get; set; }

        public eItemAlignment ItemAlignment { get; set; }

        public string Tooltip { get; set; } = "";

        /// <summary>The item's role reported to accessibility clients (053's packaging screen sets CheckButton).</summary>
        public System.Windows.Forms.AccessibleRole AccessibleRole { get; set; } = System.Windows.Forms.AccessibleRole.Default;

        /// <summary>Where the item is drawn in its container (the container sets it as it lays the item out).</summary>
        public System.Drawing.Rectangle Bounds { get; set; }

        /// <summary>Called as the item's tooltip shows (true) or hides (false); an item may change Tooltip here. The stand-in draws no tooltip window.</summary>
        protected virtual void OnTooltip(bool bShow)
        {
        }

        public virtual string Category { get; set; } = "";

        /// <summary>While true, the item does not lay its sub-items out again after each change.</summary>
        public bool SuspendLayout { get; set; }

        /// <summary>Called when a sub-item changed size; the item works out its own size again.</summary>
        protected virtual void SubItemSizeChanged(BaseItem objChildItem)
        {
            if (!SuspendLayout)
                RecalcSize();
        }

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

        public virtual string Name { get; set; }

        public virtual string Text { get; set; }

        public object Tag { get; set; }

        public Size Size { get; set; }

        /// <summary>Where the item stands on its container.</summary>
        public Rectangle DisplayRectangle { get; set; }

        /// <summary>Paints the item; the stand-in's containers do not draw their items, so nothing calls it.</summary>
        public virtual void Paint(ItemPaintArgs p)
        {
        }

        public void RaiseClick()
        {
            OnClick();
        }

        /// <summary>Clicks the item as if from the given source; the stand-in's click is the same for every source.</summary>
        public void RaiseClick(eEventSource source)
        {
            OnClick();
        }
    }
}
