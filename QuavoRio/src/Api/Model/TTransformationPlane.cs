using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model
{
	/// <summary>
	/// Defines a helper class for presenting a transformation plane.
	/// pakkaa Tekla.Structures.Model.TransformationPlane
	/// </summary>
	[Serializable]
	public partial class TTransformationPlane : ITransformationPlane
	{
		protected object obj;

		/// <summary>
		/// Default implementation of ITransformationPlane
		/// </summary>
		public TTransformationPlane()
		{
			// A null wrapped object marks a plane that was built here rather than taken from an
			// existing one.
			this.obj = null;
		}

		/// <summary>
		/// Sets the transformation plane with a Tekla.Structures.Model.CoordinateSystem.
		/// 
		/// X axis will be the display X axis and Y axis will be the display Z axis in Tekla Structures.
		/// The origin of the CoordinateSystem is the origin of the transformation plane.
		/// </summary>
		/// <param name="CoordinateSystem">Coordinate system of the plane. Origo corresponds to Tekla.Structures.Model.CoordinateSystem.Origin</param>
		public TTransformationPlane(QuavoRio.Api.Geometry3d.ICoordinateSystem CoordinateSystem)
		{
			// The coordinate system argument is ignored, so Obj stays null and no axes or origin
			// are kept.
			this.obj = null;
		}

		/// <summary>
		/// Sets the transformation plane.
		/// 
		/// X axis will be the display X axis and Y axis will be the display Z axis in Tekla Structures.
		/// </summary>
		/// <param name="Origo">Origo of the plane</param>
		/// <param name="Xvector">X axis of the plane</param>
		/// <param name="Yvector">Y axis of the plane</param>
		public TTransformationPlane(QuavoRio.Api.Geometry3d.IPoint Origo, QuavoRio.Api.Geometry3d.IVector Xvector, QuavoRio.Api.Geometry3d.IVector Yvector)
		{
			// Origo and both vectors are ignored, so the result matches the parameterless
			// constructor.
			this.obj = null;
		}

		/// <summary>
		/// This is the only constructor that sets Obj. The wrapped object is stored as given, even
		/// when it is null.
		/// </summary>
		public TTransformationPlane(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
