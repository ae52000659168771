// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProfileResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcEllipseProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure SemiAxis1 { get; set; }

        public IfcPositiveLengthMeasure SemiAxis2 { get; set; }
    }
}
