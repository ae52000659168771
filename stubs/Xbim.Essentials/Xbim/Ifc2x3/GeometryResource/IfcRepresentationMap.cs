// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.Ifc2x3.RepresentationResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcRepresentationMap : PersistIfcEntity
    {
        public IfcAxis2Placement MappingOrigin { get; set; }

        public IfcRepresentation MappedRepresentation { get; set; }
    }
}
