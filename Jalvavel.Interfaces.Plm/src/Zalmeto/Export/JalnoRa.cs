/*
 * Records the position and diameter of a hole tooling for export. The constructor casts the
 * tooling to PartHole and runs its transformation updates. It then takes X, Y and Z from the first
 * returned point and copies the hole's Diameter. The properties are plain get/set wrappers over
 * private fields.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Zalmeto.Export
{
    public class JalnoRa
    {
        private ValvoNia.Cad.Cam3D.Toolings.PartTooling _tooling;
        private double _x;
        private double _y;
        private double _z;
        private double _diameter ;

        public JalnoRa(ValvoNia.Cad.Cam3D.Toolings.PartTooling tooling, double startingPosition, ExportOptions options)
        {
            List<Point3D> points = default;
            // A tooling that is not a PartHole throws InvalidCastException here.
            var hole = (PartHole)tooling;
            // Both transformation calls run before GetPoints, so the points read are those
            // produced after the update.
            hole.GetPlaneAfterAllTransformations();
            hole.UpdateWithAllTransformations();

            points = new List<Point3D>();
            points.AddRange(hole.GetPoints());

            // Only the first point is used, and an empty point list throws
            // ArgumentOutOfRangeException.
            X = points[0].X;
            Y = points[0].Y;
            Z = points[0].Z;
            Diameter = hole.Diameter;
        }

        public ValvoNia.Cad.Cam3D.Toolings.PartTooling Tooling { get => _tooling; set => _tooling = value; }
        public double X { get => _x; set => _x = value; }
        public double Y { get => _y; set => _y = value; }
        public double Z { get => _z; set => _z = value; }
        public double Diameter { get => _diameter; set => _diameter = value; }
    }
}
