// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    public class IfcCartesianTransformationOperator : IfcGeometricRepresentationItem
    {
        public IfcDirection Axis1 { get; set; }

        public IfcDirection Axis2 { get; set; }

        public IfcCartesianPoint LocalOrigin { get; set; }

        public double? Scale { get; set; }
    }
}
