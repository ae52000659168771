// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.XbimExtensions.SelectTypes
{
    public interface IfcTrimmingSelect
    {
    }
}
