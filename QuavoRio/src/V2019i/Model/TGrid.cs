/*
 * Wraps the library Grid for the IGrid interface through the obj field inherited from
 * TModelObject. Its string, number and flag properties are forwarded one to one. When obj is null,
 * each getter falls back to an empty string, 0.0 or false, and each setter does nothing. Insert,
 * Modify, Select and Delete call the library Grid through its ModelObject base and return its
 * result.
 */
using System;
using System.Windows.Forms;

using System.Linq;
using System.Linq.Expressions;
using System.Data;





using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

using Exception = System.Exception;








namespace QuavoRio.V2019i.Model
{
    [System.Serializable]
    public class TGrid : TModelObject, IGrid
    {
        public virtual int Color { get => default; set { } }
        public virtual string CoordinateX
        {
            // The coordinate string is passed through unparsed in both directions; a missing Grid
            // reads as an empty string rather than null.
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateX = value; } }
        }
        public virtual string CoordinateY
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateY = value; } }
        }
        public virtual string CoordinateZ
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value; } }
        }
        public virtual double ExtensionForMagneticArea { get => default; set { } }
        /// <summary>
        /// Extensions come in left and right sets per axis, and each of the six values is stored
        /// separately on the library Grid, so setting one leaves the others as they were.
        /// </summary>
        public virtual double ExtensionLeftX
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value; } }
        }
        public virtual double ExtensionLeftY
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value; } }
        }
        public virtual double ExtensionLeftZ
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value; } }
        }
        public virtual double ExtensionRightX
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value; } }
        }
        public virtual double ExtensionRightY
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value; } }
        }
        public virtual double ExtensionRightZ
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value; } }
        }
        public virtual bool IsMagnetic
        {
            get => obj == null ? false : ((global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).IsMagnetic = value; } }
        }
        public virtual string LabelX
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelX;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelX = value; } }
        }
        public virtual string LabelY
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelY;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelY = value; } }
        }
        public virtual string LabelZ
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).LabelZ = value; } }
        }
        /// <summary>
        /// Apart from the check on obj there is no guard, so a null value is handed to the library
        /// Grid as it is.
        /// </summary>
        public virtual string Name
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.Grid)this.obj).Name;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.Grid)this.obj).Name = value; } }
        }

        /// <summary>
        /// Assigns a new library Grid to obj after base() has run.
        /// </summary>
        public TGrid() : base() => obj = new global::Tekla.Structures.Model.Grid();
        /// <summary>
        /// Takes any object; it is cast to Grid only when a property or method uses it, so a wrong
        /// type fails then rather than here.
        /// </summary>
        public TGrid(object obj) : base(obj) { }
        /// <summary>
        /// Delete casts twice: first to Grid, which checks the type, then to ModelObject, whose
        /// Delete it calls.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Grid)this.obj).Delete();
        /// <summary>
        /// Insert requires a wrapped Grid: a null obj throws a NullReferenceException rather than
        /// returning false, and a non-Grid object throws an InvalidCastException.
        /// </summary>
        public override bool Insert() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Grid)this.obj).Insert();
        public override bool Modify() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Grid)this.obj).Modify();
        public override bool Select() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.Grid)this.obj).Select();
    }
}
