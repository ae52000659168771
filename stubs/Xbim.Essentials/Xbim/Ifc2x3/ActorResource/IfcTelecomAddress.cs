// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ActorResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;

    public class IfcTelecomAddress : IfcAddress
    {
        public XbimList<IfcLabel> TelephoneNumbers { get; set; } = new XbimList<IfcLabel>();

        public XbimList<IfcLabel> FacsimileNumbers { get; set; } = new XbimList<IfcLabel>();

        public XbimList<IfcLabel> ElectronicMailAddresses { get; set; } = new XbimList<IfcLabel>();
    }
}
