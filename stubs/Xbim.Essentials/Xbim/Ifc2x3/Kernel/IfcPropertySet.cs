// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using Xbim.Ifc2x3.PropertyResource;
    using Xbim.XbimExtensions;

    public class IfcPropertySet : IfcPropertySetDefinition
    {
        public XbimList<IfcProperty> HasProperties { get; set; } = new XbimList<IfcProperty>();
    }
}
