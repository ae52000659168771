using System;
using Tekla.Structures.Model;
using Tekla.Structures;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Version-specific work plane that exposes a Tekla TransformationPlane through the neutral API
	/// type.
	/// </summary>
	[Serializable]
 	public class TTransformationPlane : Api.Model.TTransformationPlane
	{
		#region Public Properties
		/// <summary>
		/// Each read wraps the matrix in a new TMatrix. With no plane attached this returns null,
		/// so callers must check for it.
		/// </summary>
		public override IMatrix TransformationMatrixToGlobal
		{
			get
			{
				if(this.obj != null)
				{
					return new TMatrix(((TransformationPlane)obj).TransformationMatrixToGlobal);
				}
				else
					return null;
			}
		}
		public override IMatrix TransformationMatrixToLocal
		{
			get
			{
				if(this.obj != null)
				{
					return new TMatrix(((TransformationPlane)obj).TransformationMatrixToLocal);
				}
				else
					return null;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new transformation plane with the default settings.
		/// </summary>
		public TTransformationPlane()
		{
			obj = new TransformationPlane();
		}

		/// <summary>
		/// Work-plane settings can be saved in your own coordinates and loaded back to use. You are also allowed to change the settings
		/// to get different transformations. You need the CoordinateSystem class from Tekla.Structures.Geometry3d namespace.
		/// </summary>
		/// <param name="CoordinateSystem">Interface Code : (ICoordinateSystem)</param>
		public TTransformationPlane(ICoordinateSystem CoordinateSystem)
		{
			// CoordinateSystem must wrap a Tekla Geometry3d CoordinateSystem, or the cast throws.
			obj = new TransformationPlane((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
		}

		/// <summary>
		/// Work-plane settings can be saved in your own coordinates and loaded back to use. You are also allowed to change the settings
		/// to get different transformations. You  need also Point and Vector classes from Tekla.Structures.Geometry3d namespace, and the
		///coordinates of the origin of the new system, and the direction vectors of the x- and y-axes of the new system.
		/// </summary>
		/// <param name="Origo"></param>
		/// <param name="Xvector"></param>
		/// <param name="Yvector"></param>
		public TTransformationPlane(IPoint Origo,IVector Xvector, IVector Yvector)
		{
			// All three arguments must wrap Tekla Geometry3d types. The x and y vectors give the
			// axis directions of the new system and Origo gives its origin.
			obj = new TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj, (global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing transformation plane object.
		/// </summary>
		/// <param name="obj"> The wrapped transformation plane object</param>
		public TTransformationPlane (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns the list of properties and their values for the object.
		/// </summary>
		/// <returns>Returns the list of properties and their values for the object.</returns>
		public override string ToString()
		{
			return ((TransformationPlane)obj).ToString();
		}
		#endregion
	}
}
