/*
 * Adapts a Tekla GridPlane to the IGridPlane interface. It keeps the Tekla object in obj and reads
 * and writes its properties on demand. When obj is null, the forwarding getters return false, 0,
 * an empty string or null, and their setters do nothing. The plane and parent grid are rewrapped
 * as new TPlane and TGrid objects on each read, and unwrapped through Obj on each write. Insert,
 * Modify, Delete and Select pass the object to Tekla and return its boolean.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Linq;

namespace QuavoRio.V2022.Model
{
    [System.Serializable]
    public class TGridPlane : TModelObject , IGridPlane
    {
        public virtual System.Int32 Color
        {
            get { return default(System.Int32); }
            set { }
        }
        /// <summary>
        /// The value comes straight from the Tekla plane. It is false when no plane is wrapped, and
        /// a write is then dropped.
        /// </summary>
        public virtual System.Boolean DrawingVisibility
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value; }
        }
        /// <summary>
        /// The four extension values, above, below, left and right, are each forwarded on their
        /// own. They fall back to 0 with no wrapped plane.
        /// </summary>
        public virtual System.Double ExtensionAbove
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value; }
        }
        public virtual System.Double ExtensionBelow
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value; }
        }
        public virtual System.Double ExtensionForMagneticArea
        {
            get { return default(System.Double); }
            set { }
        }
        public virtual System.Double ExtensionLeft
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value; }
        }
        public virtual System.Double ExtensionRight
        {
            get { return (this.obj == null ? 0 : ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value; }
        }
        /// <summary>
        /// This maps to the Tekla Parent property. Each read wraps Parent in a new TGrid. A write
        /// casts value.Obj to a Tekla Grid, so a null value or a non-Grid Obj throws.
        /// </summary>
        public virtual IGrid Father
        {
            get { return (this.obj == null ? null : new TGrid(((global::Tekla.Structures.Model.GridPlane)this.obj).Parent)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).Parent = (global::Tekla.Structures.Model.Grid)value.Obj; }
        }
        public virtual System.Boolean IsMagnetic
        {
            get { return (this.obj == null ? false : ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value; }
        }
        public virtual System.String Label
        {
            get { return (this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.GridPlane)this.obj).Label); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).Label = value; }
        }
        /// <summary>
        /// Each read gives a new TPlane. The setter requires a non-null value whose Obj is a Tekla
        /// Plane.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get { return (this.obj == null ? null : new TPlane(((global::Tekla.Structures.Model.GridPlane)this.obj).Plane)); }
            set { if (this.obj != null) ((global::Tekla.Structures.Model.GridPlane)this.obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; }
        }
        public TGridPlane() : base()
        {
            this.obj = new global::Tekla.Structures.Model.GridPlane();
        }
        /// <summary>
        /// Plane.Obj is cast to a Tekla Plane before the Tekla constructor runs, so a null Plane
        /// throws NullReferenceException. Label is passed on unchanged.
        /// </summary>
        public TGridPlane(IPlane Plane, System.String Label) : base()
        {
            this.obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
        }
        /// <summary>
        /// The object is not type-checked here, so a stored object that is not a GridPlane makes
        /// the later casts throw InvalidCastException.
        /// </summary>
        public TGridPlane(object obj) : base(obj)
        {
        }
        /// <summary>
        /// This method and those after it cast obj without a null check. They throw on a wrapper
        /// with no object, where the getters would return defaults instead.
        /// </summary>
        public override System.Boolean Delete()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Delete();
        }
        public override System.Boolean Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Insert();
        }
        public override System.Boolean Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Modify();
        }
        public override System.Boolean Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Select();
        }
    }
}
