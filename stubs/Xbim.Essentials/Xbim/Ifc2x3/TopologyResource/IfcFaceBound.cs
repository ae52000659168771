// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.TopologyResource
{
    using Xbim.Ifc2x3.GeometryResource;
    using Xbim.Ifc2x3.MeasureResource;

    public class IfcFaceBound : IfcRepresentationItem
    {
        public IfcLoop Bound { get; set; }

        public IfcBoolean Orientation { get; set; }
    }
}
