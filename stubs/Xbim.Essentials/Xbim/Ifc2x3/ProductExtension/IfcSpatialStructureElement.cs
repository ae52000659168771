// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProductExtension
{
    using System.Collections.Generic;
    using Xbim.Ifc2x3.Kernel;

    public class IfcSpatialStructureElement : IfcProduct
    {
        public IEnumerable<IfcRelContainedInSpatialStructure> ContainsElements => this.Inverse<IfcRelContainedInSpatialStructure>(r => r.RelatingStructure == this);
    }
}
