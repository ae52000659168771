// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.RepresentationResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;

    public class IfcRepresentationContext : PersistIfcEntity
    {
        public IfcLabel? ContextIdentifier { get; set; }

        public IfcLabel? ContextType { get; set; }
    }
}
