using System;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Processes.Plm.Nesting
{
    /// <summary>
    /// The two steps GetFabjobRowToSend runs before the job is sent, which no piece holds: adding the job's parts that have
    /// no parent assembly, and checking the job's MEF file. Nothing in the tree shows their work, so each throws; OnRun
    /// reports the exception as the run's error.
    /// </summary>
    public partial class PrepareSendToProduction
    {
        private void AddNoParentPce(Fabjob_Row fabjobRow)
        {
            throw new NotSupportedException("PrepareSendToProduction.AddNoParentPce: its body did not come with the commit");
        }

        private void CheckMefFile(Fabjob_Row fabjobRow)
        {
            throw new NotSupportedException("PrepareSendToProduction.CheckMefFile: its body did not come with the commit");
        }
    }
}
