// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.ActorResource
{
    using System.Collections.Generic;
    using System.Linq;
    using Xbim.XbimExtensions;

    public class AddressCollection : XbimList<IfcAddress>
    {
        public IEnumerable<IfcPostalAddress> PostalAddresses => this.OfType<IfcPostalAddress>();

        public IEnumerable<IfcTelecomAddress> TelecomAddresses => this.OfType<IfcTelecomAddress>();
    }
}
