// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProductExtension
{
    using Xbim.Ifc2x3.Kernel;
    using Xbim.Ifc2x3.QuantityResource;
    using Xbim.XbimExtensions;

    public class IfcElementQuantity : IfcPropertySetDefinition
    {
        public XbimList<IfcPhysicalQuantity> Quantities { get; set; } = new XbimList<IfcPhysicalQuantity>();
    }
}
