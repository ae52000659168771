// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using Xbim.Ifc2x3.ActorResource;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcActor : IfcObject
    {
        public IfcActorSelect TheActor { get; set; }

        public IfcOrganization TheActorAsOrganization => this.TheActor as IfcOrganization;

        public IfcPerson TheActorAsPerson => this.TheActor as IfcPerson;

        public IfcPersonAndOrganization TheActorAsPersonAndOrganization => this.TheActor as IfcPersonAndOrganization;
    }
}
