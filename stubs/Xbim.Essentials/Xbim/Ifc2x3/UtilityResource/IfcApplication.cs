// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.UtilityResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;

    public class IfcApplication : PersistIfcEntity
    {
        public IfcLabel Version { get; set; }

        public IfcLabel ApplicationFullName { get; set; }
    }
}
