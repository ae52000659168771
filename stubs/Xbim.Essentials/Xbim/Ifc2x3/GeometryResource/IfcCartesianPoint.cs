// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.Ifc2x3.MeasureResource;
    using Xbim.XbimExtensions;
    using Xbim.XbimExtensions.SelectTypes;

    public class IfcCartesianPoint : IfcPoint, IfcTrimmingSelect
    {
        public XbimList<IfcLengthMeasure> Coordinates { get; set; } = new XbimList<IfcLengthMeasure>();

        public double X => this.Coordinates.Count > 0 ? this.Coordinates[0] : 0.0;

        public double Y => this.Coordinates.Count > 1 ? this.Coordinates[1] : 0.0;

        public double Z => this.Coordinates.Count > 2 ? this.Coordinates[2] : 0.0;

        public override int Dim => this.Coordinates.Count;
    }
}
