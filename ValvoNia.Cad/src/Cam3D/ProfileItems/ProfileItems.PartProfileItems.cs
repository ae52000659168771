/*
 * Groups a profile's item lists into one parent list with typed accessors, value-style equality
 * and a cached view model. The parent holds one child per list type: part, stock, cutting and
 * nesting-remain. Each typed property finds its child by ItemType, and its setter replaces that
 * child in place or appends it. GetView and GetView(filter) keep a single cached ProfileItemsView
 * in the view field and rebuild it only when its filter state no longer matches the request.
 * ProfileItemsView and ProfileItemView wrap the model, and the view's properties read and write
 * the wrapped ProfileItem directly.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.ProfileItems;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartProfileItems={this.PartProfileItems.Count}, StockProfileItems={this.StockProfileItems.Count}, CuttingProfileItems={this.CuttingProfileItems.Count}]")]
    public class ProfileItems : Cam3DList<ICam3DItem>, ICloneable, IEquatable<ProfileItems>, ICam3DListView<ProfileItemsView, ProfileItemView>
    {
        /// <summary>
        /// Cached view shared by both GetView overloads and by SetViewList; it stays null until the
        /// first request.
        /// </summary>
        protected ProfileItemsView view;
        public PartProfileItems PartProfileItems
        {
            get
            {
                // The child is found by its ItemType, not by its position. The cast below throws
                // if a child with that type is not a PartProfileItems.
                ICam3DItem item = this.GetItemByType(ItemType.PartProfileItem);
                if (item != null)
                    return (PartProfileItems)item;
                
                return null;
            }
            set
            {
                // An index of -1 means no child of this type exists, so the value is appended.
                // Otherwise it overwrites the existing child at the same position.
                int index = this.GetItemIndexByType(ItemType.PartProfileItem);
                if (index > -1)
                    base.SetItem(index, (ICam3DItem)value);
                
                else
                    base.Add((ICam3DItem)value);
            }
        }

        public StockProfileItems StockProfileItems
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.StockProfileItem);
                if (item != null)
                    return (StockProfileItems)item;
                
                return null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.StockProfileItem);
                if (index > -1)
                    base.SetItem(index, (ICam3DItem)value);
                
                else
                    base.Add((ICam3DItem)value);
            }
        }

        public CuttingProfileItems CuttingProfileItems
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.CuttingProfileItem);
                if (item != null)
                    return (CuttingProfileItems)item;
                
                return null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.CuttingProfileItem);
                if (index > -1)
                    base.SetItem(index, (ICam3DItem)value);
                
                else
                    base.Add((ICam3DItem)value);
            }
        }

        public NestingRemainProfileItems NestingRemainProfileItems
        {
            get
            {
                ICam3DItem item = this.GetItemByType(ItemType.NestingRemain);
                if (item != null)
                    return (NestingRemainProfileItems)item;
                
                return null;
            }
            set
            {
                int index = this.GetItemIndexByType(ItemType.NestingRemain);
                if (index > -1)
                    base.SetItem(index, (ICam3DItem)value);
                
                else
                    base.Add((ICam3DItem)value);
            }
        }

        /// <summary>
        /// Adds all four children in a fixed order, so a new instance has Count 4 and every typed
        /// getter returns non-null until a child is removed.
        /// </summary>
        public ProfileItems() : base(Cad.Cam3D.ItemType.ProfileItems)
        {
            this.Add((ICam3DItem)new PartProfileItems());
            this.Add((ICam3DItem)new StockProfileItems());
            this.Add((ICam3DItem)new CuttingProfileItems());
            this.Add((ICam3DItem)new NestingRemainProfileItems());
        }

        // Copy Constructor.
        public ProfileItems(ProfileItems clone) : base(clone)
        {
            // Appends a Clone() of each source child in the source's order, so the typed getters
            // find the same kinds of children in the copy.
            for (int i = 0; i < clone.Count; i++) this.Add((ICam3DItem)clone[i].Clone());
        }

        // Creates a new Object identical to the current instance.
        public override object Clone() { return new ProfileItems(this); }


        #region Implementation of == operator for ProfileItems

        /// <summary>
        /// Null operands are settled first, then the Items lists. Two empty lists count as equal.
        /// </summary>
        public static bool operator ==(ProfileItems left, ProfileItems right)
        {
            // If both are null, or both are same instance, return true.
            if ((object)left == null && (object)right == null) { return true; }
            // If one is null, but not both, return false.
            if ((object)left == null) { return false; }
            if ((object)right == null) { return false; }
            // If Items are null, or both are same instance, return true.
            if (left.Items == null && right.Items == null) { return true; }
            // If one is null, but not both, return false.
            if (left.Items == null && right.Items != null) { return false; }
            if (left.Items != null && right.Items == null) { return false; }
            // If Items are not null and Items.Counts == 0, return true.
            if (left.Items.Count == 0 && right.Items.Count == 0) { return true; }
            // Return false if the counts differ
            if (left.Items.Count != right.Items.Count) return false;
            // Then check if Items is equal
            for (int i = 0; i < left.Items.Count; i++)
            {
                // Elements at the same position are compared with the != operator of their
                // declared type. Any one mismatch makes the whole comparison false.
                if (left.Items[i] != right.Items[i]) return false;
            }
            return true;
        }

        public static bool operator !=(ProfileItems left, ProfileItems right)
        {
            return !(left == right);
        }

        public bool Equals(ProfileItems other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // The type test makes a null argument or another type return false before the cast can
            // run.
            return (other is ProfileItems) && (this == (ProfileItems)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Implementation of == operator for ProfileItems

        #region Implementation of ICam3DListView

        /// <summary>
        /// Reuses the cached view only while it is unfiltered. A filtered cache is replaced, so a
        /// call to GetView("a") followed by GetView() returns a new unfiltered view.
        /// </summary>
        public ProfileItemsView GetView()
        {
            if (view == null) { view = new ProfileItemsView(this); }
            else
            {
                if (view.IsFiltered) { view = new ProfileItemsView(this); }
            }
            return view;
        }

        /// <summary>
        /// Reuses the cache only if it is filtered with exactly this filter. After GetView("a"), a
        /// second GetView("a") returns the same view, while GetView("b") or a cached unfiltered
        /// view causes a rebuild.
        /// </summary>
        public ProfileItemsView GetView(string filter)
        {
            if (view == null) { view = new ProfileItemsView(this, filter); }
            else
            {
                if (!view.IsFiltered) { view = new ProfileItemsView(this, filter); }
                else
                {
                    if (view.IsFiltered && view.Filter != filter) view = new ProfileItemsView(this, filter);
                }
            }
            return view;
        }

        public System.Collections.Generic.List<ProfileItemView> GetViewList()
        {
            // Goes through GetView(), so it may replace the cached view before the list is
            // produced.
            return this.GetView().GetViewList();
        }

        public System.Collections.Generic.List<ProfileItemView> GetViewList(string filter)
        {
            return this.GetView(filter).GetViewList();
        }

        public void SetViewList(ProfileItemsView view)
        {
            // The supplied view replaces the cache. The next GetView call reuses it or rebuilds
            // depending on its IsFiltered and Filter.
            if (view != this.view) this.view = view;
        }

        public void SetViewItem(ProfileItemView view)
        {

        }

        #endregion Implementation of ICam3DListView
    }

    /// <summary>
    /// ViewModel of ProfileItems
    /// </summary>
    public class ProfileItemsView : Cam3DListView<ProfileItem, ProfileItemView>, ICloneable, IDisposable, INotifyPropertyChanged
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileItemsView" /> class.
        /// </summary>
        /// <param name="items">The profile items.</param>
        public ProfileItemsView(ProfileItems items, string filter = "") : base(items, filter) { }

        // Copy Constructor.
        public ProfileItemsView(ProfileItemsView clone) : base(clone) { }

        // Creates a new Object identical to the current instance.
        public override object Clone() { return new ProfileItemsView(this); }
    }

    /// <summary>
    /// ProfileItemView of ProfileItems
    /// </summary>
    public class ProfileItemView : Cam3DItemView<ProfileItem>, ICloneable, IDisposable, INotifyPropertyChanged
    {
        public ProfileType ProfileType
        {
            // Each property passes straight through to the wrapped model item, so an edit made
            // through the view changes the ProfileItem itself.
            get => Item.ProfileType;
            set => Item.ProfileType = value;
        }
        public int ProfileId
        {
            get => Item.ProfileId;
            set => Item.ProfileId = value;
        }
        public double Length
        {
            get => Item.Length;
            set => Item.Length = value;
        }
        public double Width
        {
            get => Item.Width;
            set => Item.Width = value;
        }

        /// <summary>
        /// Binds the view to the given item, and every property below reads and writes that same
        /// instance.
        /// </summary>
        public ProfileItemView(ProfileItem item) : base(item) { }

        // Copy Constructor.
        public ProfileItemView(ProfileItemView clone) : base(clone) { }

        // Creates a new Object identical to the current instance.
        public override object Clone() { return new ProfileItemView(this); }
    }
}
