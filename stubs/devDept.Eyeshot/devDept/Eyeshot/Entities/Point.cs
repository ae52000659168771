// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A point entity.</summary>
    public class Point : Entity
    {
        public Point(double x, double y, double z = 0.0)
        {
            Position = new Point3D(x, y, z);
        }

        public Point(Point3D position)
            : this(position.X, position.Y, position.Z)
        {
        }

        public Point3D Position { get; private set; }

        public override void Regen(double chordalErr)
        {
            BoxMin = new Point3D(Position.X, Position.Y, Position.Z);
            BoxMax = new Point3D(Position.X, Position.Y, Position.Z);
        }

        public override void TransformBy(Transformation transformation)
        {
            Position = transformation * Position;
        }
    }
}
