/*
 * A filterable view over a Paintings collection that yields PaintingView items; Paintings.GetView
 * creates it without a filter, so the empty-string default applies there.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class PaintingsView : Cam3DListView<Painting, PaintingView>, ICloneable, INotifyPropertyChanged
    {
        #region CONSTRUCTORS
        public PaintingsView(Paintings items, string filter = "") : base(items, filter) { }
        public PaintingsView(PaintingsView clone) : base(clone) { }
        #endregion

        #region METHODS
        public override object  Clone(){ return new PaintingsView(this); }
        #endregion
    }
}
