// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometricModelResource
{
    using Xbim.Ifc2x3.GeometryResource;
    using Xbim.Ifc2x3.ProfileResource;

    public class IfcSweptAreaSolid : IfcSolidModel
    {
        public IfcProfileDef SweptArea { get; set; }

        public IfcAxis2Placement3D Position { get; set; }
    }
}
