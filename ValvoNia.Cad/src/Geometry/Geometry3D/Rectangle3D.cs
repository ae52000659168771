/*
 * Models a rectangle stored as two opposite corners, p0 and p2. Every other corner, the side
 * lengths, the perimeter, the midpoint and the bounding box are computed from those two corners
 * when read, so changing the corners changes all of them. PointAt and TangentAt walk the perimeter
 * p0, P1, p2, P3 by arc length, and ToPath builds the same four segments. The transform methods
 * move only the two stored corners and leave the plane field unchanged. Only P0, P2 and Plane are
 * written to XML; the other properties are marked XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot("Rectangle3D")]
    public class Rectangle3D : ICurve3D, ICloneable
    {
        #region Private Fields 

        /// <summary>
        /// Stored corner opposite p2, and the first point of every perimeter walk.
        /// </summary>
        protected Point3D p0;
        /// <summary>
        /// The derived corners P1, P3, P4 and P5 each mix coordinates of p0 and p2, so these two
        /// fields hold the whole shape.
        /// </summary>
        protected Point3D p2;
        /// <summary>
        /// Constructors set this plane, but translation, rotation, scaling and ProjectTo leave it
        /// unchanged while the corners move.
        /// </summary>
        protected PlanarSurface plane;
        /// <summary>
        /// Payload passed on to the Rectangle2D built by ToPath2D and by both ToCurve2D overloads.
        /// </summary>
        protected object objectData;
        #endregion

        #region Public Properties 
        /// <summary>
        /// P0, P2 and Plane are serialized in that order, and the other values are recomputed from
        /// them after loading.
        /// </summary>
        [XmlElement("P0", Order = 0)]

        public Point3D P0
        {
            get { return p0; }
            set { p0 = value; }
        }

        /// <summary>
        /// Bottom right Point
        /// </summary>
        [XmlIgnore]
        public Point3D P1
        {
            // Takes X from p2 and Y, Z from p0, so the side from p0 to P1 runs along X only. With
            // p0 (0,0,0) and p2 (4,3,2) this gives (4,0,0).
            get { return new Point3D(p2.X, p0.Y, p0.Z); }
        }

        [XmlElement("P2", Order = 1)]

        public Point3D P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        /// <summary>
        /// Top left Point
        /// </summary>
        [XmlIgnore]
        public Point3D P3
        {
            // Takes X from p0 and Y, Z from p2, so the side from P3 to p2 also runs along X only.
            // The same example gives (0,3,2).
            get { return new Point3D(p0.X, p2.Y, p2.Z); }
        }

        /// <summary>
        /// Bottom left point
        /// </summary>
        [XmlIgnore]
        public Point3D P4
        {
            // Equals p0 when both corners share a Z value, as they do with the width and height
            // constructors.
            get { return new Point3D(p0.X, p0.Y, p2.Z); }
        }

        /// <summary>
        /// Top right point
        /// </summary>
        [XmlIgnore]
        public Point3D P5
        {
            get { return new Point3D(p2.X, p0.Y, p2.Z); }
        }

        /// <summary>
        /// Each extent is the distance between two corners that differ in one coordinate. Width is
        /// |p2.X - p0.X|, Height is |p2.Y - p0.Y| and Depth is |p2.Z - p0.Z|, which gives 4, 3 and
        /// 2 for the example corners.
        /// </summary>
        [XmlIgnore]
        public double Width => new Segment3D(p0, P1).Length;
        [XmlIgnore]
        public double Height => new Segment3D(P5, p2).Length;
        [XmlIgnore]
        public double Depth => new Segment3D(P1, P5).Length;


        [XmlElement("Plane", Order = 2)]

        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get { return objectData; }
            set { objectData = value; }
        }

        [XmlIgnore]
        public Point3D StartPoint => p0;

        [XmlIgnore]
        public Point3D EndPoint => p0;

        /// <summary>
        /// Perimeter has two X sides of |dx| and two sides of sqrt(dy² + dz²). Corners (0,0,0) and
        /// (4,3,0) give 4 + 3 + 4 + 3 = 14.
        /// </summary>
        [XmlIgnore]
        public double Length => 0.0 + new Segment3D(p0, P1).Length + new Segment3D(P1, p2).Length + new Segment3D(p2, P3).Length + new Segment3D(P3, p0).Length;

        /// <summary>
        /// Sum of the squared side lengths, not the square of Length. The same corners give 16 + 9
        /// + 16 + 9 = 50.
        /// </summary>
        [XmlIgnore]
        public double LengthSquared => 0.0 + new Segment3D(p0, P1).LengthSquared + new Segment3D(P1, p2).LengthSquared + new Segment3D(p2, P3).LengthSquared + new Segment3D(P3, p0).LengthSquared;

        [XmlIgnore]
        public Point3D MidPoint
        {
            get
            {
                // Finds the midpoints of the two X sides and then the point halfway between them,
                // which is the average of p0 and p2. Corners (0,0,0) and (4,3,0) give (2,0,0),
                // (2,3,0) and then (2,1.5,0).
                Segment3D side1 = new Segment3D(p0, P1);
                Segment3D side2 = new Segment3D(p2, P3);
                return new Segment3D(side1.MidPoint, side2.MidPoint).MidPoint;
            }
        }

        [XmlIgnore]
        public double CircleRadius
        {
            get
            {
                // Half the diagonal, measured from the centre to p0, which is 2.5 for the 4 by 3
                // example.
                Segment3D radiusSegment = new Segment3D(this.MidPoint, p0);
                return radiusSegment.Length;
            }
        }

        [XmlIgnore]
        public bool IsMultiCurve => true;

        [XmlIgnore]
        public CurveType CurveType => CurveType.Rectangle;

        /// <summary>
        /// The two stored corners already span every coordinate used by the derived corners.
        /// </summary>
        [XmlIgnore]
        public BoundingBox3D BoundingBox => new BoundingBox3D(p0, p2);

        /// <summary>
        /// Always reads false, and the setter discards the value.
        /// </summary>
        [XmlIgnore]
        public bool Simplified { get => false; set { } }
        #endregion

        #region Private Constructors & Destructors 

        /// <summary>
        /// Gives the corners and the plane fresh objects, so every other constructor starts from
        /// non-null fields through this().
        /// </summary>
        public Rectangle3D()
        {
            p0 = new Point3D();
            plane = new PlanarSurface();
            p2 = new Point3D();
        }

        #endregion

        #region Public Constructors & Destructors 

        /// <summary>
        /// Offsets p2 by width along X and height along Y, with no Z offset. The plane stays the
        /// one created by this().
        /// </summary>
        public Rectangle3D(double width, double height) : this()
        {
            p0 = new Point3D();
            p2 = new Point3D(width, height, 0);
        }

        public Rectangle3D(Point3D offset, double width, double height) : this()
        {
            p0 = offset;
            // For example, offset (1,1,0), width 4 and height 3 give p2 (5,4,0).
            p2 = p0 + new Point3D(width, height, 0.0);
        }

        public Rectangle3D(Point3D offset, double width, double height, double depth) : this()
        {
            p0 = offset;
            // The depth offset in Z separates P4 and P5 from p0 and P1.
            p2 = p0 + new Point3D(width, height, depth);
        }
        public Rectangle3D(double x, double y, double z, double width, double height) : this()
        {
            p0 = new Point3D(x, y, z);
            p2 = p0 + new Point3D(width, height, 0.0);
        }

        public Rectangle3D(Point3D p0, Point3D p2) : this()
        {
            this.p0 = p0;
            this.p2 = p2;
            Segment3D segment = new Segment3D(this.p0, this.p2);
            // Replaces the default plane with whatever Segment3D.IsPlanar returns through its out
            // argument for the diagonal.
            segment.IsPlanar(out plane);
        }

        public Rectangle3D(Point3D left, Point3D right, Point3D bottom, Point3D top) : this()
        {
            // Each corner takes X from the left or right point and Y, Z from the bottom or top
            // point. The plane normal is the cross product of left-to-top and left-to-bottom, and
            // the plane is anchored at the new p0.
            p0 = new Point3D(left.X, bottom.Y, bottom.Z);
            p2 = new Point3D(right.X, top.Y, top.Z);
            Vector3D a = new Vector3D(top - left);
            Vector3D b = new Vector3D(bottom - left);
            plane = new PlanarSurface(p0, Vector3D.Cross(a, b));
        }

        public Rectangle3D(PlanarSurface plane, Geometry2D.Point2D offset, double width, double height) : this()
        {
            // Rebuilds the given plane at Point3D.Origin with only its X and Y axes, so that
            // plane's own origin does not shift the corners. Both corners then move by offset
            // along those axes, and p2 also moves by width along AxisX and height along AxisY.
            this.plane = new PlanarSurface(Point3D.Origin, plane.CS.AxisX, plane.CS.AxisY);
            p0 += (Point3D)(this.plane.CS.AxisX * offset.X);
            p0 += (Point3D)(this.plane.CS.AxisY * offset.Y);
            p2 += (Point3D)(this.plane.CS.AxisX * offset.X);
            p2 += (Point3D)(this.plane.CS.AxisY * offset.Y);

            p2 += (Point3D)(this.plane.CS.AxisX * width);
            p2 += (Point3D)(this.plane.CS.AxisY * height);
        }

        #endregion

        #region Public Methods 

        public virtual object Clone()
        {

            // Copies the fields without calling Clone on each one, so the copy shares objectData.
            // Whether it shares the corners and the plane depends on whether Point3D and
            // PlanarSurface are classes.
            return this.MemberwiseClone();
        }

        public Path3D ToPath()
        {
            Path3D path = new Path3D
            {
                Curves =
                {
                    new Segment3D(p0,P1),
                    new Segment3D(P1, p2),
                    new Segment3D(p2, P3),
                    new Segment3D(P3, p0)
                }
            };
            // Adds the segments in the same order that Length and PointAt use, then applies
            // SortAndOrient before returning the path.
            path.SortAndOrient();
            return path;
        }

        public void Reverse()
        {
        }

        public bool IsPlanar(out PlanarSurface plane)
        {
            // Tests the corners against a clone of the stored plane, so the caller can change the
            // out plane without affecting this rectangle. On failure the out value is null.
            plane = (PlanarSurface)this.plane.Clone();
            if (plane.IsInPlane(p0) && plane.IsInPlane(p2))
            {
                return true;
            }
            plane = null;
            return false;
        }

        public bool IsInPlane(PlanarSurface plane)
        {
            // Returns true only if IsPlanar succeeds, because AreCoincident runs only after that.
            if (this.IsPlanar(out PlanarSurface p) && PlanarSurface.AreCoincident(p, plane))
            {
                return true;
            }
            return false;
        }

        public Point3D PointAt(double t)
        {
            // t is a fraction of the whole perimeter, not of one side.
            if (t < 0 || t > 1)
                throw new ArgumentException("Must be between [0,1]");

            Segment3D segment0 = new Segment3D(p0, P1);
            Segment3D segment1 = new Segment3D(P1, p2);
            Segment3D segment2 = new Segment3D(p2, P3);
            Segment3D segment3 = new Segment3D(P3, p0);

            // The side is chosen by cumulative length, and the distance left over divided by that
            // side's length becomes the segment parameter. With Length 14, t = 0.5 gives 7. Since
            // 7 is not below 4 + 3, the side from p2 to P3 is used with parameter (7 - 4 - 3) / 4
            // = 0.
            double lenAt = this.Length * t;

            if (lenAt >= 0 && lenAt < segment0.Length)
            { return segment0.PointAt(lenAt / segment0.Length); }
            else if (lenAt >= segment0.Length && lenAt < (segment0.Length + segment1.Length))
            {
                return segment1.PointAt((lenAt - segment0.Length) / segment1.Length);
            }
            else if (lenAt >= (segment0.Length + segment1.Length) && lenAt < (segment0.Length + segment1.Length + segment2.Length))
            {
                return segment2.PointAt((lenAt - segment0.Length - segment1.Length) / segment2.Length);
            }
            else if (lenAt >= (segment0.Length + segment1.Length + segment2.Length) && lenAt <= this.Length)
            {
                // The last range includes its upper end, so t = 1 maps to (14 - 11) / 3 = 1 on the
                // side from P3 to p0.
                return segment3.PointAt((lenAt - segment0.Length - segment1.Length - segment2.Length) / segment3.Length);
            }

            // Returned only when no range matches.
            return new Point3D();
        }

        public Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("Must be between [0,1]");

            Segment3D segment0 = new Segment3D(p0, P1);
            Segment3D segment1 = new Segment3D(P1, p2);
            Segment3D segment2 = new Segment3D(p2, P3);
            Segment3D segment3 = new Segment3D(P3, p0);

            // Picks the side exactly as PointAt does and returns its normalized Direction. At a
            // corner the later side wins, so t = 0.5 uses the side from p2 to P3.
            double lenAt = this.Length * t;
            Vector3D v = new Vector3D();

            if (lenAt >= 0 && lenAt < segment0.Length)
            {
                v = segment0.Direction;
                v.Normalize();
            }
            else if (lenAt >= segment0.Length && lenAt < (segment0.Length + segment1.Length))
            {
                v = segment1.Direction;
                v.Normalize();
            }
            else if (lenAt >= (segment0.Length + segment1.Length) && lenAt < (segment0.Length + segment1.Length + segment2.Length))
            {
                v = segment2.Direction;
                v.Normalize();
            }
            else if (lenAt >= (segment0.Length + segment1.Length + segment2.Length) && lenAt <= this.Length)
            {
                v = segment3.Direction;
                v.Normalize();
            }
            // Remains the default vector if no range matched.
            return v;
        }

        public Geometry2D.Path2D ToPath2D()
        {
            // Builds the 2D rectangle from the two stored corners only and keeps the same
            // ObjectData.
            Geometry2D.Rectangle2D rect = new Geometry2D.Rectangle2D(this.p0.ToPoint2D(), this.p2.ToPoint2D())
            {
                ObjectData = this.objectData
            };
            return new Geometry2D.Path2D(rect, false);
        }

        public Geometry2D.ICurve2D ToCurve2D()
        {
            return new Geometry2D.Rectangle2D(this.p0.ToPoint2D(), this.p2.ToPoint2D())
            {
                ObjectData = this.objectData
            };
        }

        public Geometry2D.ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            // Maps the corners with ToPoint2D on the given plane instead of the parameterless
            // overload.
            return new Geometry2D.Rectangle2D(this.p0.ToPoint2D(plane3D), this.p2.ToPoint2D(plane3D))
            {
                ObjectData = this.objectData
            };
        }

        public void Round(int d)
        {
            // Rounds only the stored corners; every derived value follows from them.
            p0.Round(d, false);
            p2.Round(d, false);
        }

        public void Round(double precision)
        {
            // Converts a step size into a digit count. Below 1 it counts the multiplications by 10
            // needed to reach 1, so 0.01 gives 2. From 1 upward the floored value itself is the
            // digit count, so 2.7 gives 2.
            if (precision < 1)
            {
                int d = 0;
                while (precision < 1)
                {
                    precision *= 10;
                    d++;
                }
                Round(d);
            }
            else
            {
                Round((int)Math.Floor(precision));
            }
        }

        public bool IsClosed(double precision = 1E-6)
        {
            // Always true, because StartPoint and EndPoint are both p0.
            return true;
        }

        public bool IsDegenerated(double precision = 1E-6)
        {
            // Both the X and Y extents must be below precision, and depth is not checked. A 0 by 5
            // rectangle is therefore not degenerated.
            return this.Width < precision && this.Height < precision;
        }

        public void ProjectTo(PlanarSurface plane)
        {
            // Projects only the stored corners and leaves the plane field as it was.
            p0 = p0.ProjectTo(plane);
            p2 = p2.ProjectTo(plane);
        }

        public List<Point3D> GetPointList()
        {
            // Returns the corners in perimeter order, without P4 and P5 and without repeating P0
            // at the end.
            return new List<Point3D>() { this.P0, this.P1, this.P2, this.P3 };
        }

        public void Translate(Vector3D translation)
        {
            p0 += (Point3D)translation;
            p2 += (Point3D)translation;
        }

        public void Translate(Translation3D translation)
        {
            // Changes each corner in place with its own TransformBy. The same applies to rotation,
            // scaling and general transforms, and none of them touches the plane.
            p0.TransformBy(translation.Matrix);
            p2.TransformBy(translation.Matrix);
        }

        public void Rotate(double angle, Vector3D axis)
        {
            // build the matrix
            Vector3D rotationVector = ((Vector3D)axis.Clone());
            // The axis was cloned first, so normalizing it leaves the caller's vector unchanged.
            rotationVector.Normalize();
            Rotation3D myRotation = default(Rotation3D);
            double[,] mat = new double[3, 3];
            // Rotation matrix entries for the unit axis (x, y, z) and an angle in radians, reading
            // the first index as the row. For axis Z and angle π/2 this gives mat[1,0] = 1 and
            // mat[0,1] = -1, which turns X toward Y.
            mat[0, 0] = rotationVector.X * rotationVector.X + (1 - rotationVector.X * rotationVector.X) * System.Math.Cos(angle);
            mat[1, 0] = rotationVector.X * rotationVector.Y * (1 - System.Math.Cos(angle)) + rotationVector.Z * System.Math.Sin(angle);
            mat[2, 0] = rotationVector.X * rotationVector.Z * (1 - System.Math.Cos(angle)) - rotationVector.Y * System.Math.Sin(angle);

            mat[0, 1] = rotationVector.X * rotationVector.Y * (1 - System.Math.Cos(angle)) - rotationVector.Z * System.Math.Sin(angle);
            mat[1, 1] = rotationVector.Y * rotationVector.Y + (1 - rotationVector.Y * rotationVector.Y) * System.Math.Cos(angle);
            mat[2, 1] = rotationVector.Y * rotationVector.Z * (1 - System.Math.Cos(angle)) + rotationVector.X * System.Math.Sin(angle);

            mat[0, 2] = rotationVector.X * rotationVector.Z * (1 - System.Math.Cos(angle)) + rotationVector.Y * System.Math.Sin(angle);
            mat[1, 2] = rotationVector.Y * rotationVector.Z * (1 - System.Math.Cos(angle)) - rotationVector.X * System.Math.Sin(angle);
            mat[2, 2] = rotationVector.Z * rotationVector.Z + (1 - rotationVector.Z * rotationVector.Z) * System.Math.Cos(angle);

            myRotation = new Rotation3D(mat);
            Rotate(myRotation);
        }

        public void Rotate(Rotation3D rotation)
        {
            p0.TransformBy(rotation.Matrix);
            p2.TransformBy(rotation.Matrix);
        }
        public void Scale(Point3D fixedPoint, double factor)
        {
            // Wraps the factor and the fixed point in a Scale3D and delegates to the matrix
            // overload.
            Scale3D scalation = new Scale3D(factor, fixedPoint);
            Scale(scalation);
        }

        public void Scale(Scale3D scale)
        {
            p0.TransformBy(scale.Matrix);
            p2.TransformBy(scale.Matrix);
        }

        public void TransformBy(Transformation3D transformation)
        {
            p0.TransformBy(transformation.Matrix);
            p2.TransformBy(transformation.Matrix);
        }
        #endregion
    }
}
