// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A cylinder: its axis is the normal of Plane, through Center.</summary>
    public partial class CylindricalSurface : RevolvedSurface
    {
        public Plane Plane { get; set; }

        public double Radius { get; set; }
    }
}
