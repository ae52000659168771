/*
 * Describes a planar curve that reports its kind, end points, length and bounds, samples points
 * and tangents by parameter, and converts to paths or 3D curves. Its transform, rounding and
 * Reverse methods return void and edit the curve in place.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
	/// <summary>
	/// Clone from ICloneable returns object; because the edit methods change this curve, clone and
	/// cast first to keep the original.
	/// </summary>
	public interface ICurve2D : ICloneable
	{
		#region Members
		CurveType CurveType
		{
			get;
		}

		Point2D StartPoint
		{
			get;
		}

		Point2D EndPoint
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

		Point2D MidPoint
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

		BoundingBox2D BoundingBox
		{
			get;
		}

		object ObjectData
		{
			get;
			set;
		}
		#endregion

		#region Methods
		Path2D ToPath();

		void Reverse();

		Point2D PointAt(double t);

		Vector2D TangentAt(double t);

		/// <summary>
		/// Coincide, Intersect, IsClosed and IsDegenerated each default their tolerance to 1e-06,
		/// so callers that pass none compare at the same tolerance.
		/// </summary>
		bool Coincide(ICurve2D curve, double precision = 1e-06);

		bool Intersect(ICurve2D curve, double precision = 1e-06);

		Path3D ToPath3D(double z);

		ICurve3D ToCurve3D(double z = 0);

		ICurve3D ToCurve3D(double z, PlanarSurface plane3D);

		void Round(int d);

		void Round(double precision);

		bool IsClosed(double precision = 1e-06);

		bool IsDegenerated(double precision = 1e-06);

		void Translate(Vector2D translation);

		void Translate(Translation2D translation);

		void Rotate(double angle);

		void Rotate(Rotation2D rotation);

		void Scale(Point2D fixedPoint, double factor);

		void Scale(Scale2D scale);

		void TransformBy(Transformation2D transformation);
		#endregion
	}
}
