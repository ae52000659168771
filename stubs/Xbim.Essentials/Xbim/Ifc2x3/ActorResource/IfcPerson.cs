// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ActorResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcPerson : PersistIfcEntity, IfcActorSelect
    {
        public IfcIdentifier? Id { get; set; }

        public IfcLabel? FamilyName { get; set; }

        public XbimList<IfcActorRole> Roles { get; set; } = new XbimList<IfcActorRole>();
    }
}
