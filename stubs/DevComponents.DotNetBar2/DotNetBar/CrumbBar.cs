// Stand-in for DevComponents.DotNetBar.CrumbBar of the DevComponents DotNetBar control library
// (not served by any registry): a bar of crumbs (a path); selecting a crumb raises SelectedItemChanging, then
// OnSelectedItemChanged; a click on an item goes to OnItemClick, which opens the popup of a crumb with sub-items.
using System;

namespace DevComponents.DotNetBar
{
    public class CrumbBar : ItemControl
    {
        private CrumbBarItem _selectedItem;

        public CrumbBar()
        {
            Items = new SubItemsCollection(OnItemAdded);
        }

        public event EventHandler<CrumbBarSelectionEventArgs> SelectedItemChanging;

        public event EventHandler<CrumbBarSelectionEventArgs> SelectedItemChanged;

        public event EventHandler PopupOpen;

        public SubItemsCollection Items { get; }

        public string PathSeparator { get; set; } = "\\";

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public bool ContainerControlProcessDialogKey { get; set; }

        public eCrumbBarStyle Style { get; set; }

        public CrumbBarItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value)
                    return;
                CrumbBarSelectionEventArgs e = new CrumbBarSelectionEventArgs(value);
                SelectedItemChanging?.Invoke(this, e);
                _selectedItem = value;
                OnSelectedItemChanged(e);
            }
        }

        protected virtual void OnSelectedItemChanged(CrumbBarSelectionEventArgs e)
        {
            SelectedItemChanged?.Invoke(this, e);
        }

        protected virtual void OnItemClick(BaseItem item)
        {
            if (item is CrumbBarItem crumb && crumb.SubItems.Count > 0)
            {
                PopupOpen?.Invoke(crumb, EventArgs.Empty);
                crumb.OpenPopup();
            }
        }

        private void OnItemAdded(BaseItem item)
        {
            if (item is CrumbBarItem crumb)
                crumb.ContainerControl = this;
            item.Click += (sender, e) => OnItemClick((BaseItem)sender);
            HookItem(item);
        }
    }
}
