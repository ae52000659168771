// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    public class IfcLine : IfcCurve
    {
        public IfcCartesianPoint Pnt { get; set; }

        public IfcVector Dir { get; set; }

        public int Dim => this.Pnt != null ? this.Pnt.Dim : 0;
    }
}
