// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.QuantityResource
{
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcQuantityVolume : IfcPhysicalQuantity
    {
        public IfcVolumeMeasure VolumeValue { get; set; }
    }
}
