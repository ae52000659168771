/*
 * Runs one database step as a background application process: OnRun logs and signals its start,
 * then asks NormeLin.Edition to fill the ProdEntityNestdet table for the ID and session GUID given
 * to the constructor.
 */
using System;


using ValvoNia.Base;
using NormeLin;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateProdEntityNestdet : ApplicationProcess
    {
        private int _mefId;
        private Guid _sessionGuid;

        public override string Name
        {
            get
            {
                return "GenerateProdEntityNestdet";
            }
        }

        public override string Text
        {
            get
            {
                return "";
            }
        }

        public GenerateProdEntityNestdet(int mefId, Guid sessionGuid): base()
        {
            this._mefId = mefId;
            this._sessionGuid = sessionGuid;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Debug, "GenerateProductionTreeTable.OnAsyncRun");
            this.OnStarted("");


            try
            {
                NormeLin.Edition.InsertIntoProdEntityNestdetTable(this._mefId, this._sessionGuid);
            }

            catch (Exception ex)
            {
                // Any failure is logged and passed to OnAborted rather than rethrown, so the
                // caller learns of it through the process state.
                this.OnLog(ex, "Error insert into ProdEntityNestdet: ");
                this.OnAborted(ex);
            }
        }
    }
}
