// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometricModelResource
{
    using Xbim.Ifc2x3.GeometryResource;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcBooleanResult : IfcGeometricRepresentationItem, IfcBooleanOperand
    {
        public IfcBooleanOperator Operator { get; set; }

        public IfcBooleanOperand FirstOperand { get; set; }

        public IfcBooleanOperand SecondOperand { get; set; }
    }
}
