using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    /// <summary>
    /// Liste d'items profilés
    /// </summary>
    public class CuttingProfileItems : Cam3DList<CuttingProfileItem>
    {
        #region Method
        /// <summary>
        /// Get item beams
        /// </summary>
        public List<CuttingProfileItem> Beams
        {
            get
            {
                // Returns only items whose ProfileType is Beam. It returns null, not an empty
                // list, when there are none, so callers must check for null. A new list is built
                // on every call.
                List<CuttingProfileItem> list = new List<CuttingProfileItem>();
                foreach (CuttingProfileItem item in this)
                    if (item.ProfileType == ProfileType.Beam)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }
        /// <summary>
        /// Get item plates
        /// </summary>
        public List<CuttingProfileItem> Plates
        {
            get
            {
                // Same rule as Beams, for Plate items: the result is null when the collection
                // holds no plates.
                List<CuttingProfileItem> list = new List<CuttingProfileItem>();
                foreach (CuttingProfileItem item in this)
                    if (item.ProfileType == ProfileType.Plate)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }
        /// <summary>
        /// Items de la collection
        /// </summary>
        public override List<CuttingProfileItem> Items { get { return new List<CuttingProfileItem>(this); } }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur Classe
        /// </summary>
        public CuttingProfileItems() : base(ItemType.CuttingProfileItem) { }

        /// <summary>Constructeur Classe</summary>
        public CuttingProfileItems(CuttingProfileItems clone) : base(clone)
        {
            // Deep copy: each item is cloned, so editing the copy does not change items in the
            // source list.
            for (int index = 0; index < clone.Count; index++)
                this.Add((CuttingProfileItem)clone[index].Clone());
        }
        #endregion

        #region Method
        /// <summary>
        /// Compares with ==, which here is reference equality unless the item type overloads the
        /// operator. The result is either the same instance as the argument or null.
        /// </summary>
        public CuttingProfileItem FindItem(CuttingProfileItem profileItem)
        {
            foreach (CuttingProfileItem item in this)
                if (item == profileItem)
                    return item;
            return null;
        }

        /// <summary>Method de clonage.</summary>
        public override object Clone() { return new CuttingProfileItems(this); }
        #endregion

    }

    /// <summary>
    /// Item de profilé
    /// </summary>
    public class CuttingProfileItem : ProfileItem
    {
        #region Constructor
        /// <summary>
        /// Constructeur Classe
        /// </summary>
        public CuttingProfileItem() : base()
        {
            // Default items are Stock entries tagged as CuttingProfileItem.
            itemType = ItemType.CuttingProfileItem;
            type = ProfileItemType.Stock;
        }

        /// <summary>
        /// Constructeur cloning
        /// </summary>
        public CuttingProfileItem(ProfileItem clone) : base(clone) { }

        /// <summary>Constructeur Classe</summary>
        public CuttingProfileItem(CuttingProfileItem clone) : base(clone) { }
        #endregion

        #region Method
        /// <summary>Method de clonage.</summary>
        public override object Clone() { return new CuttingProfileItem(this); }
        #endregion
    }

    /// <summary>
    /// Liste d'items profilés
    /// </summary>
    public class NestingRemainProfileItems : Cam3DList<NestingRemainProfileItem>
    {
        #region Method
        /// <summary>
        /// Get item beams
        /// </summary>
        public List<NestingRemainProfileItem> Beams
        {
            get
            {
                List<NestingRemainProfileItem> list = new List<NestingRemainProfileItem>();
                // Returns only the Beam remainders, or null when there are none. Callers must
                // handle null rather than an empty list.
                foreach (NestingRemainProfileItem item in this)
                    if (item.ProfileType == ProfileType.Beam)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }
        /// <summary>
        /// Get item plates
        /// </summary>
        public List<NestingRemainProfileItem> Plates
        {
            get
            {
                List<NestingRemainProfileItem> list = new List<NestingRemainProfileItem>();
                // Returns only the Plate remainders, or null when there are none.
                foreach (NestingRemainProfileItem item in this)
                    if (item.ProfileType == ProfileType.Plate)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }
        /// <summary>
        /// Items de la collection
        /// </summary>
        public override List<NestingRemainProfileItem> Items { get { return new List<NestingRemainProfileItem>(this); } }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur Classe
        /// </summary>
        public NestingRemainProfileItems() : base(ItemType.NestingRemain) { }

        /// <summary>Constructeur Classe</summary>
        public NestingRemainProfileItems(NestingRemainProfileItems clone) : base(clone)
        {
            // Deep copy: each remainder is cloned individually.
            for (int index = 0; index < clone.Count; index++)
                this.Add((NestingRemainProfileItem)clone[index].Clone());
        }
        #endregion

        #region Method
        /// <summary>
        /// Takes and returns the list type, not an item type. Elements are compared by reference,
        /// so no element matches a list argument and the result is null.
        /// </summary>
        public NestingRemainProfileItems FindItem(NestingRemainProfileItems profileItem)
        {
            foreach (object item in (System.Collections.IEnumerable)this)
                if (ReferenceEquals(item, profileItem))
                    return profileItem;
            return null;
        }

        /// <summary>Method de clonage.</summary>
        public override object Clone() { return new NestingRemainProfileItems(this); }
        #endregion

    }

    /// <summary>
    /// Item de profilé
    /// </summary>
    public class NestingRemainProfileItem : ProfileItem
    {
        #region Constructor
        /// <summary>
        /// Constructeur Classe
        /// </summary>
        public NestingRemainProfileItem() : base()
        {
            // Remainders are also Stock, but tagged as NestingRemain.
            itemType = ItemType.NestingRemain;
            type = ProfileItemType.Stock;
        }

        /// <summary>
        /// Constructeur cloning
        /// </summary>
        public NestingRemainProfileItem(ProfileItem clone) : base(clone) { }

        /// <summary>Constructeur Classe</summary>
        public NestingRemainProfileItem(CuttingProfileItem clone) : base(clone) { }
        #endregion

        #region Method
        /// <summary>Method de clonage.</summary>
        public override object Clone() { return new NestingRemainProfileItem(this); }
        #endregion
    }

    /// <summary>
    /// Liste d'items profilés
    /// </summary>
    public class PartProfileItems : Cam3DList<PartProfileItem>, ICam3DListView<PartProfileItemsView, PartProfileItemView>
    {
        #region Method
        /// <summary>
        /// Get item beams
        /// </summary>
        public List<PartProfileItem> Beams
        {
            get
            {
                List<PartProfileItem> list = new List<PartProfileItem>();
                // Returns only the Beam parts, or null when there are none.
                foreach (PartProfileItem item in this)
                    if (item.ProfileType == ProfileType.Beam)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }

        /// <summary>
        /// Get item plates
        /// </summary>
        public List<PartProfileItem> Plates
        {
            get
            {
                // Returns only the Plate parts, or null when there are none.
                List<PartProfileItem> list = new List<PartProfileItem>();
                foreach (PartProfileItem item in this)
                    if (item.ProfileType == ProfileType.Plate)
                        list.Add(item);
                if (list.Count > 0)
                    return list;
                return null;
            }
        }

        /// <summary>
        /// Items de la collection
        /// </summary>
        public override List<PartProfileItem> Items { get { return new List<PartProfileItem>(this); } }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur Classe
        /// </summary>
        public PartProfileItems() : base(ItemType.PartProfileItem) { }

        /// <summary>Constructeur Classe</summary>
        public PartProfileItems(PartProfileItems clone) : base(clone)
        {
            // Deep copy: the cached view is not copied, so the clone builds its own view on first
            // use.
            for (int index = 0; index < clone.Count; index++)
                this.Add((PartProfileItem)clone[index].Clone());
        }
        #endregion

        #region Method
        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // The cached view is disposed and cleared before the base dispose, so a later GetView
            // call creates a fresh one.
            if (view != null)
                view.Dispose();
            view = null;
            base.Dispose();
        }
    
        /// <summary>
        /// Uses reference comparison via ==. The result is the same instance as the argument, or
        /// null.
        /// </summary>
        public PartProfileItem FindItem(PartProfileItem profileItem)
        {
            foreach (PartProfileItem item in this)
                if (item == profileItem)
                    return item;
            return null;
        }

        /// <summary>Method de clonage.</summary>
        public override object Clone() { return new PartProfileItems(this); }
        #endregion

        #region Method ICam3DListView
        /// <summary>View</summary>
        private PartProfileItemsView view;
        /// <summary>
        /// Get liste View IsFiltered = though
        /// </summary>
        public PartProfileItemsView GetView()
        {
            // Création de la view disparue
            if (this.view == null)
                this.view = new PartProfileItemsView(this, "");
            // Récupération view actuel
            else if (this.view.IsFiltered)
                this.view = new PartProfileItemsView(this, "");
            // The unfiltered view is cached and reused. It is rebuilt only when missing or when
            // the cached view is a filtered one.
            return this.view;
        }
        /// <summary>
        /// Get liste View
        /// </summary>
        public PartProfileItemsView GetView(string filter)
        {
            // Création de la view disparue
            if (this.view == null)
                this.view = new PartProfileItemsView(this, filter);
            // Récupération view actuel
            else if (!this.view.IsFiltered)
                this.view = new PartProfileItemsView(this, filter);
            else if (!view.IsFiltered || view.Filter != filter)
                this.view = new PartProfileItemsView(this, filter);
            // A filtered view is reused only when the cached view is filtered with the exact same
            // filter string. Otherwise it is replaced without disposing the old one.
            return this.view;
        }
        /// <summary>
        /// Get liste des item de la View
        /// </summary>
        public List<PartProfileItemView> GetViewList()
        {
            // Always goes through the unfiltered view, which may replace a cached filtered view.
            return this.GetView().GetViewList();
        }
        /// <summary>
        /// Get liste des item de la View
        /// </summary>
        public List<PartProfileItemView> GetViewList(string filter)
        {
            return this.GetView(filter).GetViewList();
        }
        /// <summary>
        /// Set liste View
        /// </summary>
        public void SetViewList(PartProfileItemsView view)
        {
            // The caller's view becomes the cached one. The previous view is not disposed here.
            if (view != this.view)
                this.view = view;
        }
        /// <summary>
        /// Set item view
        /// </summary>
        public void SetViewItem(PartProfileItemView view)
        {

        }
        #endregion
    }
}
