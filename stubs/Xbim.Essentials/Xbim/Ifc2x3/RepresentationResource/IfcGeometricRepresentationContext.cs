// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.RepresentationResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcGeometricRepresentationContext : IfcRepresentationContext
    {
        public IfcAxis2Placement WorldCoordinateSystem { get; set; }
    }
}
