// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    using Xbim.XbimExtensions;

    public class IfcDirection : IfcGeometricRepresentationItem
    {
        public IfcDirection()
        {
        }

        public IfcDirection(double x, double y, double z)
        {
            this.DirectionRatios.Add(x);
            this.DirectionRatios.Add(y);
            this.DirectionRatios.Add(z);
        }

        public XbimList<double> DirectionRatios { get; set; } = new XbimList<double>();

        public double X => this.DirectionRatios.Count > 0 ? this.DirectionRatios[0] : 0.0;

        public double Y => this.DirectionRatios.Count > 1 ? this.DirectionRatios[1] : 0.0;

        public double Z => this.DirectionRatios.Count > 2 ? this.DirectionRatios[2] : 0.0;

        public int Dim => this.DirectionRatios.Count;
    }
}
