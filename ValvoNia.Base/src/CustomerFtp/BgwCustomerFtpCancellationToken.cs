/*
 * Adapts a BackgroundWorker and its DoWork arguments to the token shape. Cancel calls CancelAsync
 * on the worker, the pending state is read back from it, and the canceled flag lives on the DoWork
 * arguments, so the worker's completion reports the cancellation.
 */
using System;
using System.ComponentModel;

namespace ValvoNia.Base.CustomerFtp
{
    public class BgwCustomerFtpCancellationToken : CustomerFtpCancellationToken
    {
        private BackgroundWorker _worker;
        private DoWorkEventArgs _workerDoWorkArgs;

        public override bool CancellationPending => _worker.CancellationPending;
        public override bool IsCanceled
        {
            get => _workerDoWorkArgs.Cancel;
            set => _workerDoWorkArgs.Cancel = value;
        }

        /// <summary>
        /// Both arguments are required, and a null one throws before any field is set.
        /// </summary>
        public BgwCustomerFtpCancellationToken(BackgroundWorker worker, DoWorkEventArgs workerDoWorkArgs)
        {
            if (worker == null)
                throw new ArgumentNullException(nameof(worker));
            if (workerDoWorkArgs == null)
                throw new ArgumentNullException(nameof(workerDoWorkArgs));

            _worker = worker;
            _workerDoWorkArgs = workerDoWorkArgs;
        }

        public override void Cancel()
        {
            _worker.CancelAsync();
        }
    }
}
