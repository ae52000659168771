/*
 * Wraps a host Tekla.Structures TransformationPlane and exposes its two matrices as TMatrix
 * wrappers. The host plane can be built from nothing, from a coordinate system, or from an origin
 * with two axis vectors.
 */
namespace QuavoRio.V2019i.Model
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
                // A new TMatrix is built on every read, and a missing host plane gives null rather
                // than an identity matrix.
                return ((this.obj != null) ? new QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane) this.obj).TransformationMatrixToGlobal) : null);
            }
        }

        public override IMatrix TransformationMatrixToLocal
        {
            get
            {
                return ((this.obj != null) ? new QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane) this.obj).TransformationMatrixToLocal) : null);
            }
        }

        public TTransformationPlane()
        {
            this.obj = new global::Tekla.Structures.Model.TransformationPlane();
        }

        public TTransformationPlane(ICoordinateSystem CoordinateSystem)
        {
            this.obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem) CoordinateSystem.Obj);
        }

        public TTransformationPlane(IPoint Origo, IVector Xvector, IVector Yvector)
        {
            // Origo, Xvector and Yvector must each be non-null and must wrap host Point and Vector
            // objects, or the unwrap throws.
            this.obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.Point) Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector) Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector) Yvector.Obj);
        }

        public TTransformationPlane(object obj) : base(obj)
        {
        }

        public override string ToString()
        {
            // There is no null check here, so a wrapper without a host plane throws
            // NullReferenceException instead of returning text.
            return ((global::Tekla.Structures.Model.TransformationPlane) this.obj).ToString();
        }
    }
}
