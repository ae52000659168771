// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    /// <summary>A transaction on a model (returned by XbimModel.BeginTransaction).</summary>
    public class XbimReadWriteTransaction
    {
        internal XbimReadWriteTransaction()
        {
        }
    }
}
