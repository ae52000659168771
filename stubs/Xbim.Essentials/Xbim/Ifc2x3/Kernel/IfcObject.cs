// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using System.Collections.Generic;
    using System.Linq;
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcObject : IfcObjectDefinition
    {
        public IfcLabel? ObjectType { get; set; }

        public IEnumerable<IfcRelDefines> IsDefinedBy => this.Inverse<IfcRelDefines>(r => r.RelatedObjects.Contains(this));

        public IEnumerable<IfcRelDefinesByProperties> IsDefinedByProperties => this.Inverse<IfcRelDefinesByProperties>(r => r.RelatedObjects.Contains(this));
    }
}
