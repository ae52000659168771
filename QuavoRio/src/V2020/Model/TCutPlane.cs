/*
 * Wraps a Tekla CutPlane as a TBoolean that implements ICutPlane, exposing its Plane and
 * forwarding Insert, Modify, Select and Delete to the wrapped object. Each read of Plane builds a
 * new TPlane, or returns null when nothing is wrapped. A write unwraps value.Obj to a Tekla Plane.
 */
using System;
using System.Linq;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TCutPlane : TBoolean, Api.Model.ICutPlane
    {
        public virtual Api.Model.IPlane Plane { get => obj != null ? new TPlane(((global::Tekla.Structures.Model.CutPlane)obj).Plane) : default; set { if (obj != null) ((global::Tekla.Structures.Model.CutPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }

        public TCutPlane()
        {
            obj = new global::Tekla.Structures.Model.CutPlane();
        }

        public TCutPlane(object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Select();
        }
    }

}
