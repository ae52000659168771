/*
 * Wraps the library GridPlane for the IGridPlane interface, forwarding visibility, extension,
 * magnetism, label and plane properties to the object in the inherited obj field. Father maps to
 * the library's Parent; it is returned as a new TGrid and set by unwrapping an IGrid. When obj is
 * null, every forwarding getter returns null, 0.0, false or an empty string, and the setters do
 * nothing. Insert, Modify, Select and Delete need a wrapped GridPlane.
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
    public class TGridPlane : TModelObject, IGridPlane
    {
        public virtual int Color { get => default; set { } }
        public virtual bool DrawingVisibility
        {
            get => obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value; } }
        }
        public virtual double ExtensionAbove
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value; } }
        }
        public virtual double ExtensionBelow
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value; } }
        }
        public virtual double ExtensionForMagneticArea { get => default; set { } }
        public virtual double ExtensionLeft
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value; } }
        }
        public virtual double ExtensionRight
        {
            get => obj == null ? 0.0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value; } }
        }
        public virtual IGrid Father
        {
            // The library Parent is a GridBase; it is wrapped in TGrid without a type check, so a
            // non-Grid parent surfaces only when a TGrid member casts it.
            get => obj == null ? null : new TGrid(((global::Tekla.Structures.Model.GridPlane)this.obj).Parent);
            // value must wrap a Grid: its Obj is cast to Grid before the upcast to GridBase, so
            // another GridBase kind throws InvalidCastException.
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).Parent = (global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)value.Obj; } }
        }
        public virtual bool IsMagnetic
        {
            get => obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value; } }
        }
        public virtual string Label
        {
            get => obj == null ? string.Empty : ((global::Tekla.Structures.Model.GridPlane)this.obj).Label;
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).Label = value; } }
        }
        public virtual IPlane Plane
        {
            // Reading wraps the library Plane in a new TPlane; writing needs a non-null IPlane
            // whose Obj is a library Plane.
            get => obj == null ? null : new TPlane(((global::Tekla.Structures.Model.GridPlane)this.obj).Plane);
            set { if (obj is not null) { ((global::Tekla.Structures.Model.GridPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
        }

        public TGridPlane() : base() => obj = new global::Tekla.Structures.Model.GridPlane();
        /// <summary>
        /// Plane must be non-null and wrap a library Plane; Label is handed to the library
        /// constructor unchanged.
        /// </summary>
        public TGridPlane(IPlane Plane, string Label) : base() => obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
        public TGridPlane(object obj) : base(obj) { }
        /// <summary>
        /// Delete and the other three calls cast obj to GridPlane first, so they throw rather than
        /// return false when obj is null or of another type.
        /// </summary>
        public override bool Delete() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.GridPlane)this.obj).Delete();
        public override bool Insert() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.GridPlane)this.obj).Insert();
        public override bool Modify() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.GridPlane)this.obj).Modify();
        public override bool Select() => ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.GridPlane)this.obj).Select();
    }
}
