// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Circle
    {
        /// <summary>The circle's arc from the start angle to the end angle (radians, from the plane's AxisX towards its AxisY).</summary>
        internal Circle(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
            : base(plane, center, radius, radius, startAngle, endAngle)
        {
        }

        /// <summary>
        /// The solid swept by the disc of the circle moved along the vector (draft and tolerance are
        /// the modelling kernel's: the stand-in extrudes straight).
        /// </summary>
        public Brep ExtrudeAsBrep(Vector3D amount, double draftAngle, double tolerance)
        {
            return new Region(new ICurve[] { this }, (Plane)Plane.Clone()).ExtrudeAsBrep(amount, draftAngle, tolerance);
        }
    }
}
