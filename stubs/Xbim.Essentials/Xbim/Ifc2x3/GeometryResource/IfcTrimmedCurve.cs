// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcTrimmedCurve : IfcBoundedCurve
    {
        public IfcCurve BasisCurve { get; set; }

        public XbimList<IfcTrimmingSelect> Trim1 { get; set; } = new XbimList<IfcTrimmingSelect>();

        public XbimList<IfcTrimmingSelect> Trim2 { get; set; } = new XbimList<IfcTrimmingSelect>();

        public IfcBoolean SenseAgreement { get; set; }

        public IfcTrimmingPreference MasterRepresentation { get; set; }
    }
}
