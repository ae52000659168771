/*
 * Exposes a Tekla Structures GridPlane through IGridPlane by casting obj and forwarding each
 * property to the same-named GridPlane member. When obj is null, getters return false, 0.0,
 * string.Empty or null and setters do nothing. Father and Plane cross between the two APIs in both
 * directions: getters wrap the Tekla value in a new TGrid or TPlane, and setters unwrap the given
 * interface through its Obj. A TGridPlane can start from an empty GridPlane, be built from a plane
 * and a label, or wrap an existing object. Delete, Insert, Modify and Select return the
 * GridPlane's own result.
 */
using System;
using System.Linq;
using QuavoRio.Api.Model;
using QuavoRio.Api;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TGridPlane : TModelObject, QuavoRio.Api.Model.IGridPlane
    {
        public virtual int Color
        {
            get { return default(int); } set { }
        }
        public virtual bool DrawingVisibility
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return false; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value; }; }
        }
        public virtual double ExtensionAbove
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value; }; }
        }
        public virtual double ExtensionBelow
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value; }; }
        }
        public virtual double ExtensionForMagneticArea
        {
            get { return default(double); } set { }
        }
        public virtual double ExtensionLeft
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value; }; }
        }
        public virtual double ExtensionRight
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return 0.0; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value; }; }
        }
        /// <summary>
        /// The getter builds a new TGrid around Parent on every read. Once obj is set the result is
        /// therefore never null, even when Parent is, and two reads give different wrapper
        /// instances. The setter needs a non-null value whose Obj is a Tekla Grid, and it assigns
        /// it through the GridSurface view of the plane.
        /// </summary>
        public virtual QuavoRio.Api.Model.IGrid Father
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return null; } else { return new TGrid(((global::Tekla.Structures.Model.GridPlane)this.obj).Parent); }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridSurface)((global::Tekla.Structures.Model.GridPlane)this.obj)).Parent = ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)value.Obj)); }; }
        }
        public virtual bool IsMagnetic
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return false; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value; }; }
        }
        public virtual string Label
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.GridPlane)this.obj).Label; }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).Label = value; }; }
        }
        /// <summary>
        /// Plane follows the same scheme as Father: each read yields a new TPlane, and the setter
        /// expects value.Obj to be a Tekla Plane. A null value throws NullReferenceException at
        /// value.Obj.
        /// </summary>
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) == (null))) { return null; } else { return new TPlane(((global::Tekla.Structures.Model.GridPlane)this.obj).Plane); }; }
            set { if ((((global::Tekla.Structures.Model.GridPlane)this.obj) != (null))) { ((global::Tekla.Structures.Model.GridPlane)this.obj).Plane = ((global::Tekla.Structures.Model.Plane)value.Obj); }; }
        }
        public TGridPlane() { obj = new global::Tekla.Structures.Model.GridPlane(); }
        /// <summary>
        /// Unwraps Plane to its Tekla Plane and passes it with Label to the GridPlane constructor,
        /// assigning obj after base() has run. A null Plane throws NullReferenceException.
        /// </summary>
        public TGridPlane(QuavoRio.Api.Model.IPlane Plane, string Label)
               : base()
        {
            obj = new global::Tekla.Structures.Model.GridPlane(((global::Tekla.Structures.Model.Plane)Plane.Obj), Label);
        }

        public TGridPlane(object obj)
               : base(obj)
        {
        }

        /// <summary>
        /// There is no null test here, so with obj null this throws rather than returning false.
        /// The same holds for Insert, Modify and Select below.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)this.obj).Select();
        }
    }
}
