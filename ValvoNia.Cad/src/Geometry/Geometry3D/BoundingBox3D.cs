/*
 * Describes an axis-aligned 3D box by its two opposite corners, taken from the base rectangle's P0
 * and P2. The box can derive a reference plane from its diagonal, give each of its six faces as a
 * closed four-segment path, and project itself onto a plane as a 2D box. A static helper merges a
 * list of boxes into one. Equality comes in two forms: an exact corner comparison through the ==
 * operator, and a tolerance-based comparison through Equals with a precision argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot("BoundingBox3D")]
    public class BoundingBox3D : Rectangle3D, ICloneable, IEquatable<BoundingBox3D>
    {
        #region Propriétés

        [XmlIgnore]
        public double Xmin
        {
            // The six scalar accessors read straight from the Min and Max corners, so they always
            // agree with them.
            get { return this.Min.X; }
        }
        [XmlIgnore]
        public double Ymin
        {
            get { return this.Min.Y; }
        }
        [XmlIgnore]
        public double Zmin
        {
            get { return this.Min.Z; }
        }
        [XmlIgnore]
        public double Xmax
        {
            get { return this.Max.X; }
        }
        [XmlIgnore]
        public double Ymax
        {
            get { return this.Max.Y; }
        }
        [XmlIgnore]
        public double Zmax
        {
            get { return this.Max.Z; }
        }

        [XmlIgnore]
        public Point3D Min
        {
            // Min is the base rectangle's p0 corner and Max is its p2 corner; every size, face and
            // center calculation reads only these two points.
            get { return this.p0; }
        }
        [XmlIgnore]
        public Point3D Max
        {
            get { return this.p2; }
        }

        [XmlIgnore]
        public double Width
        {
            // This is Max minus Min along X. It is zero when both corners share an X and negative
            // if Max lies below Min on that axis, since nothing here orders the corners.
            get { return this.Max.X - this.Min.X; }
        }
        [XmlIgnore]
        public double Height
        {
            get { return this.Max.Y - this.Min.Y; }
        }
        [XmlIgnore]
        public double Depth
        {
            get { return this.Max.Z - this.Min.Z; }
        }

        #endregion Propriétés

        #region Constructeurs

        public BoundingBox3D()
        {
        }

        public BoundingBox3D(Point3D min, Point3D max) : base(min, max)
        {
        }

        public BoundingBox3D(double xmin, double ymin, double zmin, double xmax, double ymax, double zmax)
            : base(new Point3D(xmin, ymin, zmin), new Point3D(xmax, ymax, zmax))
        {
        }
        /// <summary>
        /// Rebuilds the box from the rectangle's origin corner and its three extents instead of its
        /// two corners.
        /// </summary>
        public BoundingBox3D(Rectangle3D rectangle)
            : base(rectangle.P0, rectangle.Width, rectangle.Height, rectangle.Depth)
        {
        }

        // Copie
        public override object Clone()
        {
            // Each corner and the plane are copied through their own Clone calls rather than
            // shared with this box.
            return new BoundingBox3D()
            {   
                P0 = (Point3D)this.Min.Clone(),
                P2 = (Point3D)this.Max.Clone(),
                Plane = (PlanarSurface)this.Plane.Clone(),
            };
        }

        #endregion Constructeurs

        #region Methodes Publiques

        public PlanarSurface GetPlane()
        {
            // A plane is derived only when both corners are set and differ; otherwise the result
            // is null.
            if (this.Min != null && this.Max != null && this.Min != this.Max)
            {
                Vector3D vector3D = null;
                Vector3D vector3D2 = null;

                vector3D = new Vector3D(this.Max - this.Min);
                // The diagonal is first crossed with Z; a diagonal along Z would give a zero cross
                // product, so X is used in that case.
                vector3D2 = Vector3D.AxisZ;

                if (Vector3D.AreColinear(vector3D, vector3D2, 0.001))
                {
                    vector3D2 = Vector3D.AxisX;
                }
                // (d × a) × d is perpendicular to the diagonal d and lies in the plane of d and
                // the helper axis a. For a flat box with diagonal (1,1,0): d × Z = (1,-1,0), and
                // (1,-1,0) × (1,1,0) = (0,0,2), which normalizes to Z. For a diagonal (0,0,5), X
                // is used instead and the normal comes out as X.
                Vector3D normal = Vector3D.Cross(Vector3D.Cross(vector3D, vector3D2), vector3D);
                normal.Normalize();
                // The plane always passes through the global origin, not through the box, so only
                // its orientation depends on the box.
                return new PlanarSurface(Point3D.Origin, normal);
            }
            return null;
        }

        public Path3D GetRectangle(BoundingBoxFace face)
        {
            Path3D rect = null;
            // Each face is a closed loop of four segments in which every segment starts where the
            // previous one ended and the last one returns to the first corner. The face's fixed
            // coordinate stays at its Min or Max value throughout.
            switch (face)
            {
                case BoundingBoxFace.MinX:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Min.Z, this.Min.X, this.Max.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Min.Z, this.Min.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Max.Z, this.Min.X, this.Min.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Max.Z, this.Min.X, this.Min.Y, this.Min.Z));
                    break;
                case BoundingBoxFace.MinY:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Min.Z, this.Max.X, this.Min.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Min.Z, this.Max.X, this.Min.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Max.Z, this.Min.X, this.Min.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Max.Z, this.Min.X, this.Min.Y, this.Min.Z));
                    break;
                case BoundingBoxFace.MinZ:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Min.Z, this.Min.X, this.Max.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Min.Z, this.Max.X, this.Max.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Min.Z, this.Max.X, this.Min.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Min.Z, this.Min.X, this.Min.Y, this.Min.Z));
                    break;
                case BoundingBoxFace.MaxX:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Min.Z, this.Max.X, this.Max.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Min.Z, this.Max.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Max.Z, this.Max.X, this.Min.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Max.Z, this.Max.X, this.Min.Y, this.Min.Z));
                    break;
                case BoundingBoxFace.MaxY:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Min.Z, this.Max.X, this.Max.Y, this.Min.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Min.Z, this.Max.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Max.Z, this.Min.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Max.Z, this.Min.X, this.Max.Y, this.Min.Z));
                    break;
                case BoundingBoxFace.MaxZ:
                    rect = new Path3D();
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Min.Y, this.Max.Z, this.Min.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Min.X, this.Max.Y, this.Max.Z, this.Max.X, this.Max.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Max.Y, this.Max.Z, this.Max.X, this.Min.Y, this.Max.Z));
                    rect.Curves.Add(new Segment3D(this.Max.X, this.Min.Y, this.Max.Z, this.Min.X, this.Min.Y, this.Max.Z));
                    break;
                default:
                    // A face value outside the six handled cases gives null rather than an empty
                    // path.
                    return null;
            }

            return rect;
        }

        public BoundingBox2D GetPlaneBoundingBox2D(PlanarSurface plane = null)
        {
            if (this.Min != null && this.Max != null && this.Min != this.Max)
            {
                // With no plane given, the plane from GetPlane is used; under the same corner test
                // as GetPlane, this is not null.
                if (plane == null)
                {
                    plane = GetPlane();
                }
                Transformation3D transformation3D = plane.CS.FromGlobalToLocal();
                // The corners are cloned so that TransformBy moves the copies and leaves this box
                // unchanged.
                Point3D min = (Point3D)this.Min.Clone();
                Point3D max = (Point3D)this.Max.Clone();
                min.TransformBy(transformation3D.Matrix);
                max.TransformBy(transformation3D.Matrix);
                // Only the two transformed corners feed the 2D box, through the explicit
                // Point3D-to-Point2D conversion.
                return new BoundingBox2D((Point2D)min, (Point2D)max);
            }
            return null;
        }

        public Point3D GetCenter()
        {
            // The center is half the extent added to the minimum on each axis; with X from 2 to 6
            // this gives 4 / 2 + 2 = 4.
            double x = (this.Max.X - this.Min.X) / 2.0 + this.Min.X;
            double y = (this.Max.Y - this.Min.Y) / 2.0 + this.Min.Y;
            double z = (this.Max.Z - this.Min.Z) / 2.0 + this.Min.Z;
            return new Point3D(x, y, z);
        }

        #endregion Methodes Publiques
        #region Methodes statiques Publiques

        public static BoundingBox3D GetBoundingBox3D(List<BoundingBox3D> boundingBox3DCollection)
        {
            if (boundingBox3DCollection == null)
            {
                // A null list throws, while an empty list returns null, so callers must handle
                // both.
                throw new ArgumentNullException("List of BoundingBox3D is null");
            }
            if (boundingBox3DCollection.Count == 0)
            {
                return null;
            }

            // The minimums start at MaxValue and the maximums at MinValue, so the first box sets
            // all six bounds.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double minZ = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double maxZ = double.MinValue;

            // Each bound is widened independently. For example, boxes spanning X 0..1 and -2..0.5
            // merge to X -2..1.
            foreach (BoundingBox3D boundingBox3D in boundingBox3DCollection)
            {
                if (boundingBox3D.Xmin < minX)
                {
                    minX = boundingBox3D.Xmin;
                }

                if (boundingBox3D.Ymin < minY)
                {
                    minY = boundingBox3D.Ymin;
                }

                if (boundingBox3D.Zmin < minZ)
                {
                    minZ = boundingBox3D.Zmin;
                }

                if (boundingBox3D.Xmax > maxX)
                {
                    maxX = boundingBox3D.Xmax;
                }

                if (boundingBox3D.Ymax > maxY)
                {
                    maxY = boundingBox3D.Ymax;
                }

                if (boundingBox3D.Zmax > maxZ)
                {
                    maxZ = boundingBox3D.Zmax;
                }
            }

            return new BoundingBox3D(minX, minY, minZ, maxX, maxY, maxZ);
        }


        #endregion

        #region Implements class System.IEquatable<BoundingBox3D>
        /// <summary>
        /// Both corners must match within the given precision through Point3D.Equals. The
        /// one-argument overload ignores this tolerance and goes through ==.
        /// </summary>
        public bool Equals(BoundingBox3D other, double precision = 1e-6)
        {
            if ((object)this == null && (object)other == null)
                return true;

            if ((object)this == null)
                return false;

            if ((object)other == null)
                return false;

            if (this.Min.Equals(other.Min,precision) && this.Max.Equals(other.Max, precision))
                return true;

            return false;
        }

        public bool Equals(BoundingBox3D other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Anything that is not a BoundingBox3D is unequal; otherwise the result is the same as
            // ==.
            return (other is BoundingBox3D) && (this == (BoundingBox3D)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(BoundingBox3D left, BoundingBox3D right)
        {
            // null
            if ((object)left == null && (object)right == null) // les 2 sont null
                return true;

            if ((object)left == null) //1 seul est null
                return false;

            if ((object)right == null)
                return false;

            // The corners are compared with Point3D's own == operator, so this is only as exact as
            // that operator.
            if (left.Min == right.Min && left.Max == right.Max)
                return true;

            return false;
        }
        
        public static bool operator !=(BoundingBox3D left, BoundingBox3D right)
        {
            return !(left == right);
        }
        #endregion Implements class System.IEquatable<BoundingBox3D>
    }
}
