// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometricConstraintResource
{
    using System.Collections.Generic;
    using Xbim.Ifc2x3.Kernel;
    using Xbim.XbimExtensions;

    public class IfcObjectPlacement : PersistIfcEntity
    {
        public IEnumerable<IfcProduct> PlacesObject => this.Inverse<IfcProduct>(p => p.ObjectPlacement == this);
    }
}
