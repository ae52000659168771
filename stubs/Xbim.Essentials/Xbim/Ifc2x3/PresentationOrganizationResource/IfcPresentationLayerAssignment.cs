// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.PresentationOrganizationResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcPresentationLayerAssignment : PersistIfcEntity
    {
        public IfcLabel Name { get; set; }

        public IfcText? Description { get; set; }

        public XbimList<IfcLayeredItem> AssignedItems { get; set; } = new XbimList<IfcLayeredItem>();
    }
}
