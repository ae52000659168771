using global::QuavoRio.Api.Geometry3d;
using System;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// Defines a transformation plane, which is used when work plane is set in a certain view.
	/// Transformation plane is located relative to global coordinate system.
	/// </summary>
	[Serializable]
    public class TTransformationPlane : global::QuavoRio.Api.Model.TTransformationPlane
	{
		/// <summary>
		/// A new TMatrix is built on every read; changes made to it are not written back to the
		/// plane.
		/// </summary>
		public override IMatrix TransformationMatrixToGlobal
	{
		get
		{
			if (obj != null)
			{
				return new global::QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToGlobal);
			}
			return null;
		}
	}
		public override IMatrix TransformationMatrixToLocal
	{
		get
		{
			if (obj != null)
			{
				return new global::QuavoRio.Api.Geometry3d.TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).TransformationMatrixToLocal);
			}
			return null;
		}
	}




		/// <summary>
		/// Wraps a new Tekla TransformationPlane.
		/// </summary>
		public TTransformationPlane()
		{
			this.obj = new global::Tekla.Structures.Model.TransformationPlane();
		}

		/// <summary>
		/// Defines a transformation plane, which is used when work plane is set in a certain view.
		/// Transformation plane is located relative to global coordinate system.
		/// </summary>
		/// <param name="CoordinateSystem"></param>
		public TTransformationPlane(ICoordinateSystem CoordinateSystem)
		{
            // CoordinateSystem.Obj must be a Tekla CoordinateSystem or the cast throws.
            this.obj = new global::Tekla.Structures.Model.TransformationPlane(
                (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
		}

		/// <summary>
		/// Defines a transformation plane, which is used when work plane is set in a certain view.
		/// Transformation plane is located relative to global coordinate system.
		/// </summary>
		/// <param name="Origo"></param>
		/// <param name="Xvector"></param>
		/// <param name="Yvector"></param>
		public TTransformationPlane(
            global::QuavoRio.Api.Geometry3d.IPoint Origo, 
            global::QuavoRio.Api.Geometry3d.IVector Xvector, 
            global::QuavoRio.Api.Geometry3d.IVector Yvector)
    {
            // Each argument's Obj must be the matching Tekla Point or Vector; a null argument
            // throws before the plane is built.
            this.obj = new global::Tekla.Structures.Model.TransformationPlane(
                (global::Tekla.Structures.Geometry3d.Point)Origo.Obj,
                (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj,
                (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
    }
		

		/// <summary>
		/// Gets an instance of a V2020 Specific TransformationPlane from an object
		/// </summary>
		public TTransformationPlane(object obj)
			: base(obj)
		{
		}

		public override string ToString()
		{
			// Casts without a null check, so it throws when nothing is wrapped.
			return ((global::Tekla.Structures.Model.TransformationPlane)obj).ToString();
		}
	}
}
