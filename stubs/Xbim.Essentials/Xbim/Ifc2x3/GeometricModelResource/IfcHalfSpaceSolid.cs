// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometricModelResource
{
    using Xbim.Ifc2x3.GeometryResource;
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcHalfSpaceSolid : IfcGeometricRepresentationItem, IfcBooleanOperand
    {
        public IfcSurface BaseSurface { get; set; }

        public IfcBoolean AgreementFlag { get; set; }
    }
}
