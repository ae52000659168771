/*
 * Wraps a Tekla TransformationPlane for the Api model layer. The plane is built from nothing, from
 * a coordinate system, or from an origin and two axis vectors. Each read of either matrix property
 * wraps the Tekla matrix in a new TMatrix.
 */
using System;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Modelobject of Type TransformationPlane
    /// </summary>
    [Serializable]
    public class TTransformationPlane : Api.Model.TTransformationPlane
    {
        public override Api.Geometry3d.IMatrix TransformationMatrixToGlobal
        {
            get
            {
                // Each read creates a new TMatrix, and null comes back when no plane is wrapped.
                return obj is null ? null : new Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToGlobal);
            }
        }

        public override Api.Geometry3d.IMatrix TransformationMatrixToLocal
        {
            get
            {
                return obj is null ? null : new Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToLocal);
            }
        }

        //constructor
        public TTransformationPlane()
        {
            // Uses Tekla's parameterless TransformationPlane.
            obj = new global::Tekla.Structures.Model.TransformationPlane();
        }

        public TTransformationPlane(Api.Geometry3d.ICoordinateSystem CoordinateSystem)
        {
            // CoordinateSystem must wrap a Tekla CoordinateSystem, and a null argument throws when
            // Obj is read.
            obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
        }

        public TTransformationPlane(Api.Geometry3d.IPoint Origo, Api.Geometry3d.IVector Xvector, Api.Geometry3d.IVector Yvector)
        {
            // The origin and both vectors are unwrapped and handed to Tekla unchanged.
            obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
        }

        public TTransformationPlane(object obj) : base(obj)
        {
        }

        public override string ToString()
        {
            // Has no null check, unlike the matrix getters, so it throws when obj is null.
            return ((global::Tekla.Structures.Model.TransformationPlane)obj).ToString();
        }
    }
}
