/*
 * Wraps a Tekla model plane defined by an origin point and two axis vectors. Reads wrap the Tekla
 * point and vectors in new Geometry3d TPoint and TVector objects, and writes unwrap the incoming
 * wrapper through Obj. Each property returns null or does nothing while no plane is wrapped.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPlane : QuavoRio.Api.Model.TPlane
    {
        #region Properties

        /// <summary>
        /// Each read creates a new TVector wrapper. The setter stores value.Obj, which must be a
        /// Tekla Vector, so a null value throws a NullReferenceException.
        /// </summary>
        public override QuavoRio.Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new Geometry3d.TVector((object) ((global::Tekla.Structures.Model.Plane) this.obj).AxisX);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Plane) this.obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector) value.Obj;
            }
        }

        public override QuavoRio.Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new Geometry3d.TVector((object) ((global::Tekla.Structures.Model.Plane) this.obj).AxisY);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Plane) this.obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector) value.Obj;
            }
        }

        /// <summary>
        /// Origin follows the same pattern, using TPoint and a Tekla Point.
        /// </summary>
        public override QuavoRio.Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new Geometry3d.TPoint((object) ((global::Tekla.Structures.Model.Plane) this.obj).Origin);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Plane) this.obj).Origin = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates a new Tekla plane, so the properties work as soon as the wrapper is built.
        /// </summary>
        public TPlane()
        {
            this.obj = new global::Tekla.Structures.Model.Plane();
        }

        public TPlane(object obj) : base(obj)
        {
        }

        #endregion
    }
}
