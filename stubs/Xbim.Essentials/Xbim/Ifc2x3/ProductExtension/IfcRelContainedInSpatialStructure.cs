// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProductExtension
{
    using Xbim.Ifc2x3.Kernel;
    using Xbim.XbimExtensions;

    public class IfcRelContainedInSpatialStructure : IfcRoot
    {
        public XbimList<IfcProduct> RelatedElements { get; set; } = new XbimList<IfcProduct>();

        public IfcSpatialStructureElement RelatingStructure { get; set; }
    }
}
