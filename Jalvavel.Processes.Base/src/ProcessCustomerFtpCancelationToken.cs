/*
 * Adapts a BackupToSteelProcess to the customer FTP cancellation token: CancellationPending reads
 * the process's Cancel flag, and Cancel() asks the process to stop through CancelProcess.
 */
using ValvoNia.Single;
using System;

namespace Jalvavel.Processes.Base
{
    public class ProcessCustomerFtpCancelationToken :ValvoNia.Base.CustomerFtp.CustomerFtpCancellationToken
    {
        private BackupToSteelProcess _Process;
        public override bool CancellationPending
        {
            get
            {
                return _Process.Cancel;
            }
        }

        public ProcessCustomerFtpCancelationToken(BackupToSteelProcess process)
        {
            // Null is rejected here so the property and Cancel never dereference a missing
            // process.
            if (process == null)
            {
                throw new ArgumentNullException("process");
            }
            _Process = process;
        }
        public override void Cancel()
        {
            _Process.CancelProcess();
        }
    }
}
