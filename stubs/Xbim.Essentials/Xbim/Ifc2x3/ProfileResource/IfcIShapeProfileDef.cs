// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProfileResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcIShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure OverallWidth { get; set; }

        public IfcPositiveLengthMeasure OverallDepth { get; set; }

        public IfcPositiveLengthMeasure WebThickness { get; set; }

        public IfcPositiveLengthMeasure FlangeThickness { get; set; }

        public IfcPositiveLengthMeasure? FilletRadius { get; set; }
    }
}
