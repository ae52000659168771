// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using System.Collections.Generic;
    using System.Linq;

    public class IfcObjectDefinition : IfcRoot
    {
        public IEnumerable<IfcRelAssociates> HasAssociations => this.Inverse<IfcRelAssociates>(r => r.RelatedObjects.Contains(this));

        public IEnumerable<IfcRelDecomposes> IsDecomposedBy => this.Inverse<IfcRelDecomposes>(r => r.RelatingObject == this);

        public IEnumerable<IfcRelAssigns> HasAssignments => this.Inverse<IfcRelAssigns>(r => r.RelatedObjects.Contains(this));
    }
}
