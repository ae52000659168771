// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.Ifc2x3.UtilityResource;
    using Xbim.XbimExtensions;

    public class IfcRoot : PersistIfcEntity
    {
        public IfcGloballyUniqueId GlobalId { get; set; }

        public IfcLabel? Name { get; set; }
    }
}
