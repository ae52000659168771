// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public static class ReferenceTubeHelper
    {
        /// <summary>The reference tube is deleted when the transaction is saved.</summary>
        public static void DeleteReferenceTube(ITransaction transaction, IEntity referenceTube)
        {
            transaction.DeleteEntity(referenceTube);
        }
    }
}
