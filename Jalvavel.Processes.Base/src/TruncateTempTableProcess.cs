/*
 * Empties every temp table named by TempTable.GetTempTableList and reports progress as it goes. A
 * table that fails to truncate is logged as a warning and the loop carries on, so one failure does
 * not stop the rest.
 */
using System;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin;
namespace Jalvavel.Processes.Base
{
    public class TruncateTempTableProcess : ApplicationProcess
    {
        public TruncateTempTableProcess() : base()
        {
        }

        public override string Name
        {
            get
            {
                return "Truncate Temp table";
            }
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            int overallCount = 0;
            int percentage = 0;
            base.OnProgressChanged(-1,"",null);
            var tempTablesLists = TempTable.GetTempTableList();
            for (int index = 0; index < tempTablesLists.Length; index++)
            {
                var table = tempTablesLists[index];
                overallCount++;
                // The percentage reported here is the share done before this table, so with 4
                // tables the loop reports 0, 25, 50 and 75, and the final call after the loop
                // reports 100.
                base.OnProgressChanged(percentage, table, null);
                try
                {

                    ConnexionManager.PlmMain.TruncateTable(table);
                }
                catch
                {
                    base.OnLog(LogEventType.Warning, "Error when truncating temp table : " + table, "");
                }
                // After the first of 4 tables this gives round(1 / 4 * 100) = 25.
                percentage = (int)Math.Round(((double)overallCount
                                 / (double)TempTable.GetTempTableList().Length) * 100);
            }
            base.OnProgressChanged(percentage, "", null);
        }

    }
}
