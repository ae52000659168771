// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Beam : Part
    {
        public enum BeamTypeEnum { BEAM, PANEL, STRIP_FOOTING, PAD_FOOTING, COLUMN }

        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public Offset StartPointOffset { get; set; } = new Offset();
        public Offset EndPointOffset { get; set; } = new Offset();
        public BeamTypeEnum Type { get; private set; }

        public Beam() { }
        public Beam(BeamTypeEnum BeamType) { Type = BeamType; }
        public Beam(Point StartPoint, Point EndPoint) { this.StartPoint = StartPoint; this.EndPoint = EndPoint; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.BEAM; } }

        internal override List<Point> GetGlobalLine() { return new List<Point> { new Point(StartPoint), new Point(EndPoint) }; }

        internal override CoordinateSystem GetGlobalCoordinateSystem() { return LineSystem(StartPoint, EndPoint); }

        internal override List<List<Point>> GetGlobalFaces()
        {
            double first, second;
            GetProfileSize(Profile.ProfileString, out first, out second);
            // A plate profile on a beam stands on its width; other profiles are height by width.
            if ((Profile.ProfileString ?? string.Empty).StartsWith("PL", StringComparison.OrdinalIgnoreCase))
                return Box(StartPoint, EndPoint, Math.Max(first, second), Math.Min(first, second));
            return Box(StartPoint, EndPoint, first, second);
        }
    }
}
