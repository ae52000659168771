/*
 * Exposes a Painting's name, description and thickness for binding. Each property reads and writes
 * the painting directly, so setting Name here also rekeys the painting through its Name setter.
 */
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class PaintingView : Cam3DItemView<Painting>, ICloneable, INotifyPropertyChanged
    {
        #region PROPERTIES
        public string Name { get { return this.Item.Name; } set { this.Item.Name = value; } }
        public string Description { get { return this.Item.Description; } set { this.Item.Description = value; } }
        public double Thickness { get { return this.Item.Thickness; } set { this.Item.Thickness = value; } }
        #endregion

        #region CONSTRUCTORS
        public PaintingView(Painting item) : base(item) { }
        public PaintingView(PaintingView clone) : base(clone) { }
        #endregion

        #region METHODS
        public override object Clone() { return new PaintingView(this); }
        #endregion
    }
}
