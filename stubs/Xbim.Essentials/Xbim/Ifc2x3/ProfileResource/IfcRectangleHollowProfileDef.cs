// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProfileResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        public IfcPositiveLengthMeasure WallThickness { get; set; }

        public IfcPositiveLengthMeasure? InnerFilletRadius { get; set; }

        public IfcPositiveLengthMeasure? OuterFilletRadius { get; set; }
    }
}
