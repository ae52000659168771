// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.XbimExtensions
{
    public enum ValidationFlags
    {
        Properties,
    }
}
