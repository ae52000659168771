// Written to fill the members of the curves that the interfaces require and the project calls,
// which the curves' lost pieces had held.
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;

namespace Jalvavel.Cad.Geometry.Curves
{
    internal static class ChordalSplit
    {
        /// <summary>
        /// The number of chords needed so that a sweep of the given angle on a radius stays within
        /// chordalError of the curve (sagitta r·(1 - cos(θ/2)) ≤ chordalError); at least one.
        /// </summary>
        internal static int Count(double sweep, double radius, double chordalError)
        {
            if (radius <= 0 || sweep <= 0)
                return 1;
            if (chordalError <= 0 || chordalError >= radius)
                return Math.Max(1, (int)Math.Ceiling(sweep / Math.PI));
            double step = 2 * Math.Acos(1 - chordalError / radius);
            return Math.Max(1, (int)Math.Ceiling(sweep / step - 1e-9));
        }

        /// <summary>
        /// The chords from PointAt(0) through PointAt(1) in n equal parameter steps.
        /// </summary>
        internal static List<ITrimmedCurve> Chords(Func<double, Point3D> pointAt, int n)
        {
            var list = new List<ITrimmedCurve>();
            Point3D previous = pointAt(0.0);
            for (int i = 1; i <= n; i++)
            {
                Point3D next = pointAt((double)i / n);
                list.Add(new Segment(previous, next));
                previous = next;
            }
            return list;
        }

