/*
 * Wraps a native Tekla TransformationPlane and exposes its two transformation matrices as QuavoRio
 * TMatrix objects. The constructors build the native plane with no arguments, from a coordinate
 * system, or from an origin and two axis vectors, unwrapping each argument's Obj. The object
 * constructor adopts an existing native plane instead.
 */
namespace QuavoRio.V2019.Model
{
    using QuavoRio.Api.Geometry3d;
    using System;

    [Serializable]
    public class TTransformationPlane : QuavoRio.Api.Model.TTransformationPlane
    {
        public override IMatrix TransformationMatrixToGlobal
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Each read wraps the native matrix in a new TMatrix, as
                // TransformationMatrixToLocal also does, and the result is null when no plane is
                // wrapped.
                return new QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)base.obj).TransformationMatrixToGlobal);
            }
        }

        public override IMatrix TransformationMatrixToLocal
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                return new QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)base.obj).TransformationMatrixToLocal);
            }
        }

        public TTransformationPlane()
        {
            base.obj = new global::Tekla.Structures.Model.TransformationPlane();
        }

        public TTransformationPlane(ICoordinateSystem CoordinateSystem)
        {
            // CoordinateSystem must be non-null and its Obj a native CoordinateSystem, or the
            // dereference or the cast throws.
            base.obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
        }

        public TTransformationPlane(IPoint Origo, IVector Xvector, IVector Yvector)
        {
            // All three arguments must be non-null and wrap a native Point and two Vectors; the
            // native constructor receives them in the order origin, X, Y.
            base.obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
        }

        public TTransformationPlane(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Has no null guard: ToString needs a wrapped plane and returns the native text unchanged.
        /// </summary>
        public override string ToString()
        {
            return ((global::Tekla.Structures.Model.TransformationPlane)base.obj).ToString();
        }
    }
}
