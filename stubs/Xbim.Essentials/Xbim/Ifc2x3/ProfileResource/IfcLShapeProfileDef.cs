// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProfileResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcLShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }

        public IfcPositiveLengthMeasure? Width { get; set; }

        public IfcPositiveLengthMeasure Thickness { get; set; }

        public IfcPositiveLengthMeasure? FilletRadius { get; set; }

        public IfcPositiveLengthMeasure? EdgeRadius { get; set; }

        public IfcPlaneAngleMeasure? LegSlope { get; set; }

        public IfcPositiveLengthMeasure? CentreOfGravityInX { get; set; }

        public IfcPositiveLengthMeasure? CentreOfGravityInY { get; set; }
    }
}
