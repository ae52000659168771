// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ActorResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcOrganization : PersistIfcEntity, IfcActorSelect
    {
        public IfcLabel Name { get; set; }

        public IfcText? Description { get; set; }

        public XbimList<IfcActorRole> Roles { get; set; } = new XbimList<IfcActorRole>();

        public AddressCollection Addresses { get; set; } = new AddressCollection();
    }
}
