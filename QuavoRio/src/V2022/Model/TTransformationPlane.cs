using System;

namespace QuavoRio.V2022.Model
{
	using Api.Model;
    using Api.Geometry3d;

    using _Tekla = global::Tekla.Structures.Model;
	using _Tekla3d = global::Tekla.Structures.Geometry3d;

	/// <summary>
	/// Transformation plane class
	/// </summary>
	[Serializable]
	public class TTransformationPlane : QuavoRio.Api.Model.TTransformationPlane
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the transformation plane class
		/// </summary>
		public TTransformationPlane()
			: base()
		{
			// The parameterless model plane is created here because the base constructor leaves
			// obj unset.
			this.obj = new _Tekla.TransformationPlane();
		}

		/// <summary>
		/// Creates a new instance of the transformation plane class
		/// </summary>
		public TTransformationPlane(ICoordinateSystem CoordinateSystem)
			: base()
		{
			// CoordinateSystem must wrap a model coordinate system; otherwise the cast throws.
			this.obj = new _Tekla.TransformationPlane((_Tekla3d.CoordinateSystem)CoordinateSystem.Obj);
		}

		/// <summary>
		/// Creates a new instance of the transformation plane class
		/// </summary>
		public TTransformationPlane(IPoint Origo, IVector Xvector, IVector Yvector)
			: base()
		{
			// The three points and vectors are unwrapped in order; any wrapper holding another
			// type throws.
			this.obj = new _Tekla.TransformationPlane((_Tekla3d.Point)Origo.Obj, (_Tekla3d.Vector)Xvector.Obj, (_Tekla3d.Vector)Yvector.Obj);
		}
		public TTransformationPlane(object obj)
			: base(obj)
		{
		}
		#endregion Constructors

		public override QuavoRio.Api.Geometry3d.IMatrix TransformationMatrixToGlobal
        {
            get
            {
                // Each read wraps a fresh matrix; callers should not compare results by reference.
                return (obj != null) ? new TMatrix(((_Tekla.TransformationPlane)obj).TransformationMatrixToGlobal) : null;
            }
        }

        public override QuavoRio.Api.Geometry3d.IMatrix TransformationMatrixToLocal
        {
            get
            {
                return (obj != null) ? new TMatrix(((_Tekla.TransformationPlane)obj).TransformationMatrixToLocal) : null;
            }
        }

        #region ToString override
        /// <summary>
        /// Returns the TransformationPlane as human readable string
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
		{
			// Throws when no plane is wrapped, unlike the matrix getters, which return null.
			_Tekla.TransformationPlane x = (_Tekla.TransformationPlane)this.obj;
			return x.ToString();
		}
		#endregion ToString override

	}
}
