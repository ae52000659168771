// MefStockName (in no part): the stock state of a job that the bar nesting manager (FormImbricationManager.ErrorChanged) compares a job row's
// MEF_DORREVIK and MEF_DORREVIK_MIN with. Written from that caller, with the one member it reads. Finish is the stored 2: the
// send-to-production screen (FormSendToProductionManager.SetEnabledItems) and this manager's .ExportToProduction block a job's export when MEF_DORREVIK_MIN is 2,
// as .ErrorChanged blocks it when MEF_DORREVIK_MIN is Finish.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum MefStockName
    {
        Finish = 2,
    }
}
