// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ActorResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;

    public class IfcPostalAddress : IfcAddress
    {
        public XbimList<IfcLabel> AddressLines { get; set; } = new XbimList<IfcLabel>();

        public IfcLabel? Town { get; set; }

        public IfcLabel? Region { get; set; }

        public IfcLabel? PostalCode { get; set; }

        public IfcLabel? Country { get; set; }
    }
}
