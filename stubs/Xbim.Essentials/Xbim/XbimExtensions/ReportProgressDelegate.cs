// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.XbimExtensions
{
    /// <summary>Progress of a long job (percent done, state).</summary>
    public delegate void ReportProgressDelegate(int percentProgress, object userState);
}
