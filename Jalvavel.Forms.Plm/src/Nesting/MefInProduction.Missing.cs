// MefInProduction (in no part): whether a job is in production, which the bar nesting manager (FormImbricationManager.ErrorChanged) compares a
// job row's MEF_PCS with. Written from that caller, with the one member it reads. YES is the stored 1: the manager's .OnRecalculateProductionClick flags a job's
// production checking when its MEF_PCS is 1.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum MefInProduction
    {
        YES = 1,
    }
}
