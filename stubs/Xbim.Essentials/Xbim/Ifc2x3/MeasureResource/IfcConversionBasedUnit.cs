// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.MeasureResource
{
    public class IfcConversionBasedUnit : IfcNamedUnit
    {
        public IfcLabel Name { get; set; }

        public IfcMeasureWithUnit ConversionFactor { get; set; }
    }
}
