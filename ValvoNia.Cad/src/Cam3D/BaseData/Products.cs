/*
 * Holds products and finds one by an exact match on name, class, norm, code, treatment name and
 * family name. Like the paintings list, it caches a single list view that is rebuilt when the
 * requested filter differs from the cached one. Copying clones each product.
 */
using ValvoNia;
using System.Collections.Generic;


namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Products : Cam3DList<Product>, ICam3DListView<ProductsView, ProductView>
    {
        #region FIELDS
        private ProductsView view;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Returns a new list on each call, so changes to it do not reach this collection.
        /// </summary>
        public override List<Product> Items { get { return new List<Product>(this); } }
        #endregion

        #region CONSTRUCTORS
        public Products() : base(ItemType.Product) { }
        public Products(Products clone) : base(clone) { for (int i = 0; i < clone.Count; i++) this.Add((Product)clone[i].Clone()); }
        #endregion

        #region METHODS
        public override object Clone() { return new Products(this); }
        public override void Dispose() { if (this.view != null) this.view.Dispose(); this.view = null; }
        public Product FindItem(Product Product) { foreach (Product item in this) if (item == Product) return item; return null; }
        /// <summary>
        /// Every argument must match exactly, and omitted ones are the empty string, not wildcards.
        /// For example, Find("V1") returns only a product named V1 whose class, norm and code equal
        /// the empty string and that has no treatment or family, or has ones whose name is the
        /// empty string.
        /// </summary>
        public Product Find
            (
                string name,
                string productClass = "",
                string norm = "",
                string code = "",
                string treatmentName = "",
                string familyName = ""
            )
        {
            foreach (Product item in this)
            {
                Treatment treatment = item.GetTreatment();
                ProductFamily productFamily = item.GetProductFamily();

                // A missing treatment or family is compared as the empty string, so it matches an
                // empty treatmentName or familyName.
                string treatmentNumber = treatment != null ? treatment.Name : string.Empty;
                string familyNumber = productFamily != null ? productFamily.Name : string.Empty;

                if (item.Name == name)
                    if (item.ProductClass == productClass)
                        if (item.Norm == norm)
                            if (item.Code == code)
                                if (treatmentNumber == treatmentName)
                                    if (familyNumber == familyName)
                                    {
                                        return item;
                                    }
            }
            return null;
        }
        /// <summary>
        /// Asking for the unfiltered view while a filtered one is cached replaces it with a new,
        /// unfiltered view.
        /// </summary>
        public ProductsView GetView() { if (this.view == null) this.view = new ProductsView(this); else if (this.view.IsFiltered) this.view = new ProductsView(this); return this.view; }
        public ProductsView GetView(string filter) { if (this.view == null) this.view = new ProductsView(this, filter); else if (!this.view.IsFiltered || this.view.Filter != filter) this.view = new ProductsView(this, filter); return this.view; }
        public List<ProductView> GetViewList() { return this.GetView().GetViewList(); }
        public List<ProductView> GetViewList(string filter) { return this.GetView(filter).GetViewList(); }
        public void SetViewList(ProductsView view) { if (view != this.view) this.view = view; }
        public void SetViewItem(ProductView view) { }
        #endregion
    }
}
