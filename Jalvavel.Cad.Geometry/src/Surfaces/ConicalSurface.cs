/*
 * Models a cone as a cylindrical surface plus a half angle. The placement plane, radius and
 * metadata are inherited, and the half angle is added to construction, copying, validity, equality
 * and text output. Equality hands the plane, radius and metadata comparison to the cylinder's
 * tolerance-based Equals, then checks the half angle against the same tolerance, which is 1e-6 by
 * default. Cloning goes through the copy constructor, which relies on the base copy constructor to
 * clone the plane and metadata.
 */
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
namespace Jalvavel.Cad.Geometry.Surfaces
{
    public class ConicalSurface : CylindricalSurface, ISurface, ICloneable, IEquatable<ConicalSurface>
    {
        /// <summary>
        /// Half opening angle in radians, used by IsValid (must be above zero), equality and
        /// ToString.
        /// </summary>
        private double halfAngle;
        public double HalfAngle
        {
            get
            {
                return halfAngle;
            }
            set
            {
                halfAngle = value;
            }
        }

        public ConicalSurface() : 
            base()
        {
            // The default of π/2 (about 1.5708) passes the half-angle check in IsValid.
            halfAngle = 0.5 * Math.PI;
        }
        public ConicalSurface(PlanarSurface plane, double radius, double halfAngle) :
            base(plane, radius)
        { 
            this.halfAngle = halfAngle;
        }
        public ConicalSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius, double halfAngle) : 
            base(originPoint, normal, refDir, radius)
        { 
            this.halfAngle = halfAngle;
        }
        public ConicalSurface(ConicalSurface surface) : 
            base(surface)
        { 
            // With a null source, halfAngle keeps the field default 0, so the copy fails IsValid.
            if (surface is not null)
                halfAngle = surface.HalfAngle;
        }

        public static bool operator ==(ConicalSurface left, ConicalSurface right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null)) ? true : false;
            }
            if (Object.ReferenceEquals(right, null))
            {
                return false;
            }
            return left.Equals(right);
        }
        public static bool operator !=(ConicalSurface left, ConicalSurface right)
        {
            return !(left == right);
        }
        public override bool Equals(object? other)
        {
            if (other is null)
                return false;
            if (other is not ConicalSurface)
                return false;
            // Radius, plane and metadata are compared through the base Equals; the half
            // angle is compared as well.
            return Equals(other as ConicalSurface);
        }
        public override int GetHashCode()
        {
            // The cylinder's hash, which does not depend on the values that equality compares.
            return base.GetHashCode();
        }
        public override string ToString()
        { 
            return "plane: " + Plane.ToString() + " radius: " + Radius.ToString("g4") + " halfAngle:" + HalfAngle.ToString("g4");
        }

        public override SurfaceType SurfaceType
        {
            get { return SurfaceType.Conical; }
        }
        public override bool IsValid
        {
            get
            {
                // These are the cylinder's rules plus a positive half angle; e.g. a valid plane,
                // radius 2 and half angle 0 give false.
                if (plane is not null && plane.IsValid && radius > 0)
                    return this.halfAngle > 0;
                return false;
            }
        }
        public override object Clone()
        {
            return new ConicalSurface(this);
        }
        public bool Equals(ConicalSurface? other, double precision)
        {
            // A null other makes the base call return false, so && stops before other.HalfAngle is
            // read. With precision 1e-6, half angles 0.5 and 0.5000004 differ by 4e-7 and match;
            // 0.5 and 0.50001 do not.
            return base.Equals(other, precision) && Math.Abs(halfAngle - other.HalfAngle) < precision;
        }
        public bool Equals(ConicalSurface? other)
        {
            // Uses the same 1e-6 tolerance as the object and == paths.
            return Equals(other, 1e-6);
        }
    }
}
