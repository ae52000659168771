using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        #region Properties

        public Vector3D TangentAt(double t)
        {
            // t is a fraction of the whole path length, not of the curve count, so it is checked
            // against [0,1] before any length is computed.
            if (t < 0 || t > 1) throw new ArgumentException("Index of tangent 't' must be between [0,1] ");

            if (curves.Count > 0)
            {
                double length = Length;

                if (length > 0)
                {
                    // Example with curve lengths 2 and 3: t = 0.6 gives indexPath 3. The running
                    // total is 2 after the first curve, so the search moves on. It reaches 5 on
                    // the second curve, where indexCurve = 3 - 5 + 3 = 1, and the tangent is taken
                    // at 1/3 along that curve.
                    double indexPath = length * t;

                    double length_per_curve = 0.0;
                    double length_total_pre_curve = 0.0;
                    double indexCurve = 0.0;
                    int idCurve = 0;
                    while (idCurve < curves.Count)
                    {
                        length_per_curve = ((ICurve3D)curves[idCurve].Clone()).Length;
                        length_total_pre_curve += length_per_curve;
                        // Using <= means a point exactly on a joint between two curves takes its
                        // tangent from the end of the earlier curve.
                        if (indexPath <= length_total_pre_curve && length_per_curve > 0)
                        {
                            indexCurve = indexPath - length_total_pre_curve + length_per_curve;
                            return curves[idCurve].TangentAt(indexCurve / length_per_curve);
                        }
                        else
                        {
                            idCurve++;
                        }
                    }
                }
            }
            // Returned for an empty path or a zero total length, so callers must handle null.
            return null;
        }
        #endregion Properties

        #region Public methods

        /// <summary>
        ///     Converts this <see cref="Path3D" /> to a <see cref="Path2D" />.
        /// </summary>
        /// <returns>The <see cref="Path2D" />.</returns>
        public Path2D ToPath2D()
        {
            // The 2D path keeps the same opened flag. Each curve is converted on its own and added
            // in the original order.
            Path2D path2D = new Path2D(isOpened);

            if (curves != null)
                foreach (ICurve3D item in curves)
                {
                    ICurve2D curve2D = item.ToCurve2D();
                    path2D.Curves.Add(curve2D);
                }

            return path2D;
        }

        /// <summary>
        ///     Converts this <see cref="Path3D" /> to a <see cref="Path2D" /> with a <see cref="PlanarSurface" />.
        /// </summary>
        /// <param name="plane3D">Plan surface.</param>
        /// <param name="fixOrientation">Fix Orientation.</param>
        /// <returns>The <see cref="Path2D" />.</returns>
        public Path2D ToPath2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            // Every curve is projected onto the same plane with the same orientation flag, so the
            // 2D curves stay consistent with one another.
            Path2D path2D = new Path2D(isOpened);

            if (curves != null)
                foreach (ICurve3D item in curves)
                {
                    ICurve2D curve2D = item.ToCurve2D(plane3D, fixOrientation);
                    path2D.Curves.Add(curve2D);
                }

            return path2D;
        }

        /// <summary>
        ///     Converts this <see cref="ICurve3D" /> to a <see cref="ICurve2D" />.
        /// </summary>
        /// <returns>The <see cref="ICurve2D" />.</returns>
        public ICurve2D ToCurve2D()
        {
            return ToPath2D();
        }

        /// <summary>
        ///     Converts this <see cref="ICurve3D" /> to a <see cref="ICurve2D" /> with a <see cref="PlanarSurface" />.
        /// </summary>
        /// <param name="plane3D">Plan surface.</param>
        /// <param name="fixOrientation">Fix Orientation.</param>
        /// <returns>The <see cref="ICurve2D" />.</returns>
        public ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            return ToPath2D(plane3D, fixOrientation);
        }

        /// <summary>
        ///     Gets normal vector to the surface <see cref="Path3D" />.
        /// </summary>
        /// <returns>The normal vector.</returns>
        public Vector3D GetNormal()
        {
            // Stays null when the path is not planar.
            Vector3D normal = null;

            PlanarSurface plan;
            if (IsPlanar(out plan))
            {
                normal = plan.Normal;
            }

            return normal;
        }

        /// <summary>
        ///     Rounds the significand (<see cref="Point3D.X" />, <see cref="Point3D.Y" />, <see cref="Point3D.Z" />) of this <see cref="Path3D" />
        ///     to a given number of decimal places.
        /// </summary>
        /// <param name="d">The number of decimal places in the return value. </param>
        public void Round(int d)
        {

            foreach (ICurve3D item in curves)
            {
                item.Round(d);
            }
            // Rounding moves curve end points, so the curve list is refreshed after every curve
            // has been rounded.
            UpdateCurves(false);

        }

        /// <summary>
        ///     Rounds the significand (<see cref="Point3D.X" />, <see cref="Point3D.Y" />) of this <see cref="Path3D" />
        ///     to a given precision.
        /// </summary>
        /// <param name="precision">The precision of the returned value.</param>
        public void Round(double precision)
        {
            // Paths longer than 1e12 are left unrounded.
            if (Length > 1e12) return;

            if (precision < 1)
            {
                int decimalPlace = 0;

                // Turns a fractional precision into a count of decimal places. For example, 0.001
                // becomes 0.01, then 0.1, then 1, which gives 3 decimals. Because this is
                // floating-point multiplication, the count can differ by one when a product lands
                // just under 1.
                while (precision < 1)
                {
                    precision *= 10;
                    decimalPlace++;
                }

                Round(decimalPlace);
            }
            else
            {
                // A precision of 1 or more is passed straight on as a decimal-place count.
                Round(Convert.ToInt32(Math.Floor(precision)));
            }
        }

        public override bool IsClosed(double precision = 1e-06)
        {
            if (curves == null || curves.Count == 0)
                return false;

            // For three or more curves, every consecutive pair must share some end point, in
            // either orientation. The pair from the last curve back to the first is checked only
            // when the path is not marked as opened.
            if (curves.Count > 2)
            {
                for (int i = 0; i < curves.Count; i++)
                {
                    ICurve3D curve1 = (ICurve3D)curves[i].Clone();
                    ICurve3D curve2 = null;

                    if (i < curves.Count - 1)
                        curve2 = (ICurve3D)curves[i + 1].Clone();
                    else
                        curve2 = (ICurve3D)curves[0].Clone();

                    if (i < curves.Count - 1 ||
                        i == curves.Count - 1 && !isOpened)
                    {
                        if (!curve1.EndPoint.Equals(curve2.StartPoint, precision) &&
                            !curve1.EndPoint.Equals(curve2.EndPoint, precision) &&
                            !curve1.StartPoint.Equals(curve2.StartPoint, precision) &&
                            !curve1.StartPoint.Equals(curve2.EndPoint, precision))
                            return false;
                    }
                }
            }
            else if (curves.Count == 1)
            {
                // A single arc is never reported closed. A single circle always is, and any other
                // single curve is not.
                if (curves[0] is Arc3D)
                    return false;

                if (curves[0] is Circle3D)
                    return true;

                return false;
            }
            else
            {
                // With exactly two curves, an opened path only needs the two curves to share
                // some end point, in either orientation.
                if (isOpened)
                    return curves[0].EndPoint.Equals(curves[1].StartPoint, precision) ||
                           curves[0].EndPoint.Equals(curves[1].EndPoint, precision) ||
                           curves[0].StartPoint.Equals(curves[1].StartPoint, precision) ||
                           curves[0].StartPoint.Equals(curves[1].EndPoint, precision);

                // Both ends of the first curve must meet one of the ends of the second curve, in
                // either order.
                if (!curves[0].StartPoint.Equals(curves[1].StartPoint, precision) &&
                    !curves[0].StartPoint.Equals(curves[1].EndPoint, precision))
                    return false;

                if (!curves[0].EndPoint.Equals(curves[1].StartPoint, precision) &&
                    !curves[0].EndPoint.Equals(curves[1].EndPoint, precision))
                    return false;
            }

            return true;
        }

        public bool IsDegenerated(double precision = 1e-06)
        {
            // An empty or missing curve list counts as degenerate. Otherwise the path is
            // degenerate only when every curve is.
            if (curves == null || curves.Count == 0) return true;

            foreach (ICurve3D item in curves)
            {
                // Each curve is tested on a clone, so that its degeneracy check cannot touch the
                // stored curve.
                ICurve3D curve = (ICurve3D)item.Clone();

                if (!curve.IsDegenerated(precision))
                    return false;
            }

            return true;
        }

        public List<Point3D> GetPointList()
        {
            if (curves != null && curves.Count > 0)
            {
                // The points are taken from a clone, because simplifying rewrites the path's
                // curves in place.
                Path3D path = (Path3D)Clone();

                // A planar path that holds arcs is simplified first, so that point lists do not
                // depend on how the arcs were built. Non-planar paths are used as they are.
                if (ContainArcs())
                {
                    PlanarSurface surface = null;
                    if (IsPlanar(out surface))
                    {
                        /* delinearising */
                        Cam3DHelper.SimplifyPath(surface, path, null, new Cam3DSimplifyingOptions()
                        {
                            ArcOrientationMethod = SimplifiedArcOrientation.Consecutiv
                        });
                    }
                }

                // Only start points are collected, one per curve. The end point of the last curve
                // is not added, so a closed path does not repeat its first point.
                List<Point3D> pts = new List<Point3D>();

                foreach (ICurve3D entity in path.Curves)
                {
                    pts.Add(entity.StartPoint);

                }

                return pts;
            }

            // Null, rather than an empty list, signals a path with no curves.
            return null;
        }

        /// <summary>
        /// Translates this <see cref="Path3D"/> in the direction of <paramref name="translation"/>.
        /// </summary>
        /// <param name="translation">The vector to translate by.</param>
        public void Translate(Vector3D translation)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Translate(translation);
            }
        }

        /// <summary>
        /// Translates this <see cref="Path3D"/> in the direction of <paramref name="translation"/>.
        /// </summary>
        /// <param name="translation">The Translation to apply.</param>
        public void Translate(Translation3D translation)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Translate(translation);
            }
        }

        /// <summary>
        /// Rotates this <see cref="Path3D"/> about a given axis by a given angle.
        /// </summary>
        /// <param name="angle">Angle of rotation in radians.</param>
        /// <param name="axis">Axis of rotation.</param>
        public void Rotate(double angle, Vector3D axis)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Rotate(angle, axis);
            }
        }

        /// <summary>
        /// Rotates this <see cref="Path3D"/> about a given axis by a given angle.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        public void Rotate(Rotation3D rotation)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Rotate(rotation);
            }
        }

        /// <summary>
        /// Scales this <see cref="Path3D"/> by a given factor.
        /// </summary>
        /// <param name="fixedPoint">The Fixed Point.</param>
        /// <param name="factor">Scaling factor.</param>
        public void Scale(Point3D fixedPoint, double factor)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Scale(fixedPoint, factor);
            }
        }

        public void Scale(Scale3D scale)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                curves[i].Scale(scale);
            }
        }

        /// <summary>
        /// Transforms this <see cref="Path3D"/> by a given transformation.
        /// </summary>
        /// <param name="transformation">Transformation.</param>
        public void TransformBy(Transformation3D transformation)
        {
            ICurve3D curve;
            for (int i = 0; i < curves.Count; i++)
            {
                curve = curves[i];
                // Null entries in the curve list are skipped here. The other transform methods do
                // not skip them.
                if (curve != null)
                {
                    curve.TransformBy(transformation);
                }
            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            // Returns null as IXmlSerializable permits. Serialization relies on the ReadXml and
            // WriteXml methods instead.
            return null;
        }

        #endregion Public methods
    }
}
