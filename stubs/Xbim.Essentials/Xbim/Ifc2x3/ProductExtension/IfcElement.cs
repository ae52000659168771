// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ProductExtension
{
    using System.Collections.Generic;
    using Xbim.Ifc2x3.Kernel;
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcElement : IfcProduct
    {
        public IfcIdentifier? Tag { get; set; }

        public IEnumerable<IfcRelVoidsElement> HasOpenings => this.Inverse<IfcRelVoidsElement>(r => r.RelatingBuildingElement == this);

        public IEnumerable<IfcRelCoversBldgElements> HasCoverings => this.Inverse<IfcRelCoversBldgElements>(r => r.RelatingBuildingElement == this);
    }
}
