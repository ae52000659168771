// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.RepresentationResource
{
    using System.Collections.Generic;
    using System.Linq;
    using Xbim.Ifc2x3.GeometryResource;
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.Ifc2x3.PresentationOrganizationResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcRepresentation : PersistIfcEntity, IfcLayeredItem
    {
        public IfcRepresentationContext ContextOfItems { get; set; }

        public IfcLabel? RepresentationIdentifier { get; set; }

        public IfcLabel? RepresentationType { get; set; }

        public XbimList<IfcRepresentationItem> Items { get; set; } = new XbimList<IfcRepresentationItem>();

        public IEnumerable<IfcPresentationLayerAssignment> LayerAssignments => this.Inverse<IfcPresentationLayerAssignment>(l => l.AssignedItems.Contains(this));
    }
}
