/*
 * Describes a cylinder by a placement plane and a radius, with optional metadata. Origin and
 * Normal are read through the plane, so the plane carries the surface's position and orientation.
 * The constructors clone the plane they receive, and the copy constructor also clones the
 * metadata. The Plane and Metadata setters store the objects they are given. Equality compares
 * plane, radius and metadata with a tolerance of 1e-6 by default, and the hash is constant to stay
 * consistent with that. Transforming a surface moves only its plane.
 */
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
namespace Jalvavel.Cad.Geometry.Surfaces
{
    public partial class CylindricalSurface : ISurface, ICloneable, IEquatable<CylindricalSurface>
    {
        protected PlanarSurface plane;
        protected double radius;
        protected Jalvavel.Cad.Lib.Metadata.Metadata metadata;
        /// <summary>
        /// The value is written into the plane object, so a plane shared through the Plane setter
        /// sees the change too.
        /// </summary>
        public Point3D Origin
        {
            get
            {
                return plane.Origin;
            }
            set
            {
                plane.Origin = value;
            }
        }

        /// <summary>
        /// The setter stores the given plane object itself, while the constructors store clones.
        /// </summary>
        public PlanarSurface Plane
        {
            get
            {
                return plane;
            }
            set
            {
                plane = value;
            }
        }
        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }
        public Vector3D Normal
        {
            get
            {
                return plane.Normal;
            }
        }

        public CylindricalSurface(PlanarSurface plane, double radius) : this()
        { 
            // Cloning keeps later edits to the caller's plane out of this surface; a null plane
            // throws here.
            this.plane = (PlanarSurface)plane.Clone();
            this.radius = radius;
        }
        public CylindricalSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius) : this()
        {
            // dir is perpendicular to both normal and refDir; e.g. normal (0,0,1) and refDir
            // (1,0,0) give dir (0,1,0).
            Vector3D dir = Vector3D.Cross(normal, refDir);
            this.plane = new PlanarSurface(originPoint, refDir, dir);
            this.radius = radius;
        }
        public CylindricalSurface(CylindricalSurface surface) : this()
        { 
            // A null source, or one with a null plane or null metadata, leaves those fields as the
            // parameterless constructor set them.
            if (surface is not null)
            {
                if (surface.Plane is not null)
                    this.plane = (PlanarSurface)surface.Plane.Clone();
                this.radius = surface.Radius;
                if (surface.Metadata is not null)
                    metadata = (Lib.Metadata.Metadata)surface.Metadata.Clone();
            }
        }
        public static bool operator ==(CylindricalSurface left, CylindricalSurface right)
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
        public static bool operator !=(CylindricalSurface left, CylindricalSurface right)
        {
            return !(left == right);
        }
        public override bool Equals(object? other)
        {
            if (other is null)
                return false;
            if (other is not CylindricalSurface)
                return false;
            // A ConicalSurface also passes this type check and is compared here on plane, radius
            // and metadata only.
            return Equals(other as CylindricalSurface, 1e-6);
        }
        public override int GetHashCode()
        {
            // Constant hash, so that surfaces equal within tolerance always share a hash.
            return 0;
        }
        public override string ToString()
        {
            return "plane: " + Plane.ToString() + " radius: " + Radius.ToString("g4");
        }
        public bool Equals(CylindricalSurface? other, double precision)
        {
            if (other is null)
                return false;
            // The same instance is equal without any field being compared.
            if (Object.ReferenceEquals(this, other))
                return true;
            if (!plane.Equals(other.Plane, precision))
                return false;
            // Radii within precision count as equal, e.g. 3.0 and 3.0000005 with 1e-6; after that
            // the metadata decides through its == operator.
            if (Math.Abs(this.Radius - other.Radius) < precision)
                return Metadata == other.Metadata;
            return false;
        }
        public virtual SurfaceType SurfaceType
        {
            get { return SurfaceType.Cylindrical; }
        }
        public virtual bool IsValid
        {
            get 
            {
                // The plane must be present and valid and the radius strictly positive; a radius
                // of 0 gives false.
                if(plane is not null && plane.IsValid)
                    return radius > 0;
                return false;
            }
        }
        public Jalvavel.Cad.Lib.Metadata.Metadata Metadata
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }
        public void TransformBy(Transformation transformation)
        {
            // Only the plane is transformed; the radius field is left unchanged.
            plane.TransformBy(transformation);
        }
        public virtual object Clone()
        {
            // The method is virtual so that ConicalSurface can return a copy of its own type.
            return new CylindricalSurface(this);
        }
        public bool Equals(CylindricalSurface? other)
        {
            return Equals(other, 1e-6);
        }
    }
}
