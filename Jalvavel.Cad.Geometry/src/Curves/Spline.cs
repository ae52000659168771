/*
 * Represents a spline curve as a degree, a list of four-component control points and a list of
 * knot values, and implements the trimmed and untrimmed curve contracts over that data. Length,
 * bounding box, point and tangent queries convert the spline with EyeshotConverter on every call
 * and read the answer from the converted curve. The transform methods all hand off to TransformBy.
 * Reverse, Round and the start and end setters change the stored lists and points in place. Most
 * members first check IsValid and throw InvalidCurveException when it is false. Equals compares
 * values within a tolerance, while == compares references only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Jalvavel.Cad.Geometry.Converters;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Curves
{
    public partial class Spline : ITrimmedCurve<Spline>, ITrimmedCurve, ICurve, ICloneable, IUntrimmedCurve, IEquatable<Spline>
    {
        private int _degree;
        private List<Point4D> _ctrlPoints;
        /// <summary>
        /// Holds the knot values in order; despite the plural name this is a single knot list.
        /// </summary>
        private List<double> _knotVectors;
        private Metadata _metadata;

        #region Properties

        public int Degree { get => _degree; set => _degree = value; }
        public List<Point4D> ControlPoints { get => _ctrlPoints; set => _ctrlPoints = value; }
        public List<double> KnotVectors { get => _knotVectors; set => _knotVectors = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless constructor this() must leave _ctrlPoints as a non-null list, since
        /// each converted point is added to it. The knot list stays as this() leaves it.
        /// </summary>
        public Spline(int degree, List<Point3D> ctrlPoints) : this()
        {
            _degree = degree;
            foreach (var point in ctrlPoints)
            {
                _ctrlPoints.Add(new Point4D(point));
            }
        }

        public Spline(int degree, List<Point4D> ctrlPoints) : this()
        {
            _degree = degree;
            // Stores the caller's list itself rather than a copy, so later edits to that list, or
            // to this spline through Reverse or Round, are seen on both sides.
            _ctrlPoints = ctrlPoints;
        }

        public Spline(int degree, List<Point3D> ctrlPoints, List<double> knotVectors) : this(degree, ctrlPoints)
        {
            _knotVectors = knotVectors;
        }

        public Spline(int degree, List<Point4D> ctrlPoints, List<double> knotVectors) : this(degree, ctrlPoints)
        {
            _knotVectors = knotVectors;
        }

        /// <summary>
        /// Builds a deep copy: knots are copied value by value, each control point and the metadata
        /// are cloned. A null source, or a null list on the source, leaves the matching field as
        /// this() set it.
        /// </summary>
        public Spline(Spline curve) : this()
        {
            if (curve != null)
            {
                if (curve.KnotVectors != null)
                {
                    _knotVectors = new List<double>();
                    foreach (var knot in curve.KnotVectors)
                    {
                        _knotVectors.Add(knot);
                    }
                }

                if (curve._ctrlPoints != null)
                {
                    _ctrlPoints = new List<Point4D>();
                    if ( curve._ctrlPoints?.Count > 0)
                    {
                        foreach (var point in curve._ctrlPoints)
                        {
                            _ctrlPoints.Add((Point4D)point.Clone());
                        }
                    }
                }

                _degree = curve._degree;

                if (curve.Metadata != null)
                {
                    _metadata = (Metadata)curve.Metadata.Clone();
                }
            }
        }
        #endregion

        #region Overloads

        public static bool operator ==(Spline left, Spline right)
        {
            // True only when both sides are null or both are the same instance. Two distinct
            // splines that are equal under Equals still compare as != here.
            return left is null ? right is null : right is object && ReferenceEquals(left, right);
        }

        public static bool operator !=(Spline left, Spline right)
        {
            return !(left == right);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return false;

            // Uses a fixed tolerance of 1e-06 for point distances and knot differences.
            return other is Spline && Equals(other as Spline, 1e-06);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "Degree: " + _degree + ", ControlPoints: " + _ctrlPoints?.Count;
        }
        #endregion

        #region Overrides

        public bool Equals(Spline other, double precision)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // This cheap check runs before the per-element loops so that the indexed reads below
            // stay within range. It compares degree, the counts of both lists and the metadata
            // using ==.
            if (!(_degree.Equals(other._degree) && _ctrlPoints?.Count == other.ControlPoints?.Count && _knotVectors?.Count == other._knotVectors?.Count && _metadata == other.Metadata))
            {
                return false;
            }

            for (var i = 0; i < _ctrlPoints?.Count; i++)
            {
                // A null control point in other is skipped rather than treated as a mismatch.
                if (other.ControlPoints?[i] is object)
                {
                    if (Point3D.Distance(_ctrlPoints[i], other.ControlPoints[i]) > precision)
                        return false;
                }
            }
            for (var i = 0; i < _knotVectors?.Count; i++)
            {
                if (Math.Abs(_knotVectors[i] - other.KnotVectors[i]) > precision)
                    return false;
            }
            return true;
        }

        public CurveType CurveType => CurveType.Spline;

        /// <summary>
        /// Checks only that the degree is positive and that both lists are non-empty. It does not
        /// relate the knot count to the degree or to the control point count.
        /// </summary>
        public bool IsValid =>
            _degree > 0 && _ctrlPoints != null && _ctrlPoints.Count > 0 && _knotVectors != null &&
            _knotVectors.Count > 0;

        public bool IsCurved => true;
        public Metadata Metadata { get => _metadata; set => _metadata = value; }

        public bool IsInPlane(PlanarSurface plane, double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!plane.IsValid)
                throw new InvalidSurfaceException();

            // Returns false when IsPlanar finds no plane or reports a null surface. Otherwise the
            // curve's own plane must coincide with the given one.
            if (IsPlanar(out var surface, precision))
                if (surface != null)
                    return SurfaceHelper.AreCoincident(surface, plane, precision);
            return false;
        }

        /// <summary>
        /// Round the control points to d decimal places
        /// </summary>
        /// <param name="d">The number of decimal places to round to</param>
        public void Round(int d)
        {
            if (d < 0)
                throw new ArgumentOutOfRangeException(nameof(d), "d must be greater than or equal to 0");

            if (!IsValid)
                throw new InvalidCurveException();

            // Each point is rounded through its own Round call. The list itself is not replaced.
            foreach (var ctrlPoint in _ctrlPoints)
                ctrlPoint.Round(d);
        }
      

        public void Translate(Vector3D translation)
        {
            // Unlike Translate(Translation), this overload skips both the curve and transformation
            // validity checks.
            TransformBy(new Translation(translation));
        }

        public void Translate(Translation translation)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!translation.IsValid())
                throw new InvalidTransformationException("Cannot _translate to invalid vector");

            TransformBy(translation);
        }

        public void Rotate(double angle, Vector3D axis)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            // Rotation takes the axis first and the angle second, the reverse of this method's
            // parameter order.
            TransformBy(new Rotation(axis, angle));
        }

        public void Rotate(Rotation rotation)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!rotation.IsValid())
                throw new InvalidTransformationException("Cannot _rotate to invalid vector");

            TransformBy(rotation);
        }

        public void Scale(Point3D fixedPoint, double factor)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            // Scale takes the factor first and then the fixed point.
            TransformBy(new Scale(factor, fixedPoint));
        }

        public void Scale(Scale scale)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!scale.IsValid())
                throw new InvalidTransformationException("Cannot _scale to invalid vector");

            TransformBy(scale);
        }

        #endregion

        #region Trimmed Curve

        public bool IsMultiCurve => false;
        /// <summary>
        /// A new one-element list is created on every read.
        /// </summary>
        public List<ITrimmedCurve> CurveList => new List<ITrimmedCurve> { this };

        public Point3D StartPoint
        {
            // Returns the first control point instance, not a copy. First throws when the list is
            // empty.
            get => _ctrlPoints.First();
            set
            {
                // Only X, Y and Z of the stored point are assigned, so any other component of the
                // Point4D is kept.
                var firstPoint = _ctrlPoints.First();
                firstPoint.X = value.X;
                firstPoint.Y = value.Y;
                firstPoint.Z = value.Z;
            }
        }

        public Point3D EndPoint
        {
            get => _ctrlPoints.Last();
            set
            {
                var lastPoint = _ctrlPoints.Last();
                lastPoint.X = value.X;
                lastPoint.Y = value.Y;
                lastPoint.Z = value.Z;
            }
        }

        /// <summary>
        /// Because PointAt maps t by arc length, this is the point halfway along the curve's
        /// length.
        /// </summary>
        public Point3D MidPoint => PointAt(0.5);

        public double Length
        {
            get
            {
                if (!IsValid)
                    throw new InvalidCurveException();

                // The curve is converted again on every read; nothing is cached between calls.
                var eyeshot = EyeshotConverter.ToEyeshotCurve(this);
                return eyeshot.Length();
            }
        }

        public BoundingBox BoundingBox
        {
            get
            {
                if (!IsValid)
                    throw new InvalidCurveException();

                var eyeshot = EyeshotConverter.ToEyeshotCurve(this);
                // Regen is called before BoxMin and BoxMax are read.
                eyeshot.Regen(1.0);
                return new BoundingBox(new Point3D(eyeshot.BoxMin.X, eyeshot.BoxMin.Y, eyeshot.BoxMin.Z),
                    new Point3D(eyeshot.BoxMax.X, eyeshot.BoxMax.Y, eyeshot.BoxMax.Z));
            }
        }

        public double CircleRadius => 0;
        public Spline BasisCurve => throw new InvalidOperationException();

        public Point3D PointAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException(nameof(t), "t must be between 0 and 1");

            if (!IsValid)
                throw new InvalidCurveException();

            // t is a fraction of arc length, not a knot parameter. For example, t = 0.25 on a
            // curve of length 8 asks GetParamFromLength for the parameter at length 2 and
            // evaluates the converted curve there. The return value of that call is not checked.
            var eyeshotSpline = EyeshotConverter.ToEyeshotCurve(this);
            double u = -1;
            eyeshotSpline.GetParamFromLength(eyeshotSpline.Length() * t, ref u);
            return EyeshotConverter.ToCadPoint3D(eyeshotSpline.PointAt(u));
        }

        public Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException(nameof(t), "t must be between 0 and 1");

            if (!IsValid)
                throw new InvalidCurveException();

            var eyeshotSpline = EyeshotConverter.ToEyeshotCurve(this);
            double u = -1;
            // Maps t to a curve parameter through arc length, the same way PointAt does, so the
            // tangent matches the point PointAt returns for the same t.
            eyeshotSpline.GetParamFromLength(eyeshotSpline.Length() * t, ref u);
            return EyeshotConverter.ToCadVector3D(eyeshotSpline.TangentAt(u));
        }


        public void Reverse()
        {
            if (!IsValid)
                throw new InvalidCurveException();

            // Both lists are reversed in place, and the knots are mirrored so they stay
            // non-decreasing; any caller holding these lists sees the new values too.
            _ctrlPoints.Reverse();
            _knotVectors.Reverse();
            // The sum of the first and last knots after the flip is used to mirror every knot. For
            // example, [0,0,1,3,3] reversed is [3,3,1,0,0], the sum is 3, and mirroring gives
            // [0,0,2,3,3]. IsValid has already ensured the list is not empty.
            var knotSum = _knotVectors[0] + _knotVectors[_knotVectors.Count - 1];
            for (var i = 0; i < _knotVectors.Count; i++)
                _knotVectors[i] = knotSum - _knotVectors[i];
        }

        public bool IsClosed(double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            // Compares the first and last control points within precision, not points computed on
            // the curve.
            return StartPoint.Equals(EndPoint, precision);
        }

        public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!plane.IsValid)
                throw new InvalidSurfaceException("Cannot set orientation for curve when plane is invalid");

            // The result comes entirely from CurveHelper.GetOrientation.
            return CurveHelper.GetOrientation(this, plane, precision);
        }

        public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-06)
        {
            if (!IsValid)
                throw new InvalidCurveException();

            if (!plane.IsValid)
                throw new InvalidSurfaceException("Cannot set orientation for curve when plane is invalid");

            // Reverses only when the current orientation differs, so calling this again with the
            // same plane and orientation leaves the curve unchanged.
            if (GetOrientation(plane, precision) != orientation)
                Reverse();
        }

        public object Clone()
        {
            // Returns a deep copy built by the copy constructor.
            return new Spline(this);
        }

        #endregion

        public bool Equals(Spline other)
        {
            // Uses the same 1e-06 tolerance as Equals(object).
            return Equals(other, 1e-06);
        }
    }
}
