// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProfileResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcTShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }

        public IfcPositiveLengthMeasure FlangeWidth { get; set; }

        public IfcPositiveLengthMeasure WebThickness { get; set; }

        public IfcPositiveLengthMeasure FlangeThickness { get; set; }

        public IfcPositiveLengthMeasure? FilletRadius { get; set; }

        public IfcPositiveLengthMeasure? FlangeEdgeRadius { get; set; }

        public IfcPositiveLengthMeasure? WebEdgeRadius { get; set; }

        public IfcPlaneAngleMeasure? WebSlope { get; set; }

        public IfcPlaneAngleMeasure? FlangeSlope { get; set; }

        public IfcPositiveLengthMeasure? CentreOfGravityInY { get; set; }
    }
}
