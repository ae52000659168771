/*
 * Models an ellipse in space as a center, two semi-axis radii and a planar surface whose
 * coordinate-system X and Y axes carry radiusX and radiusY. Points come from mapping the local
 * vector (radiusX·cos θ, radiusY·sin θ, 0) through a matrix whose columns are the plane's axes and
 * adding the center. StartPoint, EndPoint and PointAt repeat that mapping, and TangentAt starts
 * from PointAt. The point getters read plane.CS directly, while BoundingBox first calls UpdateCS
 * when CS is null and hands the box work to an Eyeshot ellipse. Transform methods change the
 * center, radii and plane in place, and equality compares them within a fixed tolerance.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class Ellipse3D : ICurve3D, ICloneable
    {
        #region Attributes
        /// <summary>
        /// Its coordinate system gives the ellipse's orientation: AxisX is the direction of radiusX
        /// and AxisY the direction of radiusY.
        /// </summary>
        protected PlanarSurface plane;
        protected Point3D center;
        protected double radiusX;
        protected double radiusY;
        /// <summary>
        /// Carried along by Clone and ignored by XmlSerializer.
        /// </summary>
        protected Object objectData;
        protected bool simplified;
        #endregion

        #region Properties
        public Point3D Center
        {
          get { return center; }
          set { center = value; }
        }

        public double RadiusX
        {
          get { return radiusX; }
          set { radiusX = value; }
        }

        public double RadiusY
        {
          get { return radiusY; }
          set { radiusY = value; }
        }

        public PlanarSurface Plane
        {
          get { return plane; }
          set { plane = value; }
        }

        [XmlIgnore]
        public object ObjectData
        {
            get
            {
                return objectData;
            }

            set
            {
                objectData = value;
            }
        }

        [XmlIgnore]
        public bool Simplified
        {
            get
            {
                return simplified;
            }

            set
            {
                simplified = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Both radii start at zero, so PointAt, TangentAt and BoundingBox return null until the
        /// radii are set to positive values.
        /// </summary>
        public Ellipse3D()
        {
          center = new Point3D();
          plane = new PlanarSurface();
          radiusX = 0;
          radiusY = 0;
          simplified = false;
        }

        /// <summary>
        /// The plane stays the default PlanarSurface from this(), and only the center and radii are
        /// set.
        /// </summary>
        public Ellipse3D(double x, double y, double z, double radiusX, double radiusY)
            : this()
        {
          center = new Point3D(x, y, z);
          this.radiusX = radiusX;
          this.radiusY = radiusY;
        }

        public Ellipse3D(Point3D center, double radiusX, double radiusY)
            : this()
        {
          this.center = center;
          this.radiusX = radiusX;
          this.radiusY = radiusY;
        }

        public Ellipse3D(PlanarSurface circlePlane, Point3D center, double radiusX, double radiusY)
            : this()
        {
          plane = circlePlane;
          this.center = center;
          this.radiusX = radiusX;
          this.radiusY = radiusY;
        }
        #endregion

        #region Virtual methods implementation
        /// <summary>
        /// Center and plane are cloned, so moving the copy leaves this ellipse unchanged, but
        /// ObjectData is copied by reference and so is shared between the two.
        /// </summary>
        public virtual object Clone()
        {
          Ellipse3D ret = new Ellipse3D();
          ret.RadiusX = radiusX;
          ret.RadiusY = radiusY;
          ret.Center = (Point3D)center.Clone();
          ret.Plane = (PlanarSurface)plane.Clone();
          if (ObjectData != null)
            ret.ObjectData = ObjectData;
          ret.Simplified = simplified;

          return ret;
        }
        #endregion

        #region Operators
        /// <summary>
        /// Two null references are equal. Otherwise centers and both radii must each differ by less
        /// than 0.0001, and the planes must be coincident.
        /// </summary>
        public static bool operator ==(Ellipse3D left, Ellipse3D right)
        {
          if ((object)left == null && (object)right == null)
            return true;
          if ((object)left == null)
            return false;
          if ((object)right == null)
            return false;

          if (Point3D.Distance(left.Center, right.Center, 8) >= 0.0001)
            return false;
          if (System.Math.Abs(left.RadiusX - right.RadiusX) >= 0.0001)
            return false;
          if (System.Math.Abs(left.RadiusY - right.RadiusY) >= 0.0001)
            return false;
          
          if (!PlanarSurface.AreCoincident(left.Plane, right.Plane))
            return false;

          return true;
        }

        public static bool operator !=(Ellipse3D left, Ellipse3D right)
        {
          return !(left == right);
        }
        #endregion

        #region ICurve3D Members
        /// <summary>
        /// At angle 0 the local vector is (radiusX, 0, 0), so the matrix product is radiusX·AxisX.
        /// For a center at (1, 2, 3), radiusX 4 and AxisX along world X, the result is (5, 2, 3).
        /// </summary>
        [XmlIgnore]
        public Point3D StartPoint
        {
          get 
          {
            Matrix m = new Matrix(3, 3);
            m[0, 0] = plane.CS.AxisX.X;
            m[1, 0] = plane.CS.AxisX.Y;
            m[2, 0] = plane.CS.AxisX.Z;
            m[0, 1] = plane.CS.AxisY.X;
            m[1, 1] = plane.CS.AxisY.Y;
            m[2, 1] = plane.CS.AxisY.Z;
            m[0, 2] = plane.CS.AxisZ.X;
            m[1, 2] = plane.CS.AxisZ.Y;
            m[2, 2] = plane.CS.AxisZ.Z;

            Vector v = new Vector(3);

            v[0] = radiusX * System.Math.Cos(0);
            v[1] = radiusY * System.Math.Sin(0);

            Vector v1 = m * v;

            Point3D pt = new Point3D(center.X, center.Y, center.Z);
            pt.X += v1[0];
            pt.Y += v1[1];
            pt.Z += v1[2];

            return pt;
          }
        }

        /// <summary>
        /// Uses the same angle 0 as StartPoint, so the closed curve starts and ends at one point.
        /// </summary>
        [XmlIgnore]
        public Point3D EndPoint
        {
          get 
          { 
            Matrix m = new Matrix(3, 3);
            m[0, 0] = plane.CS.AxisX.X;
            m[1, 0] = plane.CS.AxisX.Y;
            m[2, 0] = plane.CS.AxisX.Z;
            m[0, 1] = plane.CS.AxisY.X;
            m[1, 1] = plane.CS.AxisY.Y;
            m[2, 1] = plane.CS.AxisY.Z;
            m[0, 2] = plane.CS.AxisZ.X;
            m[1, 2] = plane.CS.AxisZ.Y;
            m[2, 2] = plane.CS.AxisZ.Z;

            Vector v = new Vector(3);

            v[0] = radiusX * System.Math.Cos(0);
            v[1] = radiusY * System.Math.Sin(0);

            Vector v1 = m * v;

            Point3D pt = new Point3D(center.X, center.Y, center.Z);
            pt.X += v1[0];
            pt.Y += v1[1];
            pt.Z += v1[2];

            return pt;
          }
        }

        [XmlIgnore]
        public double Length
        {
          // Approximates the perimeter as π·(3(a+b) − √((3a+b)(a+3b))). With a = b = r this gives
          // π·(6r − 4r) = 2πr, the circle circumference.
          get { return System.Math.PI * (3 * (radiusX + radiusY) - System.Math.Sqrt((3 * radiusX + radiusY) * (radiusX + 3 * radiusY))); }
        }

        [XmlIgnore]
        public double LengthSquared
        {
          // Square of the approximate perimeter, not of any straight-line distance.
          get { return System.Math.Pow(Length, 2.0); }
        }

        [XmlIgnore]
        public Point3D MidPoint
        {
          // Returns the center field itself, not a copy, so changing the returned point moves this
          // ellipse.
          get { return center; }
        }

        [XmlIgnore]
        public double CircleRadius
        {
          // The larger of the two radii: radii 3 and 5 give 5.
          get { return (radiusX < radiusY) ? radiusY : radiusX; }
        }

        [XmlIgnore]
        public bool IsMultiCurve
        {
          get { return false; }
        }

        [XmlIgnore]
        public CurveType CurveType
        {
          get { return CurveType.Ellipse; }
        }

        /// <summary>
        /// Returns null when the center is null or either radius is not positive. The !(r &gt; 0)
        /// form also catches NaN. Otherwise the ellipse is converted to an Eyeshot entity,
        /// regenerated at the graphic tolerance, and its BoxMin and BoxMax are copied.
        /// </summary>
        [XmlIgnore]
        public BoundingBox3D BoundingBox
        {
          get
          {
            if(center != null)
            {
              if (!(radiusX > 0) || !(radiusY > 0))
                return null;

              if (plane.CS == null)
                plane.UpdateCS();

              Ellipse ellipse = EyeshotHelper.ToEllipse(this);
              ellipse.Regen(LocalSettings.GraphicOptions.Tolerance);

              if (ellipse != null && ellipse.BoxSize != null)
                return new BoundingBox3D(ellipse.BoxMin.X, ellipse.BoxMin.Y, ellipse.BoxMin.Z, ellipse.BoxMax.X, ellipse.BoxMax.Y, ellipse.BoxMax.Z);
            }
            return null;
          }
        }

        /// <summary>
        /// The new path holds this instance, not a clone, so later changes to the ellipse show in
        /// the path.
        /// </summary>
        public virtual Path3D ToPath()
        {
          Path3D ret = new Path3D();
          ret.Curves.Add(this);

          return ret;
        }

        public virtual void Reverse()
        {
        }

        /// <summary>
        /// Always reports planar and hands out a clone, so the caller cannot alter this ellipse's
        /// plane through the out value.
        /// </summary>
        public virtual bool IsPlanar(out PlanarSurface plane)
        {
          plane = (PlanarSurface)this.plane.Clone();
          return true;
        }

        /// <summary>
        /// True only when this ellipse's plane is coincident with the given one. The center and
        /// radii play no part.
        /// </summary>
        public virtual bool IsInPlane(PlanarSurface plane)
        {
          PlanarSurface internPlane;
          if (IsPlanar(out internPlane))
          {
            if (PlanarSurface.AreCoincident(internPlane, plane))
              return true;
            else
              return false;
          }
          else
            return false;
        }

        /// <summary>
        /// t is scaled to an angle of 2πt radians. For example, t = 0.25 gives π/2, so the point is
        /// center + radiusY·AxisY, and t = 0 and t = 1 both give the start point. A zero or
        /// negative radius returns null rather than a point.
        /// </summary>
        public virtual Point3D PointAt(double t)
        {
          if (t < 0.0 || t > 1.0)
            throw new ArgumentException("invalid parameter 't', it's a normalized parameter and it must be between [0.0, 1.0]");

          if(radiusX > 0 && radiusY > 0)
          {
            double rad = t * 2 * System.Math.PI;
            Matrix m = new Matrix(3, 3);
            m[0, 0] = plane.CS.AxisX.X; 
            m[1, 0] = plane.CS.AxisX.Y; 
            m[2, 0] = plane.CS.AxisX.Z;
            m[0, 1] = plane.CS.AxisY.X;
            m[1, 1] = plane.CS.AxisY.Y;
            m[2, 1] = plane.CS.AxisY.Z;
            m[0, 2] = plane.CS.AxisZ.X;
            m[1, 2] = plane.CS.AxisZ.Y;
            m[2, 2] = plane.CS.AxisZ.Z;

            Vector v = new Vector(3);
            v[0] = radiusX * System.Math.Cos(rad);
            v[1] = radiusY * System.Math.Sin(rad);
            Vector v1 = m * v;

            Point3D pt = new Point3D(center.X, center.Y, center.Z);
            pt.X += v1[0];
            pt.Y += v1[1];
            pt.Z += v1[2];
            return pt;
          }
          return null;
        }

        /// <summary>
        /// Returns null when either radius is not positive, when PointAt gives null, or when the
        /// two planes do not meet in a unique line.
        /// </summary>
        public virtual Vector3D TangentAt(double t)
        {
          if (t < 0.0 || t > 1.0)
            throw new ArgumentException("invalid parameter 't', it's a normalized parameter and it must be between [0.0, 1.0]");

          if(radiusX > 0 && radiusY > 0)
          {
            Point3D pt = PointAt(t);
          
            if (pt != null)
            {
              // The plane through the point with the ellipse's in-plane normal, (cos / radiusX,
              // sin / radiusY) on the plane axes, cuts the ellipse plane in the tangent line, and
              // that line's direction is returned.
              double rad = t * 2 * System.Math.PI;
              Vector3D normal = plane.CS.AxisX * (System.Math.Cos(rad) / radiusX) + plane.CS.AxisY * (System.Math.Sin(rad) / radiusY);
              PlanarSurface docPlane = new PlanarSurface(pt, normal);

              Line3D line;
              if (PlanarSurface.Intersection(plane, docPlane, out line) == PlaneIntersectionType.UniqueLine)
              {
                normal.Normalize();

                return line.Direction;
              }
            }
          }
          return null;
        }

        public virtual Path2D ToPath2D()
        {
          return null;
        }

        public virtual ICurve2D ToCurve2D()
        {
          return null;
        }

        public virtual ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
          return null;
        }

        /// <summary>
        /// Rounds the center and both radii to d decimal digits. The plane is left as it is.
        /// </summary>
        public virtual void Round(int d)
        {
          center.Round(d);
          radiusX = ValvoNia.Base.Tools.Math.Round(radiusX, d);
          radiusY = ValvoNia.Base.Tools.Math.Round(radiusY, d);
        }

        /// <summary>
        /// A precision below 1 is turned into a digit count by multiplying by 10 until it reaches
        /// 1. For 0.01 this gives 0.1 and then 1, so d = 2. A precision of 1 or more is floored and
        /// used directly as the digit count, so 3.7 rounds to 3 digits.
        /// </summary>
        public virtual void Round(double precision)
        {
          if (precision < 1)
          {
            int d = 0;
            do
            {
              precision *= 10;
              ++d;
            }
            while (precision < 1);

            Round(d);
          }
          else
            Round((int)System.Math.Floor(precision));
        }

        /// <summary>
        /// Always true whatever the precision, since an ellipse has no open ends.
        /// </summary>
        public virtual bool IsClosed(double precision = 1e-06)
        {
          return true;
        }

        /// <summary>
        /// Degenerate only when both radii are below precision. Radii 0 and 5 count as not
        /// degenerate.
        /// </summary>
        public virtual bool IsDegenerated(double precision = 1e-06)
        {
          return radiusX < precision && radiusY < precision;
        }

        /// <summary>
        /// The center is projected onto the given plane and that plane is cloned in, so the ellipse
        /// takes the target plane's axes. The radii are kept unchanged.
        /// </summary>
        public virtual void ProjectTo(PlanarSurface plane)
        {
          center = center.ProjectTo(plane);
          this.plane = (PlanarSurface)plane.Clone();
        }

        /// <summary>
        /// Both entries sit at angle 0, so the list holds the same location twice.
        /// </summary>
        public List<Point3D> GetPointList()
        {
          return new List<Point3D>() { StartPoint, EndPoint };
        }

        /// <summary>
        /// Only the center moves. The plane and the radii stay as they are.
        /// </summary>
        public virtual void Translate(Vector3D translation)
        {
          center += translation;
        }

        public virtual void Translate(Translation3D translation)
        {
          center.TransformBy(translation.Matrix);
        }

        /// <summary>
        /// Builds the axis–angle rotation matrix with the angle in radians. The axis is cloned
        /// before normalizing so the caller's vector is not changed. The matrix is then applied
        /// through the Rotation3D overload.
        /// </summary>
        public virtual void Rotate(double angle, Vector3D axis)
        {
            Vector3D localAxis = (Vector3D)axis.Clone();
            localAxis.Normalize();

            double[,] matrix = new double[3, 3];

            matrix[0, 0] = localAxis.X * localAxis.X + (1 - localAxis.X * localAxis.X) *
                           System.Math.Cos(angle);
            matrix[1, 0] = localAxis.X * localAxis.Y * (1 - System.Math.Cos(angle)) +
                            localAxis.Z * System.Math.Sin(angle);
            matrix[2, 0] = localAxis.X * localAxis.Z * (1 - System.Math.Cos(angle)) -
                            localAxis.Y * System.Math.Sin(angle);

            matrix[0, 1] = localAxis.X * localAxis.Y * (1 - System.Math.Cos(angle)) -
                           localAxis.Z * System.Math.Sin(angle);
            matrix[1, 1] = localAxis.Y * localAxis.Y + (1 - localAxis.Y * localAxis.Y) *
                           System.Math.Cos(angle);
            matrix[2, 1] = localAxis.Y * localAxis.Z * (1 - System.Math.Cos(angle)) +
                            localAxis.X * System.Math.Sin(angle);

            matrix[0, 2] = localAxis.X * localAxis.Z * (1 - System.Math.Cos(angle)) +
                           localAxis.Y * System.Math.Sin(angle);
            matrix[1, 2] = localAxis.Y * localAxis.Z * (1 - System.Math.Cos(angle)) -
                           localAxis.X * System.Math.Sin(angle);
            matrix[2, 2] = localAxis.Z * localAxis.Z + (1 - localAxis.Z * localAxis.Z) *
                           System.Math.Cos(angle);

            Rotation3D rotation = new Rotation3D(matrix);

            Rotate(rotation);
        }

        public virtual void Rotate(Rotation3D rotation)
        {
            // The center and the plane's X and Y axes are carried through the rotation; the plane
            // is then rebuilt from them, so the ellipse keeps its orientation in the plane.
            center.TransformBy(rotation.Matrix);
            plane.UpdateCS();

            plane.UpdateEquation();

            // The axes are cloned so the rotation does not alter the old plane's vectors in place.
            Vector3D ax = (Vector3D)plane.CS.AxisX.Clone();
            Vector3D ay = (Vector3D)plane.CS.AxisY.Clone();
            ax.TransformBy(rotation.Matrix);
            ay.TransformBy(rotation.Matrix);

            // The new plane passes through the rotated center and uses the rotated axes, so
            // radiusX and radiusY keep following AxisX and AxisY.
            plane = new PlanarSurface(center, ax, ay);
        }

        /// <summary>
        /// The scale is about fixedPoint, so the center moves away from or toward it by the factor.
        /// </summary>
        public virtual void Scale(Point3D fixedPoint, double factor)
        {
          Scale3D scale = new Scale3D(factor, fixedPoint);

          Scale(scale);
        }

        /// <summary>
        /// The radii are multiplied by the factor while the plane is left alone. A negative factor
        /// leaves negative radii, for which PointAt, TangentAt and BoundingBox return null.
        /// </summary>
        public virtual void Scale(Scale3D scale)
        {
            center.TransformBy(scale.Matrix);

            radiusX *= scale.Factor;
            radiusY *= scale.Factor;
        }

        /// <summary>
        /// Radii change only when the transformation reports IsScale, and it is then cast to
        /// Scale3D to read its factor. The plane's coordinate system is transformed in place, and
        /// its equation and CS are then refreshed.
        /// </summary>
        public virtual void TransformBy(Transformation3D transformation)
        {
          center.TransformBy(transformation.Matrix);
          if (transformation.IsScale)
          {
            Scale3D scale = (Scale3D)transformation;
            radiusX *= scale.Factor;
            radiusY *= scale.Factor;
          }

          plane.CS.TransformBy(transformation);
          plane.UpdateEquation();
          plane.UpdateCS();
        }



        #endregion
        #region Equality members

        /// <summary>
        /// With one argument this overload is chosen over the optional-epsilon one, so it uses the
        /// operator's fixed 0.0001 tolerance.
        /// </summary>
        public bool Equals(Ellipse3D other)
        {
          return this == other;
        }

        /// <summary>
        /// Unlike the operator, a difference exactly equal to epsilon still counts as equal,
        /// because each test uses &gt; rather than &gt;=.
        /// </summary>
        public bool Equals(Ellipse3D other, double epsilon = 0.0001)
        {
          if (this == null && other == null)
            return true;
          if (this == null)
            return false;
          if (other == null)
            return false;

          if (Point3D.Distance(Center, other.Center, 8) > epsilon)
            return false;
          if (System.Math.Abs(RadiusX - other.RadiusX) > epsilon)
            return false;
          if (System.Math.Abs(RadiusY - other.RadiusY) > epsilon)
            return false;
          if (!PlanarSurface.AreCoincident(Plane, other.Plane))
            return false;

          return true;
        }

        #endregion

        #region Object member redefinition
        /// <summary>
        /// Any non-Ellipse3D argument, null included, gives false. Otherwise the result is the same
        /// as the == operator.
        /// </summary>
        public override bool Equals(object other)
        {
          return other is Ellipse3D && this == (Ellipse3D)other; 
        }

        public override int GetHashCode()
        {
          // Equality is within a tolerance, so all ellipses share one hash code.
          return 0;
        }
        #endregion
    }
}
