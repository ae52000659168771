/*
 * Models a circular arc in the plane as the center and radius inherited from Circle2D plus an
 * interval of angles in radians, whose T0 and T1 are the start and end angles and whose Length is
 * the sweep. Every point on the arc is derived on demand from that interval: StartPoint, EndPoint
 * and PointAt evaluate center plus radius times (cos, sin) of an angle, and MidPoint, TangentAt,
 * BoundingBox and Intersect build on them. Edits that move the ends (Reverse, Round, TransformBy)
 * first compute the new end points and then call UpdatePoints, which rewrites the angles to match.
 * The orientation flag is kept apart from the angles and changes only through
 * SetArcOrientationMethod or the constructors that chain to the parameterless one.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry;

using System.Xml;
using System.Xml.Serialization;
using L2Drawing = devDept.Eyeshot.Entities;
using L3Geometry = devDept.Geometry;
using System.Drawing;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
	/// <summary>
	/// Summary description for Arc.
	/// </summary>
	[Serializable]
	[XmlRoot("Arc2D")]
	public class Arc2D : Circle2D, ICurve2D, ICloneable
	{
		#region Attributes
		/// <summary>
		/// T0 is the start angle and T1 the end angle; Length is used everywhere as the sweep, so
		/// arc length, closure and point evaluation all depend on it.
		/// </summary>
		private AngleInRadiansInterval domain;     // angles measured in radians
		/// <summary>
		/// Not derived from the angles: IsTrigo reads only this flag, so reordering T0 and T1 does
		/// not change it.
		/// </summary>
		private ArcOrientation orientation;

		[XmlElement("Domain", Order = 0)]
		public AngleInRadiansInterval Domain
		{
			get
			{
				return domain;
			}
			set
			{
				domain = value;
			}
		}

		[XmlIgnore]
		public double AngleInRadians
		{
			get { return domain.Length; }
		}

		[XmlIgnore]
		public double AngleInDegrees
		{
			get { return Utility.RadiansToDegrees(domain.Length); }
		}

		[XmlIgnore]
		public double StartAngleInRadians
		{
			get { return domain.T0; }
		}

		[XmlIgnore]
		public double StartAngleInDegrees
		{
			get { return Utility.RadiansToDegrees(domain.T0); }
		}

		[XmlIgnore]
		public double EndAngleInRadians
		{
			get { return domain.T1; }
		}

		[XmlIgnore]
		public double EndAngleInDegrees
		{
			get { return Utility.RadiansToDegrees(domain.T1); }
		}

		[XmlIgnore]
		internal ArcOrientation Orientation
		{
			get { return orientation; }
		}
		#endregion

		#region ICurve2D
		[XmlIgnore]
		public Point2D StartPoint
		{
			get
			{
				// A new point is built on each call, so changing the returned point leaves the arc
				// as it is.
				Point2D point = new Point2D(center.X, center.Y);
				point.X += radius * Math.Cos(domain.T0);
				point.Y += radius * Math.Sin(domain.T0);
				return point;
			}
		}

		[XmlIgnore]
		public Point2D EndPoint
		{
			get
			{
				Point2D point = new Point2D(center.X, center.Y);

				point.X += radius * Math.Cos(domain.T1);
				point.Y += radius * Math.Sin(domain.T1);
				return point;
			}
		}

		[XmlIgnore]
		public double Length
		{
			// Sweep times radius, e.g. radius 2 and domain 0..π/2 give π.
			get { return domain.Length * radius; }
		}

		[XmlIgnore]
		public double LengthSquared
		{
			get
			{
				// Squares sweep and radius separately, giving the same value as Length squared,
				// e.g. (π/2)² · 2² = π².
				double temp = domain.Length;
				return temp * temp * radius * radius;
			}
		}

		/// <summary>
		/// Gets the center of the circonference defining the arc.
		/// </summary>
		[XmlIgnore]
		public Point2D MidPoint
		{
			// Evaluates the arc at half the sweep, e.g. domain 0..π around (0,0) with radius 1
			// gives (0,1).
			get { return PointAt(0.5); }
		}

		[XmlIgnore]
		public double CircleRadius
		{
			get
			{
				return this.radius;
			}
		}

		[XmlIgnore]
		public bool IsMultiCurve
		{
			get { return false; }
		}

		[XmlIgnore]
		public CurveType CurveType
		{
			get { return CurveType.Arc; }
		}

		[XmlIgnore]
		public BoundingBox2D BoundingBox
		{
			get
			{
				// Polygonize runs at tolerance 0.01 on a clone of the single-curve path from
				// ToPath, so the box includes the bulge of the arc and not just its two ends; with
				// no center or a radius of zero or less the result is null.
				if (center != null && radius > 0)
				{
					Path2D path = (Path2D)ToPath().Clone();
					path.Polygonize(0.01);

					return path.BoundingBox;
				}
				return null;
			}
		}

		#endregion

		#region Constructeurs
		/// <summary>
		/// Creates an instance of Arc.
		/// </summary>
		public Arc2D() : base()
		{
			// Only this constructor and the three-point one, which chains to it, set the flag; the
			// others leave the enum's default value.
			orientation = ArcOrientation.Trigo;
		}
		/// <summary>
		/// Creates an instance of Arc centered on the Centre point and of the radius radius.
		/// </summary>
		/// <param name="center">Point defining the center of the arc.</param>
		/// <param name="radius">Length of the radius of the arc (> 0).</param>
		public Arc2D(Point2D center, double radius)
			: base(center, radius)
		{
			// A full turn, so IsClosed reports true for an arc built from just a center and
			// radius.
			this.domain = new AngleInRadiansInterval(0, 2 * Math.PI);
		}
		/// <summary>
		/// Creates an instance of Arc from an instance of Circle.
		/// </summary>
		/// <param name="circle">Circle on which to create arc.</param>
		public Arc2D(Circle2D circle)
			: base(circle.Center, circle.Radius)
		{
			this.domain = new AngleInRadiansInterval(0, 2 * Math.PI);
		}
		/// <summary>
		/// Creates an instance of Arc centered on the Centre point, of the radius radius, with a start angle of 0 and an end angle = angle (in radians).
		/// </summary>
		/// <param name="center">Point defining the center of the arc.</param>
		/// <param name="radius">Length of the radius of the arc (> 0).</param>
		/// <param name="angle">End angle (in radians).</param>
		public Arc2D(Point2D center, double radius, double angle)
			: base(center, radius)
		{
			// The start angle is fixed at 0, so angle is both the end angle and, for a positive
			// value, the sweep.
			this.domain = new AngleInRadiansInterval(0, angle);
		}
		/// <summary>
		/// Creates an instance of Arc centered on the Centre point (x, y), of the radius radius, with a start angle of 0 and an end angle = angle (in radians).
		/// </summary>
		/// <param name="x">Value of the x coordinate of the arc's center.</param>
		/// <param name="y">Value of the y coordinate of the arc's center.</param>
		/// <param name="radius">Length of the radius of the arc (> 0).</param>
		/// <param name="angle">End angle (in radians).</param>
		public Arc2D(double x, double y, double radius, double angle)
			: base(x, y, radius)
		{
			this.domain = new AngleInRadiansInterval(0, angle);
		}
		/// <summary>
		/// Creates an instance of Arc centered on the Centre point, of the radius radius, with start angle startAngle and end angle endAngle (in radians).
		/// </summary>
		/// <param name="center">Point defining the center of the arc.</param>
		/// <param name="radius">Length of the radius of the arc (> 0).</param>
		/// <param name="startAngle">Value of the start angle for the arc (in radians).</param>
		/// <param name="endAngle">Value of the end angle for the arc (in radians).</param>
		public Arc2D(Point2D center, double radius, double startAngle, double endAngle)
			: base(center, radius)
		{
			this.domain = new AngleInRadiansInterval(startAngle, endAngle);
		}
		/// <summary>
		/// Creates an instance of Arc centered on the Centre point (x, y), of the radius radius, with start angle startAngle and end angle endAngle (in radians).
		/// </summary>
		/// <param name="x">Value of the x coordinate of the arc's center.</param>
		/// <param name="y">Value of the y coordinate of the arc's center.</param>
		/// <param name="radius">Length of the radius of the arc (> 0).</param>
		/// <param name="startAngle">Value of the start angle for the arc (in radians).</param>
		/// <param name="endAngle">Value of the end angle for the arc (in radians).</param>
		public Arc2D(double x, double y, double radius, double startAngle, double endAngle)
			: base(x, y, radius)
		{
			this.domain = new AngleInRadiansInterval(startAngle, endAngle);
		}

		/// <summary>
		/// Builds the arc from a center and two end points; the two distances to the center must
		/// agree within tolerance, and the given center may be snapped to a nearby exact one.
		/// </summary>
		public Arc2D(Point2D center, Point2D start, Point2D end, double tolerance = 0.01)
			: this()
		{
			this.center = center;

			// A point equal to the center has no direction, so the angles are left unset in that
			// case.
			if (start != center && end != center)
			{
				Vector2D v1 = new Vector2D(start - center);
				Vector2D v2 = new Vector2D(end - center);

				if (Math.Abs(v1.Length - v2.Length) < tolerance)
				{
					// Circles of the mean distance around each end meet at the two points equally
					// far from both ends, which are the candidate exact centers.
					Circle2D circle1 = new Circle2D(start, ((v1.Length + v2.Length) / 2));
					Circle2D circle2 = new Circle2D(end, ((v1.Length + v2.Length) / 2));

					Point2D pt1T = null, pt2T = null;

					if (Circle2D.Intersection(circle1, circle2, out pt1T, out pt2T) == CircleIntersectionType.TwoPoints)
					{
						if (pt1T != null && pt2T != null)
						{
							double dist1 = Point2D.Distance(this.center, pt1T);
							double dist2 = Point2D.Distance(this.center, pt2T);

							Point2D tmpPoint2D = null;

							if (dist1 < dist2)
							{
								tmpPoint2D = pt1T;
							}
							else
							{
								tmpPoint2D = pt2T;
							}

							// When both candidates lie within 0.01 of the given center, their
							// average is taken instead of the nearer one.
							if (dist1 < 0.01 && dist2 < 0.01)
							{
								tmpPoint2D = (pt1T + pt2T) / 2;
							}

							// The snap only happens when the chosen candidate is within 0.01 of
							// the given center; the vectors are then rebuilt so the angles are
							// measured from the snapped center.
							if (Point2D.Distance(this.center, tmpPoint2D) < 0.01)
							{
								this.center = tmpPoint2D;
								v1 = new Vector2D(start - this.center);
								v2 = new Vector2D(end - this.center);
							}
						}
					}

					// Mean of the two distances, e.g. 5.0 and 5.004 give a radius of 5.002.
					radius = (v1.Length + v2.Length) / 2;

					var startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v1);
					var endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);

					domain = new AngleInRadiansInterval(startAngle, endAngle);
				}
				else
				{
					// Distances that differ by tolerance or more leave a default interval while
					// the center is still the given one.
					domain = new AngleInRadiansInterval();
				}
			}
		}
		#endregion

		#region Methodes

		#region Methodes

		#region Methodes de recopie
		/// <summary>
		/// Makes a copy of the arc. 
		/// </summary>
		/// <returns>Copie de l'objet.</returns>
		public override object Clone()
		{
			// The parameterless constructor sets the flag to Trigo; it is then overwritten with
			// this arc's value through SetArcOrientationMethod.
			var copy = new Arc2D();

			copy.Center = (Point2D)center.Clone();
			copy.Radius = radius;
			copy.Domain = (AngleInRadiansInterval)domain.Clone();
			
			// ObjectData is assigned as is, not cloned.
			if (ObjectData != null)
				copy.ObjectData = ObjectData;

			copy.SetArcOrientationMethod(orientation);

			return copy;
		}
		#endregion

        public override Path2D ToPath()
        {
			// The path holds this instance itself, so changing the curve in the path changes this
			// arc.
			return new Path2D
			{
				Curves = { this }
			};
        }

        #endregion

        public override void Reverse()
        {
			// Both end points are computed from the current angles before the call, and
			// UpdatePoints then assigns the old end's angle to T0 and the old start's angle to T1
			// while the center stays put.
			UpdatePoints(EndPoint, StartPoint);
        }

        public override Point2D PointAt(double t)
        {
			// Values outside [0,1] throw, so callers must scale their parameter to this range.
			if (t < 0.0 || t > 1.0)
			{
				throw new ArgumentException("Parameter t must be inside [0.0,1.0].");
			}

			if (radius > 0.0)
			{
				// Linear in the sweep, e.g. T0 = 0, Length = π and t = 0.5 give π/2, i.e. the
				// point (cx, cy + r).
				var angle = domain.T0 + t * domain.Length;

				// The matrix is the identity, so the product leaves the offset as computed.
				Matrix m = new Matrix(2, 2);

				m[0, 0] = 1.0;
				m[1, 0] = 0.0;
				m[0, 1] = 0.0;
				m[1, 1] = 1.0;

				Vector ptVect = new Vector(2);

				ptVect[0] = radius * Math.Cos(angle);
				ptVect[1] = radius * Math.Sin(angle);

				var result = m * ptVect;

				Point2D pt = new Point2D(center.X, center.Y);

				pt.X += result[0];
				pt.Y += result[1];

				return pt;
			}

			// A radius of zero or less gives null rather than the center.
			return null;
		}
		
		public override Vector2D TangentAt(double  t)
		{
			if (t < 0.0 || t > 1.0)
			{
				throw new ArgumentException("Parameter t must be inside [0.0,1.0].");
			}

			if (radius > 0.0)
			{
				Point2D point = PointAt(t);

				if (point != null)
				{
					Vector3D radiusVector = new Vector3D(point - center);
					// Z × (x, y, 0) = (−y, x, 0), i.e. the radius vector turned 90°
					// counterclockwise, e.g. the point at angle 0 gives (0, 1); the direction
					// depends on neither the orientation flag nor the order of T0 and T1.
					Vector3D tangent = Vector3D.Cross(Vector3D.AxisZ, radiusVector);
					tangent.Normalize();

					return new Vector2D(tangent.ToPoint2D());
				}

				return null;
			}

			return null;
		}

		public override bool Coincide(ICurve2D curve, double precision = 0.000001)
		{
			// Only another Arc2D can match, and center, radius, T0 and T1 must each agree within
			// precision, so the same arc with angles shifted by 2π or with its ends swapped does
			// not coincide.
			if (curve is Arc2D)
			{
				var curve2d = (Arc2D)curve;

				if (center.Equals(curve2d.Center, precision) && Math.Abs(radius - curve2d.Radius) < precision)
				{
					if (Math.Abs(domain.T0 - curve2d.Domain.T0) < precision)
					{
						if (Math.Abs(domain.T1 - curve2d.Domain.T1) < precision)
							return true;
						else
							return false;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return false;
		}

		public override bool Intersect(ICurve2D curve, double precision = 0.000001)
		{
			bool res = false;

			Path2D path = (Path2D)ToPath().Clone();

			// The test runs on chords from polygonizing at tolerance 1.0, so the result is that of
			// the chord approximation, not the exact circle; the cast requires Polygonize to leave
			// only Segment2D curves.
			path.Polygonize(1.0);

			for (var i = 0; i < path.Curves.Count; ++i)
			{
				if (((Segment2D)(path.Curves[i])).Intersect(curve, precision))
				{
					res = true;

					if(res)
					break;
				}
			}

			return res;
		}

		public override Path3D ToPath3D(double z)
		{
			// The angles are passed on unchanged and z only sets the height of the center;
			// ObjectData is assigned without cloning.
			return new Path3D(new Arc3D(center.ToPoint3D(z), radius, domain.T0, domain.T1) { ObjectData = objectData }, true);
		}
		public override ICurve3D ToCurve3D(double z)
		{
			return new Arc3D(center.ToPoint3D(z), radius, domain.T0, domain.T1) { ObjectData = objectData };
		}
		public override ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
		{
			// Here the 3D arc is built from center and end points mapped into a clone of the given
			// plane, not from the angles.
			return new Arc3D((PlanarSurface)plane3D.Clone(), center.ToPoint3D(z, plane3D), StartPoint.ToPoint3D(z, plane3D), EndPoint.ToPoint3D(z, plane3D)) { ObjectData = objectData };
		}

		public override void Round(int d)
		{
			// The ends are derived from the angles, so they are captured before center is rounded
			// in place.
			Point2D endPoint = (Point2D)EndPoint.Clone();
			Point2D startPoint = (Point2D)StartPoint.Clone();

			startPoint.Round(d, false);
			endPoint.Round(d, false);

			center.Round(d, false);

			// updateCenter makes UpdatePoints move the center to the circle intersection nearest
			// the rounded center before the angles are recomputed from the rounded ends.
			UpdatePoints(startPoint, endPoint, true);
		}
		public override void Round(double precision)
		{
			int decimals = 0;

			// A fraction is turned into a count of decimals by multiplying by 10 until it reaches
			// 1, e.g. 0.01 → 0.1 → 1 gives 2; a value of 1 or more is floored and used as the
			// count, e.g. 2.7 gives 2.
			if (precision < 1)
			{
				while (precision < 1)
				{
					precision *= 10;
					decimals++;
				}

				Round(decimals);
			}
			else
			{
				Round((int)Math.Floor(precision));
			}
		}

		public override bool IsClosed(double precision = 0.000001)
		{
			// Only the sweep is checked, so an arc whose interval length is 2π counts as closed
			// whatever its start angle.
			return (Math.Abs(domain.Length - 2 * Math.PI) < precision);
		}

		public override bool IsDegenerated(double precision = 0.000001)
		{
			// Only the radius is tested; a zero sweep with a positive radius is not degenerate.
			return (radius < precision);
		}

		public override string ToString()
		{
			// "F" writes fixed-point numbers with the current culture's default number of
			// decimals.
			return StartPoint.ToString() + " / " + EndPoint.ToString() + " / " + center.ToString() + " / " + AngleInRadians.ToString("F") + " rad (" + AngleInDegrees.ToString("F") + "deg) / " + radius.ToString("F");
		}

        /// <summary>
        /// Resets the angles so the arc runs from startPoint to endPoint; with either point null
        /// nothing changes, and the radius is never changed here.
        /// </summary>
        public virtual void UpdatePoints(Point2D startPoint, Point2D endPoint, bool updateCenter = false)
        {
			if (startPoint != null && endPoint != null)
			{
				if (updateCenter)
				{
					var startCircle = new Circle2D(startPoint, radius);
					var endCircle = new Circle2D(endPoint, radius);

					Point2D pt1T = null, pt2T = null;

					// The center moves only when circles of the current radius around both points
					// meet in two points, choosing the one nearer the old center; otherwise it
					// stays where it is.
					if (Circle2D.Intersection(startCircle, endCircle, out pt1T, out pt2T) == CircleIntersectionType.TwoPoints)
					{
						if (pt1T != null && pt2T != null)
						{
							double dist1 = Point2D.Distance(center, pt1T);
							double dist2 = Point2D.Distance(center, pt2T);

							Point2D tmpPoint2D = null;

							if (dist1 < dist2)
							{
								tmpPoint2D = pt1T;
							}
							else
							{
								tmpPoint2D = pt2T;
							}

							center = tmpPoint2D;
						}
					}
				}

				double t0 = 0;

				var startVect = new Vector2D(startPoint - center);

				var t0Before = Vector2D.SignedAngleBetween(Vector2D.AxisX, startVect);

				double t1 = 0;

				var endVect = new Vector2D(endPoint - center);

				var t1Before = Vector2D.SignedAngleBetween(Vector2D.AxisX, endVect);

				// The branch is chosen by the angle before the change; T0 −= t0 then leaves T0
				// equal to 2π − |signed angle| when the old T0 exceeds π, e.g. a signed angle of
				// −π/2 gives 3π/2, and equal to the signed angle otherwise.
				if (StartAngleInRadians > Math.PI)
				{
					t0 = domain.T0 - (2 * Math.PI - Math.Abs(t0Before));
				}
				else
					t0 = domain.T0 - t0Before;


				// Same rule for T1, again decided by the current end angle.
				if (EndAngleInRadians > Math.PI)
				{
					t1 = domain.T1 - (2 * Math.PI - Math.Abs(t1Before));
				}
				else
					t1 = domain.T1 - t1Before;

				domain.T0 -= t0;
				domain.T1 -= t1;
			}
		}
        
		/// <summary>
		/// Moves one end of the arc onto the circle along a tangent direction; point must be within
		/// 0.2 of StartPoint, which is checked first and wins, or else of EndPoint.
		/// </summary>
		public virtual void UpdatePoints(Point2D point, Vector2D tangent)
        {
			if (point != null && tangent != null)
			{
				bool endPointOnArc = false;
				bool startPointOnArc = false;

				if (Point2D.Distance(StartPoint, point) < 0.2)
				{
					startPointOnArc = true;
				}

				if (!startPointOnArc)
				{
					if (Point2D.Distance(EndPoint, point) < 0.2)
					{
						endPointOnArc = true;
					}
				}

				if (endPointOnArc || startPointOnArc)
				{
					var circle = new Circle2D(center, radius);

					// Normalizing puts the second point of the line one unit from point along the
					// tangent.
					tangent.Normalize();

					var line = new Line2D(point, point + (Point2D)tangent);

					List<Point2D> ptTmp = null;

					// The line is intersected with the full circle, ignoring the arc's angles.
					var res = Circle2D.Intersection(circle, line, out ptTmp);

					if ((res == CircleLineIntersectionType.UniquePoint || res == CircleLineIntersectionType.TwoPoints) && ptTmp != null && ptTmp.Count > 0)
					{
						var pt = ptTmp[0];

						// The first hit is used unless there are two and the second is within 0.1
						// of point.
						if (res == CircleLineIntersectionType.TwoPoints && ptTmp.Count == 2)
						{
							if (Point2D.Distance(ptTmp[1], point) < 0.1)
							{
								pt = ptTmp[1];
							}
						}

						Vector2D radiusVector = new Vector2D(pt - center);

						var t0Before = Vector2D.SignedAngleBetween(Vector2D.AxisX, radiusVector);

						double t0 = 0;

						// Only the matched end's angle changes, and only when the hit is within
						// 0.2 of that end; it uses the same formula as the two-point UpdatePoints.
						if (startPointOnArc)
						{
							if (Point2D.Distance(StartPoint, pt) < 0.2)
							{
								if (StartAngleInRadians > Math.PI)
								{
									t0 = domain.T0 - (2 * Math.PI - Math.Abs(t0Before));
								}
								else
									t0 = domain.T0 - t0Before;

								domain.T0 -= t0;
							}
						}
						else
						{
							if (endPointOnArc)
								if (Point2D.Distance(EndPoint, pt) < 0.2)
								{
									if (EndAngleInRadians > Math.PI)
									{
										t0 = domain.T1 - (2 * Math.PI - Math.Abs(t0Before));
									}
									else
										t0 = domain.T1 - t0Before;

									domain.T1 -= t0;
								}
						}
					}
				}
			}
		}

		public virtual bool IsTrigo()
		{
			return orientation == ArcOrientation.Trigo;
		}

		public double GetChordalSize()
		{
			Segment2D segment = new Segment2D(StartPoint, EndPoint);

			Point2D midPoint = segment.MidPoint;

			// |distance from center to chord midpoint − radius|, the arc's height over its chord,
			// e.g. radius 10 and sweep π/2 give 10 − 7.07 ≈ 2.93; above π the chord equals that of
			// the complementary arc, so the value is the shorter arc's.
			return Math.Abs(Point2D.Distance(center, midPoint) - radius);
		}

		/// <summary>
		/// Changes the orientation exposed by the IsTrigo method.
		/// </summary>
		internal void SetArcOrientationMethod(ArcOrientation newOrientation)
		{
			orientation = newOrientation;
		}

		/// <summary>
		/// Finds the center of the arc of the given radius through two points; the sign of the
		/// radius picks the side of the chord, and null points or a zero radius give null.
		/// </summary>
		public static Point2D GetCenter(Point2D startPoint, Point2D endPoint, double signedRadius)
		{
			Point2D pt = null;

			if (startPoint != null && endPoint != null && signedRadius != 0)
			{
				var seg = new Segment2D(startPoint, endPoint);

				var longueur = seg.Length / 2.0;

				// A radius too short to span the chord is replaced through Utility.Sign from the
				// half chord and the radius.
				if (Math.Abs(signedRadius) < longueur)
				{
					signedRadius = Utility.Sign(longueur, signedRadius);
				}

				// Distance from the chord midpoint to the center; the absolute value keeps the
				// square root defined.
				var hauteur = Math.Sqrt(Math.Abs(Math.Pow(signedRadius, 2.0) - Math.Pow(longueur, 2.0)));

				double angle = 0;

				// Direction from end to start in degrees; a vertical chord is set directly to 90
				// when end is below start and 270 otherwise.
				if (Math.Abs(startPoint.X - endPoint.X) < 0.0001)
				{
					if (endPoint.Y < startPoint.Y)
					{
						angle = 90;
					}
					else
					{
						angle = 270;
					}
				}
				else
				{
					angle = Utility.RadiansToDegrees(Math.Atan2(startPoint.Y - endPoint.Y, startPoint.X - endPoint.X));

					angle %= 360.0;
				}

				// Negating the half chord and turning by 180° keeps the midpoint term and flips
				// only the offset, so the center moves to the other side of the chord.
				if (signedRadius < 0)
				{
					longueur = -longueur;
					angle += 180;
				}

				var cos = Math.Cos(Utility.DegreesToRadians(angle));
				var sin = Math.Sin(Utility.DegreesToRadians(angle));

				pt = new Point2D();

				// Chord midpoint plus height times (sin, −cos), e.g. start (0,0), end (2,0),
				// radius √2 give angle 180° and center (1,1), while −√2 gives (1,−1).
				pt.X = endPoint.X + longueur * cos + hauteur * sin;
				pt.Y = endPoint.Y + longueur * sin - hauteur * cos;
			}
			
			return pt;
		}

		public override void Rotate(Rotation2D rotation)
		{
			var c = (Point2D)center.Clone();

			var start = (Point2D)StartPoint.Clone();
			var end = (Point2D)EndPoint.Clone();

			c.TransformBy(rotation.Matrix);
			start.TransformBy(rotation.Matrix);
			end.TransformBy(rotation.Matrix);

			// The center moves even when an end coincides with it, and then the angles are left
			// unchanged.
			Center = c;

			if (start != c && end != c)
			{
				var v1 = new Vector2D(start - c);

				var startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v1);

				var v2 = new Vector2D(end - c);

				var endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);

				// The radius and angles are rebuilt only when the rotated ends are equally far
				// from the center within 0.0001; otherwise the angles are reset to a default
				// interval.
				if (Math.Abs(v1.Length - v2.Length) < 0.0001)
				{
					radius = v1.Length;

					domain = new AngleInRadiansInterval(startAngle, endAngle);
				}
				else
				{
					domain = new AngleInRadiansInterval();
				}
			}
		}

		public override void TransformBy(Transformation2D transformation)
		{
			var c = (Point2D)center.Clone();

			var start = (Point2D)StartPoint.Clone();
			var end = (Point2D)EndPoint.Clone();

			// Keeps the old interval so the increasing test below can compare against the angles
			// before the transform.
			var domainTmp = (AngleInRadiansInterval)domain.Clone();

			c.TransformBy(transformation.Matrix);
			start.TransformBy(transformation.Matrix);
			end.TransformBy(transformation.Matrix);

			if(transformation.IsRotation || transformation.IsTransRotation || transformation.IsMirror )
			{
				if (start != c && end != c)
				{
					var v1 = new Vector2D(start - c);

					var v2 = new Vector2D(end - c);

					if (Math.Abs(v1.Length - v2.Length) < 0.0001)
					{
						var v1In3D = new Vector3D(v1.ToPoint3D(0));
						var v2In3D = new Vector3D(v2.ToPoint3D(0));

						if (!Vector3D.AreColinear(v1In3D, v2In3D, 0.001))
						{
							// A normal along −Z means the end lies clockwise from the start, so
							// start and end are swapped to keep the sweep running counterclockwise
							// from start to end.
							var normal = Vector3D.Cross(v1In3D, v2In3D);
							normal.Normalize();

							var startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v1);
							var endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);

							if (Vector3D.AreCoincident(Vector3D.NegativeAxisZ, normal, 0.001))
							{
								startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);
								endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v1);

								var tmp = (Point2D)start.Clone();
								start = (Point2D)end.Clone();
								end = (Point2D)tmp.Clone();
							}

							domain = new AngleInRadiansInterval(startAngle, endAngle);

							// When an increasing interval turned decreasing and the new start is
							// near π, T0 is moved down by 2π so that it is increasing again.
							if (!domain.IsIncreasing)
							{
								if (domainTmp.IsIncreasing && Math.Abs(Math.PI - startAngle) < 0.01)
								{
									domain.T0 -= 2 * Math.PI;
								}
							}
						}
						else
						{
							var startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);
							var endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, v1);

							var tmp = (Point2D)start.Clone();
							start = (Point2D)end.Clone();
							end = (Point2D)tmp.Clone();

							domainTmp = new AngleInRadiansInterval(startAngle, endAngle);

							if (!domain.IsIncreasing)
							{
								if (domainTmp.IsIncreasing && Math.Abs(Math.PI - startAngle) < 0.01)
								{
									domain.T0 -= 2 * Math.PI;
								}
							}
						}
					}
				}
			}

			if (transformation.IsScale)
			{
				Scale2D s = (Scale2D)transformation;

				// Only the radius is scaled here; center and ends were already moved by the
				// matrix.
				radius *= s.Factor;
			}

			// The center must be set before UpdatePoints, which measures the angles of the
			// transformed ends from it.
			Center = c;

			UpdatePoints(start, end);
        }
		#endregion
	}
}
