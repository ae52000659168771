/*
 * Treats an ordered list of 2D curves as one curve, and computes its endpoints, length, bounding
 * box and other figures from the member curves on every read. Nothing is cached, so each value
 * reflects the list at the moment it is read. The list itself and the opened flag come from the
 * generic base path. Every computed property is marked to be left out of XML output. Clone copies
 * each curve in turn, so the new path shares no curve objects with the old one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable]
    [XmlRoot("Path2D")]
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        # region IProperty

        [XmlIgnore]
        public Point2D StartPoint
        {
            get
            {
                if (curves != null && curves.Count > 0)
                    return curves[0].StartPoint; // First curve's start point

                return Point2D.MinValue; // Default value if no curves
            }
        }

        [XmlIgnore]
        public Point2D EndPoint
        {
            get
            {
                if (curves != null && curves.Count > 0)
                    return curves[curves.Count - 1].EndPoint; // Last curve's end point

                return Point2D.MaxValue; // Default value if no curves
            }
        }

        [XmlIgnore]
        public double Length
        {
            get
            {
                // The total is the plain sum of the member lengths. Gaps between curves are not
                // counted, so pieces of length 3 and 4 give 7.
                double l = 0;
                for (int i = 0; i < curves.Count; i++)
                    l += ((ICurve2D)curves[i].Clone()).Length;
                return l;
            }
        }

        [XmlIgnore]
        public double LengthSquared
        {
            get
            {
                double l = 0;
                // This is the square of the total length; two segments of length 3 and 4 give 49,
                // the same as Length squared.
                for (int i = 0; i < curves.Count; i++)
                    l += ((ICurve2D)curves[i].Clone()).Length;
                return l * l;
            }
        }

        [XmlIgnore]
        public Point2D MidPoint
        {
            get
            {
                double y = 0;
                double x = 0;

                // This is the mean of the curves' start points, not a point halfway along the
                // path. Starts at (0,0), (4,0) and (4,2) give (8/3, 2/3).
                for (int i = 0; i < curves.Count; i++)
                {
                    Point2D p = ((ICurve2D)curves[i].Clone()).StartPoint;
                    x += p.X;
                    y += p.Y;
                }

                // An empty path skips the division and yields (0,0).
                if (curves.Count > 0)
                {
                    x /= curves.Count;
                    y /= curves.Count;
                }

                return new Point2D(x, y);
            }
        }



        [XmlIgnore]
        public double CircleRadius
        {
            get
            {

                if (curves.Count > 0)
                {
                    // A single curve reports its own radius.
                    if (!IsMultiCurve)
                    {
                        return curves[0].CircleRadius;
                    }
                    else
                    {
                        // Several curves use the largest distance from MidPoint to any start
                        // point. Starts at (0,0) and (4,0) give a MidPoint of (2,0) and a radius
                        // of 2.
                        double maxR = 0;
                        double r = 0;

                        for (int i = 0; i < curves.Count; i++)
                        {
                            r = new Segment2D(MidPoint, curves[i].StartPoint).Length;
                            if (r > maxR)
                                maxR = r;
                        }

                        return maxR;
                    }
                }

                return 0;

            }
        }

        [XmlIgnore]
        public bool IsMultiCurve => (curves.Count > 1 ? true : false);

        [XmlIgnore]
        public CurveType CurveType => CurveType.Path;

        [XmlIgnore]
        public BoundingBox2D BoundingBox
        {
            get
            {

                if (curves.Count > 0)
                {
                    if (IsMultiCurve)
                    {
                        // The flags let the first box that is not null seed each bound, so the
                        // default point's coordinates never win a comparison. Boxes (0,0)-(2,1)
                        // and (1,-1)-(3,0) merge into (0,-1)-(3,1).
                        bool isSetXMin = false, isSetYMin = false, isSetXMax = false, isSetYMax = false;

                        Point2D minPoint = new Point2D(), maxPoint = new Point2D();
                        BoundingBox2D bB = null;

                        for (int i = 0; i < curves.Count; i++)
                        {
                            bB = curves[i].BoundingBox;

                            if (bB == null)
                                continue;

                            if (!isSetXMin || bB.Min.X < minPoint.X)
                            {
                                minPoint.X = bB.Min.X;
                                isSetXMin = true;
                            }
                            if (!isSetYMin || bB.Min.Y < minPoint.Y)
                            {
                                minPoint.Y = bB.Min.Y;
                                isSetYMin = true;
                            }
                            if (!isSetXMax || bB.Max.X > maxPoint.X)
                            {
                                maxPoint.X = bB.Max.X;
                                isSetXMax = true;
                            }
                            if (!isSetYMax || bB.Max.Y > maxPoint.Y)
                            {
                                maxPoint.Y = bB.Max.Y;
                                isSetYMax = true;
                            }
                        }

                        return new BoundingBox2D(minPoint, maxPoint);
                    }

                    // With one curve, its own box is returned unchanged, even if it is null.
                    return curves[0].BoundingBox;
                }

                return new BoundingBox2D(new Rectangle2D());
            }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get
            {

                // The result holds one entry per curve, in curve order, so it can be passed back
                // to the setter.
                if (curves?.Count > 0)
                {
                    List<object> objects = new List<object>();
                    foreach (ICurve2D curve in curves)
                    {
                        objects.Add(curve.ObjectData);
                    }

                    return objects;
                }

                return null;
            }
            set
            {
                // An empty path ignores any assignment.
                if (curves?.Count > 0)
                {

                    if (value is IList)
                    {

                        // List items go to curves by index, up to the shorter of the two counts.
                        // Extra items are dropped and later curves keep their old data. An empty
                        // list changes nothing, and no list value is ever copied to every curve.
                        if ((value as IList) is { } objList && objList.Count > 0)
                        {
                            for (int i = 0; i < curves.Count; i++)
                            {
                                if (i <= objList.Count - 1)
                                {
                                    object obj = objList[i];
                                    curves[i].ObjectData = obj;
                                }
                            }
                        }

                        return;
                    }

                    // A value that is not a list, such as a string, is set on every curve.
                    foreach (ICurve2D curve in curves)
                    {
                        curve.ObjectData = value;
                    }
                }
            }
        }

        #endregion

        public Path2D() : base()
        {
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor instead, because C#
        /// prefers the overload that needs no default arguments.
        /// </summary>
        public Path2D(bool isOpened = false) : base(isOpened)
        {
        }

        public Path2D(IEnumerable<ICurve2D> curveList, bool isOpened = false) : base(curveList, isOpened)
        {
        }

        public Path2D(ICurve2D[] curveList, bool isOpened = false) : base(curveList, isOpened)
        {
        }

        public Path2D(ICurve2D curve, bool isOpened = false) : base(curve, isOpened)
        {
        }

        public override object Clone()
        {
            Path2D p = new Path2D();
            // Null entries are skipped, so the clone can hold fewer curves than the source. Each
            // curve that is kept is cloned on its own.
            for (int i = 0; i < curves.Count; i++)
                if (curves[i] != null) p.Curves.Add((ICurve2D)((ICurve2D)curves[i]).Clone());
            p.IsOpened = isOpened;
            return p;
        }
    }
}
