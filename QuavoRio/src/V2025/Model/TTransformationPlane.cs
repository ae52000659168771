/*
 * Wraps a host TransformationPlane for the Api layer, built either empty, from a coordinate
 * system, or from an origin and two axis vectors. The Api arguments are unwrapped through their
 * Obj and cast to the host geometry types, so each must be non-null and hold the matching host
 * object. The two matrix properties return null when no plane is wrapped.
 */
using System;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TTransformationPlane : Api.Model.TTransformationPlane
    {
        #region constructors

        #region default constructor

        public TTransformationPlane()
        {
            this.obj = new TS.TransformationPlane();
        }

        #endregion

        #region set by coordinate system

        public TTransformationPlane(Api.Geometry3d.ICoordinateSystem CoordinateSystem)
        {
            // CoordinateSystem.Obj must be a host CoordinateSystem, otherwise the cast throws
            // InvalidCastException.
            this.obj = new TS.TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
        }

        #endregion

        #region set by planes

        public TTransformationPlane(Api.Geometry3d.IPoint Origo, Api.Geometry3d.IVector Xvector, Api.Geometry3d.IVector Yvector)
        {
            // Origo, Xvector and Yvector are each unwrapped through Obj; a null argument throws
            // before the host constructor runs.
            this.obj = new TS.TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
        }

        public TTransformationPlane(object obj) : base(obj)
        {

        }

        #endregion

        #endregion

        #region public methods

        #region gets the transformation matrix to the global coordinate system

        public override Api.Geometry3d.IMatrix TransformationMatrixToGlobal
        {
            get
            {
                // A new TMatrix is built around the host matrix on every read, so repeated reads
                // return distinct wrappers.
                if (this.obj == null) return null; return new Api.Geometry3d.TMatrix(((TS.TransformationPlane)this.obj).TransformationMatrixToGlobal);
            }
        }

        #endregion

        #region gets the transformation matrix to the local coordinate system of the transformation plane

        public override Api.Geometry3d.IMatrix TransformationMatrixToLocal
        {
            get
            {
                if (this.obj == null) return null; return new Api.Geometry3d.TMatrix(((TS.TransformationPlane)this.obj).TransformationMatrixToLocal);
            }
        }
        
        #endregion

        #region returns a string that represents the current object

        public override string ToString()
        {
            // Needs a wrapped plane, since obj is cast without a null check; the text is whatever
            // the host plane reports.
            return ((TS.TransformationPlane)this.obj).ToString();
        }
        #endregion
        #endregion
    }
}
