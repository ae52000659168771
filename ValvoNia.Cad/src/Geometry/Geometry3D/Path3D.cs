/*
 * Treats an ordered list of 3D curves, held in the Path base as curves, as one curve, and derives
 * every geometric query from that list on demand. Nothing is cached, so each property reflects the
 * list as it is when read. A path with one curve mostly hands the question to that curve. A path
 * with several curves combines them, via IsMultiCurve, by summing lengths, averaging start points
 * or merging boxes. Clone builds an independent copy by cloning each curve.
 */
using ValvoNia.Cad.Macro;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D {
    [Serializable]
    [XmlRoot("Path3D")]
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D> {

        /// <summary>The radius of the circle the path is (its first curve's radius); 0 when the path is no circle.
        /// Named by the 4.1.2 R1 drafter (178), which matches circular holes to circular contours by it.</summary>
        [XmlIgnore]
        public double RingRadius => IsCircle() && Curves[0] is Circle3D circle ? circle.Radius : 0;

        [XmlIgnore]
        public Point3D StartPoint {
            get {
                // A null or empty list yields null rather than throwing; otherwise the first
                // curve's start is the path's start.
                if (curves == null) return null;

                if (curves.Count > 0) {
                    return curves[0].StartPoint;
                } else {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public Point3D EndPoint {
            get {
                // Mirrors StartPoint: the path ends where its last listed curve ends, so curve
                // order in the list defines direction.
                if (curves == null) return null;

                if (curves.Count > 0) {
                    return curves[curves.Count - 1].EndPoint;
                } else {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public double Length {
            get {
                if (curves == null || curves.Count <= 0) return 0;

                double length = 0;
                for (int i = 0; i < curves.Count; i++) {
                    Arc3D arc = curves[i] as Arc3D;
                    if (arc != null) {
                        // An arc whose radius exceeds 1e12 is treated as unbounded, and the whole
                        // path reports double.MaxValue immediately instead of a partial sum.
                        if ((Circle3D)arc != null && arc.Radius > 1000000000000) {
                            return double.MaxValue;
                        }
                    }

                    // Length is the plain sum of each curve's length, for example a segment of 4
                    // plus a half circle of radius 1 gives about 7.14.
                    length += ((ICurve3D)curves[i].Clone()).Length;
                }

                return length;
            }
        }

        [XmlIgnore]
        public double LengthSquared {
            get {
                if (curves == null || curves.Count <= 0) return 0;
                double value = 0;
                for (int i = 0; i < curves.Count; i++) {
                    // This sums each curve's length and squares the total: two curves of length 3
                    // give 36.
                    value += ((ICurve3D)curves[i].Clone()).Length;
                }
                return value * value;
            }
        }

        [XmlIgnore]
        public Point3D MidPoint {
            get {
                if (curves == null || curves.Count == 0) return null;
                // A single curve supplies its own midpoint; only multi-curve paths use the
                // averaging below.
                if (curves.Count == 1) return curves[0].MidPoint;

                double x = 0, z = 0, y = 0;
                Point3D startPt = null;
                for (int i = 0; i < curves.Count; i++) {
                    // The multi-curve midpoint is the mean of the curves' start points, not a
                    // point halfway along the length: starts (0,0,0), (3,0,0) and (0,3,0) give
                    // (1,1,0).
                    startPt = ((ICurve3D)curves[i].Clone()).StartPoint;

                    x += startPt.X;
                    y += startPt.Y;
                    z += startPt.Z;
                }

                if (curves.Count > 0) {
                    x = x / curves.Count;
                    y = y / curves.Count;
                    z = z / curves.Count;
                }

                return new Point3D(x, y, z);
            }
        }

        [XmlIgnore]
        public double CircleRadius {
            get {
                if (curves.Count <= 0) return 0;
                // For several curves the radius is the largest distance from the averaged MidPoint
                // to any curve start: a square with corners (0,0), (2,0), (2,2) and (0,2) gives
                // centre (1,1) and radius √2 ≈ 1.414.
                if (IsMultiCurve) {
                    double maxDist = 0;
                    double dist = 0;
                    for (int i = 0; i < curves.Count; i++) {
                        dist = new Segment3D(MidPoint, curves[i].StartPoint).Length;


                        if (dist > maxDist) {
                            maxDist = dist;
                        }
                    }
                    return maxDist;
                }

                // A single curve reports its own radius.
                return curves[0].CircleRadius;
            }
        }

        [XmlIgnore]
        public bool IsMultiCurve {
            get {
                // Zero or one curve counts as single; this flag decides whether CircleRadius and
                // BoundingBox aggregate or delegate.
                if (curves.Count <= 1) return false;

                return true;
            }
        }

        [XmlIgnore]
        public CurveType CurveType {
            get { return CurveType.Path; }
        }

        [XmlIgnore]
        public BoundingBox3D BoundingBox {
            get {
                if (curves.Count <= 0) return new BoundingBox3D();
                if (IsMultiCurve) {
                    // Each flag lets the first usable box seed its coordinate, so the corners
                    // never depend on the zero defaults of new Point3D unless every curve box is
                    // null.
                    bool minXSet = false, minYSet = false, minZSet = false, maxXSet = false, maxYSet = false, maxZSet = false;
                    Point3D minCorner = new Point3D();
                    Point3D maxCorner = new Point3D();
                    BoundingBox3D box = null;
                    for (int i = 0; i < curves.Count; i++) {
                        box = curves[i].BoundingBox;


                        if (box == null) {
                            // A curve with no box is skipped and does not move the corners.
                            continue;
                        }


                        if (minXSet == false || (box.Min.X < minCorner.X)) {
                            minCorner.X = box.Min.X;
                            minXSet = true;
                        }

                        if (minYSet == false || (box.Min.Y < minCorner.Y)) {
                            minCorner.Y = box.Min.Y;
                            minYSet = true;
                        }

                        if (minZSet == false || (box.Min.Z < minCorner.Z)) {
                            minCorner.Z = box.Min.Z;
                            minZSet = true;
                        }

                        if (maxXSet == false || (box.Max.X > maxCorner.X)) {
                            maxCorner.X = box.Max.X;
                            maxXSet = true;
                        }

                        if (maxYSet == false || (box.Max.Y > maxCorner.Y)) {
                            maxCorner.Y = box.Max.Y;
                            maxYSet = true;
                        }

                        if (maxZSet == false || (box.Max.Z > maxCorner.Z)) {
                            maxCorner.Z = box.Max.Z;
                            maxZSet = true;
                        }
                    }

                    return new BoundingBox3D(minCorner, maxCorner);
                }

                // With one curve its own box is returned directly, not a copy, and may be null if
                // that curve returns null.
                return curves[0].BoundingBox;

            }
        }

        [XmlIgnore]
        public object ObjectData {
            get {
                if (curves != null && curves.Count > 0) {
                    List<object> curvesData = new List<object>();
                    foreach (ICurve3D c in curves) {
                        // The getter returns one entry per curve in list order, or null for a null
                        // or empty path.
                        curvesData.Add(c.ObjectData);
                    }

                    return curvesData;
                }

                return null;
            }
            set {
                if (curves != null && curves.Count > 0) {
                    // A list is spread by index: entry i goes to curve i, surplus entries are
                    // dropped and curves beyond the list keep their data. An empty list changes
                    // nothing.
                    if (value is System.Collections.IList) {
                        var values = value as System.Collections.IList;
                        if (values != null && values.Count > 0) {
                            for (int i = 0; i < values.Count; i++) {
                                if (i < curves.Count) {
                                    object val = values[i];
                                    curves[i].ObjectData = val;
                                }
                            }
                        }
                    } else {
                        // Any non-list value, including null, is assigned to every curve alike.
                        foreach (ICurve3D c in curves) {
                            c.ObjectData = value;
                        }
                    }
                }
            }
        }

        [XmlIgnore]
        public bool Simplified {
            get {
                // True when at least one curve reports Simplified.
                return (curves.Where(c => c.Simplified)).Count() > 0;
            }
            set {

            }
        }

        /// <summary>
        /// new Path3D() binds to this parameterless overload, because C# prefers a candidate that
        /// needs no omitted optional arguments.
        /// </summary>
        public Path3D() {
        }

        public Path3D(bool isOpened = false)
            : base(isOpened) {
        }

        public Path3D(IEnumerable<ICurve3D> curveList, bool isOpened = false)
            : base(curveList, isOpened) {
        }

        public Path3D(ICurve3D[] curveList, bool isOpened = false)
            : base(curveList, isOpened) {
        }

        public Path3D(ICurve3D curve, bool isOpened = false)
            : base(curve, isOpened) {

        }

        public override object Clone() {
            // The copy keeps the open or closed state and receives a clone of each curve, so
            // changing it leaves this path untouched.
            Path3D path = new Path3D(isOpened);
            ICurve3D tempCurve = null;
            for (int i = 0; i < curves.Count; i++) {
                tempCurve = curves[i];
                // Null entries are skipped, so the clone can hold fewer curves than the source.
                if (tempCurve == null) continue;
                path.Curves.Add((ICurve3D)tempCurve.Clone());
            }

            return path;
        }
    }
}
