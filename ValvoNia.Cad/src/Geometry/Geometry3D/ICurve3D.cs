/*
 * Describes a space curve with the same reporting, sampling and in-place editing members as
 * ICurve2D. It adds a Simplified flag, planarity tests, projection onto a plane, and conversion to
 * a 2D curve or a point list.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
	public interface ICurve3D : ICloneable
	{
		#region Members
		CurveType CurveType
		{
			get;
		}

		Point3D StartPoint
		{
			get;
		}

		Point3D EndPoint
		{
			get;
		}

		double Length
		{
			get;
		}

		double LengthSquared
		{
			get;
		}

		Point3D MidPoint
		{
			get;
		}

		double CircleRadius
		{
			get;
		}

		bool IsMultiCurve
		{
			get;
		}

		BoundingBox3D BoundingBox
		{
			get;
		}

		object ObjectData
		{
			get;
			set;
		}

		bool Simplified
		{
			get;
			set;
		}
		#endregion

		#region Methods
		Path3D ToPath();

		void Reverse();

		/// <summary>
		/// Planarity comes back as the return value and the plane through the out parameter, which
		/// C# requires the implementation to assign on every return path.
		/// </summary>
		bool IsPlanar(out PlanarSurface plane);

		bool IsInPlane(PlanarSurface plane);

		Point3D PointAt(double t);

		Vector3D TangentAt(double t);

		Path2D ToPath2D();

		ICurve2D ToCurve2D();

		ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true);

		void Round(int d);

		void Round(double precision);

		bool IsClosed(double precision = 1e-06);

		bool IsDegenerated(double precision = 1e-06);

		/// <summary>
		/// ProjectTo returns nothing, so the projection changes this curve; clone first to keep the
		/// unprojected one.
		/// </summary>
		void ProjectTo(PlanarSurface plane);

		List<Point3D> GetPointList();

		void Translate(Vector3D translation);

		void Translate(Translation3D translation);

		void Rotate(double angle, Vector3D axis);

		void Rotate(Rotation3D rotation);

		void Scale(Point3D fixedPoint, double factor);

		void Scale(Scale3D scale);

		void TransformBy(Transformation3D transformation);
		#endregion
	}
}
