// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class CylindricalSurface
    {
        /// <summary>The cylinder's axis is the normal of its plane.</summary>
        public override Vector3D Axis
        {
            get { return Plane?.AxisZ ?? base.Axis; }
            set { base.Axis = value; }
        }

        /// <summary>U is the angle about the axis from the plane's X axis: the untrimmed cylinder runs a full turn.</summary>
        public override Interval DomainU => new Interval(0.0, 2.0 * Math.PI);

        /// <summary>u is the angle from the plane's X axis about the axis, v the height along it from the plane.</summary>
        public override bool PointInversion(Point3D point, double tolerance, out Point2D uv)
        {
            Vector3D d = point - Plane.Origin;
            double x = Vector3D.Dot(d, Plane.AxisX), y = Vector3D.Dot(d, Plane.AxisY), h = Vector3D.Dot(d, Plane.AxisZ);
            double u = Math.Atan2(y, x);
            if (u < 0.0)
                u += 2.0 * Math.PI;
            uv = new Point2D(u, h);
            return Math.Abs(Math.Sqrt(x * x + y * y) - Radius) <= tolerance;
        }

        /// <summary>The outward radial direction at angle u.</summary>
        public override Vector3D Normal(Point2D uv)
        {
            return Plane.AxisX * Math.Cos(uv.X) + Plane.AxisY * Math.Sin(uv.X);
        }

        public override void TransformBy(Transformation transformation)
        {
            Plane?.TransformBy(transformation);
            if (Center != null)
                Center = transformation.TransformPoint(Center);
            if (base.Axis != null)
                base.Axis = transformation.TransformVector(base.Axis);
        }
    }
}
