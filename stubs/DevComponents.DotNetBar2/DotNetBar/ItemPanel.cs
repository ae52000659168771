// Stand-in for DevComponents.DotNetBar.ItemPanel of the DevComponents DotNetBar control library
// (not served by any registry): a panel that lists items; given a DataSource and an ItemTemplate it makes
// one item per data object (a copy of the template with ItemTemplateBindings applied) and remakes them
// when a binding list changes.
using System;
using System.Collections;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class ItemPanel : ItemControl
    {
        private object _dataSource;

        public ItemPanel()
        {
            Items = new SubItemsCollection(OnItemAdded);
        }

        public event EventHandler ItemAdded;

        public SubItemsCollection Items { get; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>Whether the panel scrolls items that do not fit (nothing is drawn).</summary>
        public bool AutoScroll { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public bool ContainerControlProcessDialogKey { get; set; }

        public bool DragDropSupport { get; set; }

        public bool FitButtonsToContainerWidth { get; set; }

        public int ItemSpacing { get; set; }

        public eOrientation LayoutOrientation { get; set; }

        public string LicenseKey { get; set; } = "";

        public bool ReserveLeftSpace { get; set; }

        /// <summary>The image list the items take their pictures from by index.</summary>
        public System.Windows.Forms.ImageList Images { get; set; }

        /// <summary>Whether items are stretched to the panel's width (nothing is drawn).</summary>
        public bool ResizeItemsToFit { get; set; } = true;

        public BaseItem ItemTemplate { get; set; }

        public BindingDefCollection ItemTemplateBindings { get; } = new BindingDefCollection();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource is IBindingList oldList)
                    oldList.ListChanged -= DataSource_ListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList newList)
                    newList.ListChanged += DataSource_ListChanged;
                MakeItems();
            }
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            MakeItems();
        }

        private void MakeItems()
        {
            Items.Clear();
            IEnumerable list = _dataSource as IEnumerable;
            if (list == null || ItemTemplate == null)
                return;
            foreach (object dataItem in list)
            {
                BaseItem item = (BaseItem)Activator.CreateInstance(ItemTemplate.GetType());
                item.Size = ItemTemplate.Size;
                if (item is ButtonItem button && ItemTemplate is ButtonItem template)
                    button.FixedSize = template.FixedSize;
                foreach (BindingDef binding in ItemTemplateBindings)
                    binding.Apply(item, dataItem);
                Items.Add(item);
            }
        }

        private void OnItemAdded(BaseItem item)
        {
            HookItem(item);
            ItemAdded?.Invoke(item, EventArgs.Empty);
        }
    }
}
