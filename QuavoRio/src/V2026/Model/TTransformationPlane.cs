using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// Represents the TransformationPlane documentation, a plane with only limited freedom of rotation.
	/// This class is used to express the work plane in the current TS model,
	/// giving all points and vectors in the user interface in the coordinate system of the work plane.
	/// The work plane is used to interpret coordinates given by the user in the local,
	/// global or a custom views coordinate systems.
	/// 
	/// The class is in practice immutable, which means that there should be no references made in the
	/// program to the instace returned from "WorkPlaneHandler.GetCurrentPlane()" and then modifying it.
	/// </summary>
	[Serializable]
	public class TTransformationPlane : QuavoRio.Api.Model.TTransformationPlane
	{
		/// <summary>
		/// Get a copy of the matrix used to change the coordinates to local from global.
		/// </summary>
		public override IMatrix TransformationMatrixToGlobal
		{
			get
			{
				// A null obj yields null, not an identity matrix, so callers must check before
				// using the result.
				if (obj != null)
				{
					// A fresh TMatrix wrapper is created on every read, so changing the returned
					// matrix never changes this plane.
					return new TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).
						TransformationMatrixToGlobal);
				}
				return null;
			}
		}
		/// <summary>
		/// Get a copy of the matrix used to change the coordinates to global from local.
		/// </summary>
		public override IMatrix TransformationMatrixToLocal
		{
			get
			{
				if (obj != null)
				{
					return new TMatrix(((global::Tekla.Structures.Model.TransformationPlane)obj).
						TransformationMatrixToLocal);
				}
				return null;
			}
		}
		/// <summary>
		/// Constructs a work plane defining only the origo.
		/// Rotations are set to zeros.
		/// </summary>
		public TTransformationPlane()
		{
			// With no arguments the plane sits at the origin with no rotation, which is the global
			// coordinate system.
			obj = new global::Tekla.Structures.Model.TransformationPlane();
		}
		/// <summary>
		/// Constructs a work plane based on a coordinate system.
		/// </summary>
		/// <param name="CoordinateSystem">Coordinate system to be used
		/// when creating the work plane. 
		/// The vectors define X-and Y-rotation of the plane and must be
		/// perpendicular to each other.
		/// The point defines origo of the plane for movement.</param>
		public TTransformationPlane(ICoordinateSystem CoordinateSystem)
		{
			// The coordinate system's axes must be perpendicular; the cast requires its Obj to be
			// a Tekla CoordinateSystem.
			obj = new global::Tekla.Structures.Model.TransformationPlane(
				(global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordinateSystem.Obj);
		}
		/// <summary>
		/// Constructs a work plane with given origo and
		/// X and Y vectors defining rotation of the plane.
		/// </summary>
		/// <param name="Origo">Origo of the plane.</param>
		/// <param name="Xvector">X vector that defines X rotation of the plane.</param>
		/// <param name="Yvector">Y vector that defines Y rotation of the plane.</param>
		public TTransformationPlane(IPoint Origo, IVector Xvector, IVector Yvector)
		{
			// All three arguments are dereferenced, so passing null for any of them throws
			// NullReferenceException.
			obj = new global::Tekla.Structures.Model.TransformationPlane((global::Tekla.Structures.Geometry3d.Point)Origo.Obj,
				(global::Tekla.Structures.Geometry3d.Vector)Xvector.Obj, (global::Tekla.Structures.Geometry3d.Vector)Yvector.Obj);
		}
		/// <summary>
		/// Wraps a plane that already exists, such as the one GetCurrentTransformationPlane
		/// returns.
		/// </summary>
		public TTransformationPlane(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Returns a readable string displaying the plane parameters.
		/// </summary>
		/// <returns>A string displaying the plane parameters.</returns>
		public override string ToString()
		{
			return ((global::Tekla.Structures.Model.TransformationPlane)obj).ToString();
		}
	}
}
