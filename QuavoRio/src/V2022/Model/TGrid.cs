/*
 * Adapts a Tekla Grid to the IGrid interface by storing the Tekla object in obj. Most properties
 * read and write the same-named Tekla property directly. When obj is null, the forwarding getters
 * return an empty string, 0 or false, and their setters skip the write. The coordinate and label
 * strings are passed through unchanged, with no parsing or checking here, so their format is
 * whatever Tekla accepts. Changes made through the properties stay on the wrapped object until
 * Insert or Modify passes it to Tekla. Delete and Select also forward to Tekla and return its
 * result.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [System.Serializable]
    public class TGrid : TModelObject , IGrid
    {
        public virtual System.Int32 Color
        {
            get { return default(System.Int32); }
            set { }
        }
        /// <summary>
        /// The string is copied through as is. An empty result can mean either no wrapped grid or
        /// an empty coordinate on the grid itself.
        /// </summary>
        public virtual System.String CoordinateX
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX = value; }
        }
        public virtual System.String CoordinateY
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY = value; }
        }
        public virtual System.String CoordinateZ
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value; }
        }
        public virtual System.Double ExtensionForMagneticArea
        {
            get { return default(System.Double); }
            set { }
        }
        /// <summary>
        /// Each of the six left and right extension properties, one per axis, is forwarded
        /// independently. With no wrapped grid, reads give 0 and writes are dropped.
        /// </summary>
        public virtual System.Double ExtensionLeftX
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value; }
        }
        public virtual System.Double ExtensionLeftY
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value; }
        }
        public virtual System.Double ExtensionLeftZ
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value; }
        }
        public virtual System.Double ExtensionRightX
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value; }
        }
        public virtual System.Double ExtensionRightY
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value; }
        }
        public virtual System.Double ExtensionRightZ
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value; }
        }
        /// <summary>
        /// With no wrapped grid, this reads as false and a write is ignored.
        /// </summary>
        public virtual System.Boolean IsMagnetic
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic = value; }
        }
        /// <summary>
        /// The labels are forwarded per axis like the coordinates, with string.Empty as the
        /// fallback when nothing is wrapped.
        /// </summary>
        public virtual System.String LabelX
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelX); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).LabelX = value; }
        }
        public virtual System.String LabelY
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelY); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).LabelY = value; }
        }
        public virtual System.String LabelZ
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ = value; }
        }
        public virtual System.String Name
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).Name); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.Grid)this.obj).Name = value; }
        }
        /// <summary>
        /// The fresh Tekla Grid exists only in memory until Insert succeeds.
        /// </summary>
        public TGrid() : base()
        {
            this.obj = new global::Tekla.Structures.Model.Grid();
        }
        /// <summary>
        /// This constructor adds no type check, so a stored object that is not a Grid makes the
        /// later casts throw InvalidCastException.
        /// </summary>
        public TGrid(object obj) : base(obj)
        {
        }
        /// <summary>
        /// Here and in the methods below, obj is cast with no null check, so a wrapper with no
        /// object throws rather than returning false.
        /// </summary>
        public override System.Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Delete();
        }
        public override System.Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Insert();
        }
        public override System.Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Modify();
        }
        public override System.Boolean Select()
        {
            return ((global::Tekla.Structures.Model.Grid)this.obj).Select();
        }
    }
}
