// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.XbimExtensions;

    public class IfcPolyline : IfcBoundedCurve
    {
        public CartesianPointList Points { get; set; } = new CartesianPointList();
    }
}
