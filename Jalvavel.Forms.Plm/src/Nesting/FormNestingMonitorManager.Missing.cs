// FormNestingMonitorManager: the manager of the nesting monitor dialog (FormNestingMonitor, in the build). In no part; written
// from its caller (FormNestingManager.EditCurrentProcessingMonitor): it opens on a company, a job, a nesting and a monitor
// id (-1 when no monitor is picked) and is shown as a dialog. No piece shows how it loads or saves the monitor: Initialize throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormNestingMonitorManager : Jalvavel.Forms.FormBaseDialogManager<FormNestingMonitor>
    {
        private readonly int companyId;
        private readonly int mefId;
        private readonly int nesId;
        private readonly int monitorId;

        public FormNestingMonitorManager(int companyId, int mefId, int nesId, int monitorId)
        {
            this.companyId = companyId;
            this.mefId = mefId;
            this.nesId = nesId;
            this.monitorId = monitorId;
        }

        protected override void Initialize()
        {
            throw new NotImplementedException("the nesting monitor's load and save are in no piece");
        }
    }
}
