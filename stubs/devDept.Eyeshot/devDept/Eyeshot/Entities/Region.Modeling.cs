// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's piece of Region that turns it into solids and meshes: straight extrusion, sweep
// along a rail (parallel-transported section), and triangulation of the face.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Region : IFace
    {
        /// <summary>The region bounded by the one outline on the plane.</summary>
        public Region(ICurve outline, Plane plane, bool sortContours)
            : this(new[] { outline }, plane)
        {
        }

        /// <summary>The disc of the given radius about the point given in the plane's own coordinates.</summary>
        public static Region CreateCircle(Plane plane, Point2D center, double radius)
        {
            var c = new Point3D(plane.Origin.X + plane.AxisX.X * center.X + plane.AxisY.X * center.Y,
                plane.Origin.Y + plane.AxisX.Y * center.X + plane.AxisY.Y * center.Y,
                plane.Origin.Z + plane.AxisX.Z * center.X + plane.AxisY.Z * center.Y);
            return new Region(new Circle(plane, c, radius), plane, false);
        }

        public override void TransformBy(Transformation transformation)
        {
            foreach (Entity contour in ContourList.OfType<Entity>())
                contour.TransformBy(transformation);
            var plane = Plane.Copy();
            plane.TransformBy(transformation);
            Plane = plane;
        }

        public override object Clone()
        {
            var copy = (Region)base.Clone();
            copy.ContourList = ContourList.Select(c => (ICurve)c.Clone()).ToList();
            copy.Plane = Plane.Copy();
            return copy;
        }

        /// <summary>Turns the region over: the contours run the other way and the plane's normal flips.</summary>
        public void FlipNormal()
        {
            foreach (ICurve contour in ContourList)
                contour.Reverse();
            var plane = Plane.Copy();
            plane.Flip();
            Plane = plane;
        }

        /// <summary>True when the point lies within the tolerance of one of the contours.</summary>
        public bool IsPointOnContour(Point3D point, double tolerance)
        {
            return ContourList.Any(c => point.IsOnCurve(c, tolerance));
        }

        private List<List<Point3D>> Loops()
        {
            return ContourList.Select(MeshBuilder.Loop).Where(l => l.Count >= 3).ToList();
        }

        /// <summary>The solid swept by the region moved straight along the vector.</summary>
        public Brep ExtrudeAsBrep(Vector3D amount)
        {
            Vector3D run = new Vector3D(amount.X, amount.Y, amount.Z);
            List<List<Point3D>> section = BrepBuilder.Oriented(Loops(), Plane, run);
            var end = section.Select(l => l.Select(p => p + run).ToList()).ToList();
            return BrepBuilder.Loft(new List<List<List<Point3D>>> { section, end });
        }

        /// <summary>The solid swept by the region moved along the vector (the draft angle is the modelling kernel's: the stand-in extrudes straight).</summary>
        public Brep ExtrudeAsBrep(Vector3D amount, double draftAngle, double tolerance)
        {
            return ExtrudeAsBrep(amount);
        }

        /// <summary>
        /// The solid swept by the region along the rail: the section is carried along the rail's
        /// points, turned from one point to the next by the least rotation that follows the rail's
        /// direction (a rotation-minimising frame, whichever method is asked for).
        /// </summary>
        public Brep SweepAsBrep(ICurve rail, double tolerance, sweepMethodType method)
        {
            List<Point3D> path = MeshBuilder.Polyline(rail, 64);
            for (int i = path.Count - 1; i > 0; i--)
                if (path[i].DistanceTo(path[i - 1]) < 1e-12)
                    path.RemoveAt(i);
            if (path.Count < 2)
                return null;
            Vector3D Direction(int i)
            {
                Vector3D d = i + 1 < path.Count ? path[i + 1] - path[i] : path[i] - path[i - 1];
                if (i > 0 && i + 1 < path.Count)
                {
                    Vector3D back = path[i] - path[i - 1];
                    back.Normalize();
                    d.Normalize();
                    d = d + back;
                }
                d.Normalize();
                return d;
            }
            List<List<Point3D>> section = BrepBuilder.Oriented(Loops(), Plane, Direction(0));
            var stations = new List<List<List<Point3D>>> { section };
            Vector3D previous = Direction(0);
            var frame = new Transformation();
            for (int i = 1; i < path.Count; i++)
            {
                Vector3D current = Direction(i);
                double angle = Vector3D.AngleBetween(previous, current);
                Vector3D axis = Vector3D.Cross(previous, current);
                Transformation turn = axis.Length > 1e-12 && angle > 1e-12 ? new Rotation(angle, axis) : new Transformation();
                frame = turn * frame;
                var move = new Translation(path[i] - path[0]);
                Point3D pivot = path[0];
                stations.Add(section.Select(l => l.Select(p => move.TransformPoint(pivot + frame.TransformVector(p - pivot))).ToList()).ToList());
                previous = current;
            }
            return BrepBuilder.Loft(stations);
        }

        /// <summary>The region as triangles facing the way its plane's normal points.</summary>
        public Mesh ConvertToMesh(double tolerance, Mesh.natureType nature)
        {
            List<List<Point3D>> loops = BrepBuilder.Oriented(Loops(), Plane, Plane.AxisZ);
            if (loops.Count == 0)
                return new Mesh();
            return MeshBuilder.Planar(loops, Plane);
        }

        public Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature, bool optimize)
        {
            return ConvertToMesh(chordalError, nature);
        }
    }
}
