/*
 * Wraps a Tekla Model.Plane and exposes its origin and two axis vectors. Each read wraps the Tekla
 * point or vector in a new V2023 TPoint or TVector, and each write stores value.Obj cast to the
 * Tekla geometry type; a null obj gives null on read and ignores writes.
 */
using System;

#region Extended



#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TPlane : QuavoRio.Api.Model.TPlane
    {
        #region Constructors

        /// <summary>
        /// Creates a new Tekla Plane, so the properties work immediately.
        /// </summary>
        public TPlane()
        {
            this.obj = new global::Tekla.Structures.Model.Plane();
        }

        public TPlane(Object obj) : base(obj)
        {
        }

        #endregion

        #region TPlane Members

        public override QuavoRio.Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    // A new TVector is built on each read, so two reads of AxisX give distinct
                    // wrapper instances.
                    return new QuavoRio.V2023.Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)this.obj).AxisX);
                }
            }
            // With obj present, a null value, or one whose Obj is not a Tekla Vector, throws.
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Plane)this.obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
                }
            }
        }

        public override QuavoRio.Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Geometry3d.TVector(((global::Tekla.Structures.Model.Plane)this.obj).AxisY);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Plane)this.obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
                }
            }
        }

        /// <summary>
        /// Origin follows the same rules, using TPoint and the Tekla Point type.
        /// </summary>
        public override QuavoRio.Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.Geometry3d.TPoint(((global::Tekla.Structures.Model.Plane)this.obj).Origin);
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Plane)this.obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
                }
            }
        }

        #endregion
    }
}
