// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.Kernel
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.Ifc2x3.RepresentationResource;
    using Xbim.XbimExtensions;

    public class IfcProject : IfcObject
    {
        public XbimList<IfcRepresentationContext> RepresentationContexts { get; set; } = new XbimList<IfcRepresentationContext>();

        public IfcUnitAssignment UnitsInContext { get; set; }
    }
}
