/*
 * Binds workstation monitoring-stock rows to plm_ws_activity; its description sets only the table
 * name and declares no key, id field or columns.
 */
namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    using ValvoNia.Cn;


    public class WorkstationMonitoringStock_Table : Table<WorkstationMonitoringStock_Row>
    {

        public WorkstationMonitoringStock_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public WorkstationMonitoringStock_Table()
        {

        }

        protected override void SetDescription()
        {
            this.nomTable = "plm_ws_activity";
        }

    }

}
