/*
 * Wraps a Tekla ControlPlane as a TModelObject that implements IControlPlane. IsMagnetic, Name and
 * Plane read and write the wrapped object. When nothing is wrapped, they return false, an empty
 * string or null and ignore writes. Insert, Modify, Select and Delete forward to the wrapped plane
 * and return its result.
 */
using System;
using System.Linq;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TControlPlane : TModelObject, Api.Model.IControlPlane
    {
        public virtual bool IsMagnetic { get => obj != null ? ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic : false; set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic = value; } }
        public virtual string Name { get => obj != null ? ((global::Tekla.Structures.Model.ControlPlane)obj).Name : string.Empty; set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Name = value; } }
        /// <summary>
        /// Each read returns a new TPlane around the Tekla plane, and a write expects value.Obj to
        /// hold a Tekla Plane.
        /// </summary>
        public virtual Api.Model.IPlane Plane { get => obj != null ? new TPlane(((global::Tekla.Structures.Model.ControlPlane)obj).Plane) : default; set { if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj; } }
        
        public TControlPlane()
        {
            obj = new global::Tekla.Structures.Model.ControlPlane();
        }

        public TControlPlane(Api.Model.IPlane P, bool IsMagnetic) 
        {
            // P.Obj must be a Tekla Plane, or the cast throws before the control plane is created.
            obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
        }

        public TControlPlane(object obj):base(obj)
        { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Select();
        }
    }

}
