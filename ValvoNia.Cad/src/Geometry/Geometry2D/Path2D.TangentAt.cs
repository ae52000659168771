/*
 * Adds queries and conversions to a 2D path, which holds an ordered list of 2D curves, mostly by
 * walking those curves in order. TangentAt turns a parameter over the whole path into an arc
 * length and passes a local parameter to the member curve that contains that length. Coincide and
 * Intersect hand path-to-path cases to Path2D.Intersection. The ToPath3D and ToCurve3D methods
 * lift each member curve at a height z, optionally onto a plane. Round turns a precision into a
 * digit count for the curves, while IsClosed and IsDegenerated check endpoint joins and degeneracy
 * across the members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry;
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {

        /// <summary>
        /// Finds the member curve that holds the arc length Length * t and asks it for the tangent
        /// at its own parameter, its share of that length. For example, with curve lengths 2 and 3
        /// and t = 0.6, the target is 3. The first curve ends at 2, so c becomes 2. The second ends
        /// at 5, so it gets 1 / 3.
        /// </summary>
        public Vector2D TangentAt(double t)
        {
            if (t < 0 || t > 1)
            {
                throw new ArgumentException("t must be between 0 and 1 in TangentAt command on Path2D");
            }
            if (Curves.Count > 0)
            {
                // Returns null for a path of zero total length, because no curve can contain a
                // position on it.
                double l = this.Length;
                if (l > 0)
                {
                    // j is the running total including the current curve, and c is the total of
                    // all curves before it.
                    var l1 = l * t;
                    double j = 0;
                    int i = 0;
                    double l2 = 0;
                    double c = 0;
                    while (i < Curves.Count)
                    {
                        ICurve2D p = (ICurve2D)Curves[i].Clone();
                        double l3 = p.Length;
                        j += l3;
                        // A zero-length curve is never chosen, even when the target falls at its
                        // point, because its local parameter would divide by zero. Its zero length
                        // leaves c unchanged.
                        if (l1 <= j && l3 > 0)
                        {
                            l2 = l1 - c;
                            return Curves[i].TangentAt(l2 / l3);

                        }
                        else
                        {
                            c += l3;
                        }

                        i += 1;
                    }

                }
                // Reached when the loop ends without reaching the target length, and then no
                // tangent is returned.
                return null;
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Only another Path2D can coincide. Any other curve type gives false without being
        /// compared.
        /// </summary>
        public bool Coincide(ICurve2D curve, double precision = 1e-6)
        {
            if (curve is Path2D)
            {
                List<Path2D> o;
                if (Path2D.Intersection(this, (Path2D)curve, false, out o, precision) == PathIntersectionType.Coincide)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// A Path2D argument counts only when Path2D.Intersection reports a proper intersection,
        /// not a coincidence.
        /// </summary>
        public bool Intersect(ICurve2D curve, double precision = 1e-6)
        {
            if (curve is Path2D)
            {
                List<Path2D> o;
                if (Path2D.Intersection(this, (Path2D)curve, false, out o, precision) == PathIntersectionType.Intersection)
                {
                    return true;
                }
                return false;
            }
            // For other curve types, the result is true as soon as any member curve reports an
            // intersection. An empty path gives false.
            foreach (var item in Curves)
            {
                if (item.Intersect(curve))
                {
                    return true;
                }
            }
            return false;
        }

        #region Convert to Path3D
        /// <summary>
        /// Curves are lifted one by one in their existing order, and the path keeps its opened
        /// flag. A null curve list gives an empty Path3D.
        /// </summary>
        public Path3D ToPath3D(double z = 0)
        {
            Path3D toret = new Path3D(this.isOpened);
            if (this.curves != null)
            {
                foreach (var item in curves)
                {
                    ICurve3D k = item.ToCurve3D(z);
                    toret.Curves.Add(k);
                }
            }
            return toret;
        }

        public Path3D ToPath3D(double z, PlanarSurface plane3D)
        {
            Path3D toret = new Path3D(this.isOpened);
            if (this.curves != null)
            {
                foreach (var item in curves)
                {
                    ICurve3D k = item.ToCurve3D(z, plane3D);
                    toret.Curves.Add(k);
                }
            }
            return toret;
        }

        /// <summary>
        /// Lets a path act as a single 3D curve through ICurve3D, backed by the whole converted
        /// path.
        /// </summary>
        public ICurve3D ToCurve3D(double z)
        {
            return ToPath3D(z);
        }

        public ICurve3D ToCurve3D(double z, PlanarSurface plane3D)
        {
            return ToPath3D(z, plane3D);
        }
        #endregion

        #region Round & Rectify

        /// <summary>
        /// d is passed unchanged to each member curve's Round. UpdateCurves(true) runs only after
        /// all of them are rounded.
        /// </summary>
        public void Round(int d)
        {
            foreach (var item in curves)
            {
                item.Round(d);
            }
            UpdateCurves(true);
        }

        /// <summary>
        /// A precision below 1 is multiplied by 10 until it reaches 1, and the count of steps is
        /// the digit count, so 0.1 gives 1.
        /// </summary>
        public void Round(double precision)
        {
            if (precision < 1)
            {
                int i = 0;
                while (precision < 1)
                {
                    precision = precision * 10;
                    i += 1;
                }
                Round(i);
            }
            else
            {
                // A precision of 1 or more is floored and used directly as the digit count, so 3.7
                // gives 3.
                var d = Math.Floor(precision);
                Round((int)d);
            }
        }

        #endregion

        /// <summary>
        /// An empty path, and a path with a single curve, are never reported closed.
        /// </summary>
        public override bool IsClosed(double precision = 1e-6)
        {
            if (curves == null || curves.Count == 0)
            {
                return false;
            }
            // With three or more curves, each curve and its successor, with the last wrapping to
            // the first, must share some endpoint in any orientation.
            if (curves.Count > 2)
            {
                ICurve2D curve;
                ICurve2D nextCurve;
                for (int j = 0; j < Curves.Count; j++)
                {
                    curve = (ICurve2D)curves[j].Clone();
                    if (j < curves.Count - 1)
                    {
                        nextCurve = (ICurve2D)curves[j + 1].Clone();
                    }
                    else
                    {
                        nextCurve = (ICurve2D)curves[0].Clone();
                    }
                    if (curve.EndPoint.Equals(nextCurve.StartPoint, precision) == false && 
                        curve.EndPoint.Equals(nextCurve.EndPoint, precision) == false &&
                        curve.StartPoint.Equals(nextCurve.StartPoint, precision) == false &&
                        curve.StartPoint.Equals(nextCurve.EndPoint, precision) == false)
                    {
                        // A gap is accepted only between the last and first curves, and only for a
                        // path flagged as opened.
                        if (j == curves.Count - 1 && isOpened)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                if (curves.Count == 1)
                {
                    return false;
                }
                else
                {
                    // With exactly two curves, an opened path only needs the two curves to share
                    // some end point, in either orientation.
                    if (isOpened)
                    {
                        return curves[0].EndPoint.Equals(curves[1].StartPoint, precision) ||
                               curves[0].EndPoint.Equals(curves[1].EndPoint, precision) ||
                               curves[0].StartPoint.Equals(curves[1].StartPoint, precision) ||
                               curves[0].StartPoint.Equals(curves[1].EndPoint, precision);
                    }
                    // Otherwise both ends of the first must meet some end of the second, so two
                    // segments forming a loop pass and two joined end to end fail.
                    if (curves[0].StartPoint.Equals(curves[1].StartPoint, precision) == false && curves[0].StartPoint.Equals(curves[1].EndPoint, precision) == false)
                    {
                        return false;
                    }
                    if (curves[0].EndPoint.Equals(curves[1].StartPoint, precision) == false && curves[0].EndPoint.Equals(curves[1].EndPoint, precision) == false)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns true only if every member curve is degenerate at the given precision. An empty
        /// list also gives true, because the loop never runs.
        /// </summary>
        public bool IsDegenerated(double precision = 1e-6)
        {
            foreach (var item in curves)
            {
                ICurve2D obj = (ICurve2D)item.Clone();
                if (obj.IsDegenerated(precision) == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
