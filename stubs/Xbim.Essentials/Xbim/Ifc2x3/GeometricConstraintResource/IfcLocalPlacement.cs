// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometricConstraintResource
{
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcLocalPlacement : IfcObjectPlacement
    {
        public IfcObjectPlacement PlacementRelTo { get; set; }

        public IfcAxis2Placement RelativePlacement { get; set; }
    }
}
