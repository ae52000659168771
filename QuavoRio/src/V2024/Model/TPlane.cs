/*
 * Wraps a Tekla.Structures.Model.Plane defined by an origin point and two axis vectors. Reads wrap
 * the Tekla point and vectors in new V2024 TPoint and TVector objects. Writes cast the given
 * wrapper's Obj back to a Tekla Point or Vector. Every getter returns null and every setter does
 * nothing while no plane is wrapped.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.V2024.Geometry3d;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPlane : QuavoRio.Api.Model.TPlane
    {
        public override QuavoRio.Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)obj).AxisX);
            }
            // value.Obj must be a Tekla Vector; passing a wrapper around any other type makes the
            // cast throw InvalidCastException.
            set { if (obj != null) ((global::Tekla.Structures.Model.Plane)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
        }
        public override QuavoRio.Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)obj).AxisY);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Plane)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
        }
        public override QuavoRio.Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Geometry3d.TPoint(((global::Tekla.Structures.Model.Plane)obj).Origin);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Plane)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
        }
        /// <summary>
        /// The parameterless constructor creates a new Tekla Plane, so its axes and origin start at
        /// whatever that type sets by default.
        /// </summary>
        public TPlane() { obj = new global::Tekla.Structures.Model.Plane(); }
        public TPlane(object obj) : base(obj) { }
    }
}
