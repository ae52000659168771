/*
 * Holds a project's paintings and hands out one cached list view, which is rebuilt when the
 * requested filter differs from the cached one. Copying clones every painting, and lookups compare
 * by value or by name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ValvoNia;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Paintings : Cam3DList<Painting>, ICam3DListView<PaintingsView, PaintingView>
    {
        #region FIELDS
        private PaintingsView view;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Returns a fresh copy each time, so adding to or removing from it leaves this collection
        /// unchanged.
        /// </summary>
        public override List<Painting> Items { get { return new List<Painting>(this); } }
        #endregion

        #region CONSTRUCTORS
        public Paintings() : base(ItemType.Painting) { }
        public Paintings(Paintings clone) : base(clone) { for (int i = 0; i < clone.Count; i++) this.Add((Painting)clone[i].Clone()); }
        #endregion

        #region METHODS
        public override object Clone() { return new Paintings(this); }
        public override void Dispose() { if (view != null) view.Dispose(); view = null; }
        /// <summary>
        /// Uses Painting's value equality, so it can return a different instance that has the same
        /// name, description and thickness.
        /// </summary>
        public Painting FindItem(Painting finish) { foreach (Painting item in this) if (item == finish) return item; return null; }
        public Painting FindByName(string finishName) { foreach (Painting item in this) if (item.Name == finishName) return item; return null; }
        /// <summary>
        /// An unfiltered request reuses the cache only when the cached view is unfiltered, and the
        /// filtered overload reuses it only for the same filter. Alternating the two calls
        /// therefore rebuilds the view every time.
        /// </summary>
        public PaintingsView GetView() { if (view == null) view = new PaintingsView(this); else if (view.IsFiltered) view = new PaintingsView(this); return view; }
        public PaintingsView GetView(string filter) { if (view == null) view = new PaintingsView(this, filter); else if (!view.IsFiltered || view.Filter != filter) view = new PaintingsView(this, filter); return view; }
        public List<PaintingView> GetViewList() { return GetView().GetViewList(); }
        public List<PaintingView> GetViewList(string filter) { return GetView(filter).GetViewList(); }
        public void SetViewList(PaintingsView view) { if (view != this.view) this.view = view; }
        public void SetViewItem(PaintingView view) { }
        #endregion
    }
}
