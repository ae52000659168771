// ReSharper disable once CheckNamespace
namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// Carries the MEF id that PrepareSendToProduction loads its fabjob row by; it is fixed at
    /// construction.
    /// </summary>
    public class SendToProductionArgs
    {
        public int MefId { get; private set; }

        public SendToProductionArgs(int mefId)
        {
            MefId = mefId;
        }
        
    }
}
