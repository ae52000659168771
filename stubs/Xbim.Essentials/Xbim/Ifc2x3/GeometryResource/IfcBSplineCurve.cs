// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;

    public class IfcBSplineCurve : IfcBoundedCurve
    {
        public int Degree { get; set; }

        public XbimList<IfcCartesianPoint> ControlPointsList { get; set; } = new XbimList<IfcCartesianPoint>();

        public IfcBSplineCurveForm CurveForm { get; set; }

        public IfcLogical ClosedCurve { get; set; }

        public IfcLogical SelfIntersect { get; set; }
    }
}
