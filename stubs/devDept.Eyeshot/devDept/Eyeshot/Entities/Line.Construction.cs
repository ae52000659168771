// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Line
    {
        /// <summary>The line along the segment.</summary>
        public Line(Segment3D segment)
            : this(new Point3D(segment.P0.X, segment.P0.Y, segment.P0.Z), new Point3D(segment.P1.X, segment.P1.Y, segment.P1.Z))
        {
        }
    }
}