        /// <summary>
        /// The box of the points of the curve sampled in n steps.
        /// </summary>
        internal static BoundingBox Box(Func<double, Point3D> pointAt, int n)
        {
            var points = Enumerable.Range(0, n + 1).Select(i => pointAt((double)i / n)).ToList();
            return new BoundingBox(
                new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));
        }
    }

    public partial class Line
    {
        /// <summary>
        /// Projects the anchor point onto the plane and the direction into it.
        /// </summary>
        public void ProjectTo(PlanarSurface plane, double precision = 1e-06)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (!IsValid)
                throw new InvalidCurveException();

            Point3D tip = cv + cw;
            Point3D p0 = cv.ProjectTo(plane, precision);
            Point3D p1 = tip.ProjectTo(plane, precision);
            cv = p0;
            cw = new Vector3D(p0, p1);
        }
    }

    public partial class Segment
    {
        /// <summary>
        /// The point at the fraction t of the way from start to end.
        /// </summary>
        public Point3D PointAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException("t", "valueMayNotBeNegative");
            if (!IsValid)
                throw new InvalidCurveException(null);

            return new Point3D(startPoint.X + (endPoint.X - startPoint.X) * t,
                startPoint.Y + (endPoint.Y - startPoint.Y) * t,
                startPoint.Z + (endPoint.Z - startPoint.Z) * t);
        }

        /// <summary>
        /// Swaps the end points.
        /// </summary>
        public void Reverse()
        {
            if (!IsValid)
                throw new InvalidCurveException(null);

            (startPoint, endPoint) = (endPoint, startPoint);
        }
    }

    public partial class Circle
    {
        public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-06)
        {
            if (chordalError < 0)
                throw new ArgumentOutOfRangeException(nameof(chordalError));
            if (IsValid is false)
                throw new InvalidCurveException();

            int n = Math.Max(3, ChordalSplit.Count(2 * Math.PI, _radius, chordalError));
            return ChordalSplit.Chords(PointAt, n);
        }

        /// <summary>
        /// Projects the center onto the plane; a circle keeps its radius only when its plane is
        /// parallel to the target, so the circle's plane is replaced by a copy of the target through
        /// the projected center.
        /// </summary>
        public void ProjectTo(PlanarSurface plane, double precision = 1e-06)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (IsValid is false)
                throw new InvalidCurveException();

            Point3D center = Center.ProjectTo(plane, precision);
            _circlePlane = (PlanarSurface)plane.Clone();
            _circlePlane.Origin = center;
        }
    }

    public partial class Arc
    {
        public BoundingBox BoundingBox
        {
            get
            {
                if (IsValid == false)
                    throw new InvalidCurveException();
                return ChordalSplit.Box(PointAt, Math.Max(8, ChordalSplit.Count(AngleInRadians, Radius, Radius * 1e-6)));
            }
        }

        /// <summary>
        /// Swaps the end points and the orientation, so the same points are swept the other way.
        /// </summary>
        public void Reverse()
        {
            if (IsValid == false)
                throw new InvalidCurveException();

            (_start, _end) = (_end, _start);
            SwitchOrientation();
        }

        public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-06)
        {
            if (chordalError < 0)
                throw new ArgumentOutOfRangeException(nameof(chordalError));
            if (IsValid == false)
                throw new InvalidCurveException();

            return ChordalSplit.Chords(PointAt, ChordalSplit.Count(AngleInRadians, Radius, chordalError));
        }

        /// <summary>
        /// Moves the plane (and so the center) and both end points.
        /// </summary>
        public void TransformBy(Transformation transformation)
        {
            if (IsValid == false)
                throw new InvalidCurveException();

            _plane.TransformBy(transformation);
            _start.TransformBy(transformation);
            _end.TransformBy(transformation);
        }

        public void Round(int d)
        {
            if (d < 0)
                throw new ArgumentOutOfRangeException(nameof(d));
            if (IsValid == false)
                throw new InvalidCurveException();

            Center.Round(d);
            _start.Round(d);
            _end.Round(d);
        }

        /// <summary>
        /// Projects the center and the end points; the plane becomes a copy of the target through
        /// the projected center.
        /// </summary>
        public void ProjectTo(PlanarSurface plane, double precision = 1e-06)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (IsValid == false)
                throw new InvalidCurveException();

            Point3D center = Center.ProjectTo(plane, precision);
            _start = _start.ProjectTo(plane, precision);
            _end = _end.ProjectTo(plane, precision);
            _plane = (PlanarSurface)plane.Clone();
            _plane.Origin = center;
        }
    }

    public partial class Ellipse
    {
        /// <summary>
        /// The unit tangent at the fraction t of the way round, in the sense of the orientation.
        /// </summary>
        public Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException(nameof(t));
            if (!IsValid)
                throw new InvalidCurveException();

            Point3D p = PointAt(t);
            // The ellipse's tangent is perpendicular to the gradient of (x/rx)² + (y/ry)² in the
            // plane's axes.
            Vector3D local = new Vector3D(Center, p);
            double lx = Vector3D.Dot(local, _plane.CS.AxisX);
            double ly = Vector3D.Dot(local, _plane.CS.AxisY);
            Vector3D tangent = _plane.CS.AxisX * (-ly * _radiusX / _radiusY) + _plane.CS.AxisY * (lx * _radiusY / _radiusX);
            if (_orientation == CurveOrientationType.Clockwise)
                tangent = tangent * -1;
            tangent.Normalize();
            return tangent;
        }

        public BoundingBox BoundingBox
        {
            get
            {
                if (!IsValid)
                    throw new InvalidCurveException();
                return ChordalSplit.Box(PointAt, 360);
            }
        }

        public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-06)
        {
            if (chordalError < 0)
                throw new ArgumentOutOfRangeException(nameof(chordalError));
            if (!IsValid)
                throw new InvalidCurveException();

            // The sharpest bend of an ellipse has the radius of curvature min²/max.
            double max = Math.Max(_radiusX, _radiusY), min = Math.Min(_radiusX, _radiusY);
            int n = Math.Max(4, ChordalSplit.Count(2 * Math.PI, min * min / max, chordalError));
            return ChordalSplit.Chords(PointAt, n);
        }

        public void Round(int d)
        {
            if (d < 0)
                throw new ArgumentOutOfRangeException(nameof(d));
            if (!IsValid)
                throw new InvalidCurveException();

            Center.Round(d);
            _radiusX = Math.Round(_radiusX, d);
            _radiusY = Math.Round(_radiusY, d);
        }

        public void ProjectTo(PlanarSurface plane, double precision = 1e-06)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (!IsValid)
                throw new InvalidCurveException();

            Point3D center = Center.ProjectTo(plane, precision);
            _plane = (PlanarSurface)plane.Clone();
            _plane.Origin = center;
        }
    }

    public partial class EllipticalArc
    {
        /// <summary>
        /// The parameter angle of the start point: (x, y) = (rx·cos θ, ry·sin θ) in the plane's
        /// axes.
        /// </summary>
        public double StartAngleInRadian => ParameterAngle(originalStart);

        /// <summary>
        /// The parameter angle of the end point.
        /// </summary>
        public double EndAngleInRadian => ParameterAngle(originalEnd);

        private double ParameterAngle(Point3D p)
        {
            Vector3D local = new Vector3D(Center, p);
            double lx = Vector3D.Dot(local, plane.CS.AxisX);
            double ly = Vector3D.Dot(local, plane.CS.AxisY);
            return Math.Atan2(ly / radiusY, lx / radiusX);
        }

        public BoundingBox BoundingBox
        {
            get
            {
                if (!IsValid)
                    throw new InvalidCurveException();
                return ChordalSplit.Box(PointAt, 360);
            }
        }

        /// <summary>
        /// Swaps the end points and the orientation, so the same points are swept the other way.
        /// </summary>
        public void Reverse()
        {
            if (!IsValid)
                throw new InvalidCurveException();

            (originalStart, originalEnd) = (originalEnd, originalStart);
            SwitchOrientation();
        }

        public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-6)
        {
            if (chordalError < 0)
                throw new ArgumentOutOfRangeException(nameof(chordalError));
            if (!IsValid)
                throw new InvalidCurveException();

            double max = Math.Max(radiusX, radiusY), min = Math.Min(radiusX, radiusY);
            return ChordalSplit.Chords(PointAt, ChordalSplit.Count(Domain.Length, min * min / max, chordalError));
        }

        public void TransformBy(Transformation transformation)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            plane.TransformBy(transformation);
            originalStart.TransformBy(transformation);
            originalEnd.TransformBy(transformation);
        }

        public void Round(int d)
        {
            if (d < 0)
                throw new ArgumentOutOfRangeException(nameof(d));
            if (!IsValid)
                throw new InvalidCurveException();

            Center.Round(d);
            originalStart.Round(d);
            originalEnd.Round(d);
            radiusX = Math.Round(radiusX, d);
            radiusY = Math.Round(radiusY, d);
        }

        public void ProjectTo(PlanarSurface plane, double precision = 1e-6)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (!IsValid)
                throw new InvalidCurveException();

            Point3D center = Center.ProjectTo(plane, precision);
            originalStart = originalStart.ProjectTo(plane, precision);
            originalEnd = originalEnd.ProjectTo(plane, precision);
            this.plane = (PlanarSurface)plane.Clone();
            this.plane.Origin = center;
        }
    }

    public partial class Path
    {
        /// <summary>
        /// The point at the fraction t of the path's length.
        /// </summary>
        public Point3D PointAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException(nameof(t));
            if (!IsValid)
                throw new InvalidCurveException();

            var (curve, local) = Locate(t);
            return curve.PointAt(local);
        }

        /// <summary>
        /// The tangent at the fraction t of the path's length.
        /// </summary>
        public Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException(nameof(t));
            if (!IsValid)
                throw new InvalidCurveException();

            var (curve, local) = Locate(t);
            return curve.TangentAt(local);
        }

        /// <summary>
        /// The curve that holds the fraction t of the length, and the fraction within it.
        /// </summary>
        private (ITrimmedCurve curve, double t) Locate(double t)
        {
            double total = Length;
            double target = t * total;
            double walked = 0.0;
            for (int i = 0; i < curves.Count; i++)
            {
                double length = curves[i].Length;
                if (target <= walked + length || i == curves.Count - 1)
                {
                    double local = length > 0 ? (target - walked) / length : 0.0;
                    return (curves[i], Math.Min(1.0, Math.Max(0.0, local)));
                }
                walked += length;
            }
            return (curves.Last(), 1.0);
        }

        /// <summary>
        /// True when all curves lie in one plane, given through the out parameter: the plane of the
        /// first curved piece that has one, otherwise the plane through the first three vertices that
        /// are not on one line. A path whose points are all on one line gets the plane of its first
        /// curve.
        /// </summary>
        public bool IsPlanar(out PlanarSurface? plane, double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            plane = null;
            foreach (ITrimmedCurve curve in curves)
            {
                if (curve.IsCurved && curve.IsPlanar(out PlanarSurface curvePlane, precision) && curvePlane != null)
                {
                    plane = curvePlane;
                    break;
                }
            }

            if (plane == null)
            {
                var points = curves.SelectMany(c => new[] { c.StartPoint, c.EndPoint }).ToList();
                Point3D p0 = points[0];
                Point3D p1 = points.FirstOrDefault(p => !p.Equals(p0, precision));
                Point3D p2 = p1 == null ? null : points.FirstOrDefault(p =>
                    !Vector3D.AreColinear(new Vector3D(p0, p1), new Vector3D(p0, p), precision));
                if (p2 != null)
                    plane = new PlanarSurface(p0, p1, p2);
                else if (!curves[0].IsPlanar(out plane, precision))
                    return false;
            }

            foreach (ITrimmedCurve curve in curves)
            {
                if (!curve.IsInPlane(plane, precision))
                {
                    plane = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when each curve ends where the next one starts.
        /// </summary>
        public bool AreCurvesConnected(double precision = 1E-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            for (int i = 0; i < curves.Count - 1; i++)
            {
                if (!curves[i].EndPoint.Equals(curves[i + 1].StartPoint, precision))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Closes an open path: with addSegment a segment from the end back to the start is added,
        /// otherwise the last curve's end is moved onto the start.
        /// </summary>
        public void ClosePath(bool addSegment, double precision = 1E-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!IsOpened(precision))
                return;

            if (addSegment)
                curves.Add(new Segment(EndPoint, StartPoint));
            else
                EndPoint = (Point3D)StartPoint.Clone();
        }
    }

    public partial class Spline
    {
        /// <summary>
        /// Chords through points evenly spaced in the knot parameter; the count doubles until every
        /// chord stays within chordalError of the curve at its middle (at most 1024 chords).
        /// </summary>
        public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-06)
        {
            if (chordalError < 0)
                throw new ArgumentOutOfRangeException(nameof(chordalError));
            if (!IsValid)
                throw new InvalidCurveException();

            var eyeshot = Converters.EyeshotConverter.ToEyeshotCurve(this);
            double low = _knotVectors[_degree], high = _knotVectors[_ctrlPoints.Count];
            Func<double, Point3D> pointAt = s => Converters.EyeshotConverter.ToCadPoint3D(eyeshot.PointAt(low + (high - low) * s));

            int n = Math.Max(1, _ctrlPoints.Count - 1);
            while (n < 1024)
            {
                bool within = true;
                for (int i = 0; i < n && within; i++)
                {
                    Point3D a = pointAt((double)i / n), b = pointAt((double)(i + 1) / n);
                    Point3D middle = pointAt((i + 0.5) / n);
                    within = a.Equals(b, precision)
                        ? middle.DistanceTo(a) <= chordalError
                        : middle.DistanceTo(new Segment(a, b)) <= chordalError;
                }
                if (within)
                    break;
                n *= 2;
            }
            return ChordalSplit.Chords(pointAt, n);
        }

        /// <summary>
        /// A NURBS lies in the plane of its control points: the plane through the first three that
        /// are not on one line. A spline whose control points are all on one line gets the plane of
        /// the segment from its first to its last control point, as a segment does.
        /// </summary>
        public bool IsPlanar(out PlanarSurface? plane, double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            plane = null;
            Point3D p0 = _ctrlPoints[0];
            Point3D p1 = _ctrlPoints.FirstOrDefault(p => !p.Equals(p0, precision));
            if (p1 == null)
                return false;
            Point3D p2 = _ctrlPoints.FirstOrDefault(p =>
                !Vector3D.AreColinear(new Vector3D(p0, p1), new Vector3D(p0, p), precision));
            if (p2 == null)
            {
                plane = new PlanarSurface(new Segment(p0, _ctrlPoints.Last()));
                return true;
            }

            var candidate = new PlanarSurface(p0, p1, p2);
            if (_ctrlPoints.Any(p => p.DistanceTo(candidate) > precision))
                return false;
            plane = candidate;
            return true;
        }

        /// <summary>
        /// Projects every control point onto the plane, keeping its weight; a parallel projection
        /// of a NURBS is the NURBS of the projected control points.
        /// </summary>
        public void ProjectTo(PlanarSurface plane, double precision = 1e-06)
        {
            if (plane == null)
                throw new ArgumentNullException(nameof(plane));
            if (!IsValid)
                throw new InvalidCurveException();

            foreach (Point4D ctrlPoint in _ctrlPoints)
            {
                Point3D projected = ctrlPoint.ProjectTo(plane, precision);
                ctrlPoint.X = projected.X;
                ctrlPoint.Y = projected.Y;
                ctrlPoint.Z = projected.Z;
            }
        }

        /// <summary>
        /// Moves every control point; the weights and knots stay.
        /// </summary>
        public void TransformBy(Transformation transformation)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            foreach (Point4D ctrlPoint in _ctrlPoints)
                ctrlPoint.TransformBy(transformation);
        }
    }
}
