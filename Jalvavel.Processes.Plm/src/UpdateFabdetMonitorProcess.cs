/*
 * Rebuilds the Fabdet monitor data for a production data set. It first deletes the existing link
 * and monitor tables, then creates and loads two FabdetMonitorManager instances, one built with
 * true and one with false. It then walks every processing row: f00 monitors each processing row
 * that is not flagged PCS_EXP, and f10 monitors each ProcessingMonitor row keyed to that
 * processing.
 */
#region using

using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.Feedback;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

using NormeLin.Plm.Feedback.Processing_Monitor;
#endregion

namespace Jalvavel.Processes.Plm
{
    public class UpdateFabdetMonitorProcess :
        ApplicationProcess<ProcessProductionData, object>
    {
        #region Properties

        public override string Name
        {
            get { return "Update Fabdet Monitor"; }
        }

        #endregion

        #region Constructors

        public UpdateFabdetMonitorProcess()
        {
        }

        #endregion

        #region Protected Methods

        protected override void OnRun(RunParam<ProcessProductionData, object> param)
        {
            // The tables are emptied before the managers are created and loaded, so each rebuild
            // starts from nothing.
            param.Args.LinkFabdetMonitorTable.Delete(false);
            param.Args.FabdetMonitorTable.Delete(false);
            var f00 = new FabdetMonitorManager(param.Args, true);
            var f10 = new FabdetMonitorManager(param.Args, false);
           
            f00.Load();
            f10.Load();


            foreach (var processing in param.Args.ProcessingTable)
            {
                // Rows whose PCS_EXP converts to true are skipped entirely, which also skips their
                // ProcessingMonitor rows.
                if (processing.PCS_EXP.ToBoolean()) continue;

                f00.MonitorProcessing(processing);
                // This picks the ProcessingMonitor rows whose Key equals this processing's PCS_ID.
                // The filter is a quoted string, so a row with no matches just runs the inner loop
                // zero times.
                Processing_Monitor_Row[] monitorArray = param.Args.ProcessingMonitor.Select($"Key='{processing.PCS_ID}'");
                for (int i = 0; i < monitorArray.Length; i++)
                {
                    var procKey = monitorArray[i];
                    f10.MonitorProcessing(procKey, -1, -1, -1);
                }
                    
            }
        }

        #endregion
    }
}
