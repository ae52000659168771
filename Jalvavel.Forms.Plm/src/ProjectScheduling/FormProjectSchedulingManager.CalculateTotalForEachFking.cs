/*
 * Builds summary DataTables for the project scheduling manager by grouping source rows and summing
 * their time or quantity values into one new row per group. Hour-spent rows are totalled per
 * FK_ING, additional-info rows for the entity's PPP_ID are grouped by resource, name and type,
 * worker rows are grouped with their comment, and week rows are summed per type id into four week
 * columns through SetWeekValues. Results are built in cloned schemas or returned as detached rows.
 * When IsContinueWhenEditableRows is true, the first three methods reset computed totals to zero.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Newtonsoft.Json;
using ElnoRa.Data.Alridex;
using NormeLin;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using VelviLor;
using ZalneBex.Enums;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        #region Method
        /// <summary>
        /// Groups dt by its int FK_ING column and returns a table with the structre schema holding
        /// one row per distinct FK_ING, marked with FK_RID -1 and zero row and ref ids. An empty dt
        /// gives an empty table, and a DBNull in FK_ING or TimeSpentWithrow66 makes Field&lt;T&gt;
        /// throw.
        /// </summary>
        private DataTable CalculateTotalForEachFking(DataTable dt, DataTable structre)
        {
            var dtData = dt.AsEnumerable().GroupBy(row => new { FDB_TYP_ID = row.Field<int>("FK_ING") });
            var dt2 = structre.Clone();
            foreach (var key in dtData)
            {
               var newRow= dt2.NewRow();
                newRow["FK_RID"] = -1;
                newRow["FDB_ROW_ID"] = 0;
                newRow["FDB_FK_REF"] = 0;
                newRow["FK_ING"] = key.Key.FDB_TYP_ID;
                // For example, two rows with 1.5 and 2 for the same FK_ING are summed to 3.5
                // before GetFormattedTime is applied.
                newRow["TotalTime"] = SchedulingBaseRow.GetFormattedTime(key.Sum(x => x.Field<double>("TimeSpentWithrow66")));
                
                // This check runs for every group, whatever the total, whereas the other methods
                // reset only totals above zero.
                if (IsContinueWhenEditableRows)
                {
                    newRow["TotalTime"] = "00:00";
                }
                dt2.Rows.Add(newRow);
            }
            return dt2;
        }

        private DataTable GetProjectSchedulingAdditionalInfosData(NormeLin.SP_DataTable worker, DataTable dtHourSpent, global::ElnoRa.Data.Alridex.PppScheduling entity,int pppId, FormProjectScheduling f)
        {
            // Filtering uses entity.PPP_ID, and the pppId value the caller passes is replaced
            // here.
            pppId = entity.PPP_ID;
            DataTable dt = new DataTable();
            // Rows matching the PPP_ID are copied into a table with the source schema, so an
            // entity without additional infos gives an empty table.
            var additionalInfoSource = EntityConfigManager.Database.GetItems(SQLCodes.VirtualTableName.PPP_xTYP_ING_ADDITIONAL_INFO + "WithAttributes");
            dt = additionalInfoSource.Clone();
            additionalInfoSource
           .AsEnumerable()
           .Where(row => row.Field<int>("FK_PPP") == pppId)
           .CopyToDataTable(dt, LoadOption.OverwriteChanges);


            DataTable additionalInfosForProjectSchedulingClonedDt = dt.Clone();

            // Convert.ToInt32 throws on DBNull in FK_RID or FK_INGTY, while a DBNull Name or
            // FK_ING becomes an empty string and groups with other empty values.
            var additionalInfosGrouping = dt.AsEnumerable().GroupBy(row => new
            {
                Col1 = Convert.ToInt32(row["FK_RID"]),
                Col2 = row["Name"].ToString(),
                Col3 = row["FK_ING"].ToString(),
                Col4 = Convert.ToInt32(row["FK_INGTY"]),
            });

            foreach (var g in additionalInfosGrouping)
            {
                var newAdditionalInformationsRow = additionalInfosForProjectSchedulingClonedDt.NewRow();
                // AdditionalInfos values that don't parse as double in the current culture count
                // as 0. For example, "2.5", "abc" and "1" sum to 3.5.
                var totalQuantity = g.Sum(r => double.TryParse(r["AdditionalInfos"].ToString(), out double d) ? d : 0);

                newAdditionalInformationsRow["FK_RID"] = g.Key.Col1;
                newAdditionalInformationsRow["Name"] = g.Key.Col2;
                newAdditionalInformationsRow["FK_ING"] = g.Key.Col3;
                newAdditionalInformationsRow["FK_INGTY"] = g.Key.Col4;
                // Groups totalling zero or less are still added, but with TotalTime and
                // AdditionalInfoWithTotalHours66 left unset.
                if (totalQuantity > 0)
                {
                    newAdditionalInformationsRow["TotalTime"] = SchedulingBaseRow.GetFormattedTime(totalQuantity);
                    newAdditionalInformationsRow["AdditionalInfoWithTotalHours66"] = totalQuantity;
                    if (IsContinueWhenEditableRows)
                        newAdditionalInformationsRow["TotalTime"] = "00:00";
                }
                additionalInfosForProjectSchedulingClonedDt.Rows.Add(newAdditionalInformationsRow);
            }


            // Hour-spent totals per FK_ING are appended after the additional-info rows in the same
            // table. They use the FK_RID -1 and zero-id values that CalculateTotalForEachFking
            // uses, and they sum TimeSpent rather than TimeSpentWithrow66.
            var dtData = dtHourSpent.AsEnumerable().GroupBy(row => new
            {
                FDB_TYP_ID = row.Field<int>("FK_ING"),
            });

            foreach (var r in dtData)
            {
                var newRow = additionalInfosForProjectSchedulingClonedDt.NewRow();
                newRow["FK_RID"] = -1;
                newRow["FDB_ROW_ID"] = 0;
                newRow["FDB_FK_REF"] = 0;
                newRow["FK_ING"] = r.Key.FDB_TYP_ID;
                var timeSpent = r.Sum(x => x.Field<double>("TimeSpent"));
                if (timeSpent > 0)
                {
                    newRow["TotalTime"] = SchedulingBaseRow.GetFormattedTime(timeSpent);
                    if (IsContinueWhenEditableRows)
                        newRow["TotalTime"] = "00:00";
                }
                additionalInfosForProjectSchedulingClonedDt.Rows.Add(newRow);
            }

            return additionalInfosForProjectSchedulingClonedDt;
        }

        private DataTable GetWorkerTotalsData(NormeLin.SP_DataTable worker, DataTable structure)
        {
            var dataTable = structure.Clone();

            // Comment is part of the key, so one resource with two different comments yields two
            // summary rows.
            var workerGrouping = worker.Rows.Cast<NormeLin.SP_DataRow>().GroupBy(row => new
            {
                Col1 = Convert.ToInt32(row["FK_RID"]),
                Col2 = row["Name"].ToString(),
                Col3 = row["FK_ING"].ToString(),
                Col4 = Convert.ToInt32(row["FK_INGTY"]),
                Col5 = row["Comment"].ToString(),
            });

            foreach (var g in workerGrouping)
            {
                var newRow = dataTable.NewRow();
                newRow["FK_RID"] = g.Key.Col1;
                newRow["Name"] = g.Key.Col2;
                newRow["FK_ING"] = g.Key.Col3;
                newRow["FDB_ROW_ID"] = 0;
                newRow["FK_INGTY"] = g.Key.Col4;
                newRow["Comment"] = g.Key.Col5;
                var timeSpent = g.Sum(x => x.Field<double>("TimeSpent"));
                if (timeSpent > 0)
                {
                    // TimeSpent is stored as the raw summed double, not passed through
                    // GetFormattedTime like TotalTime in the other methods.
                    newRow["TimeSpent"] = timeSpent;
                    if (IsContinueWhenEditableRows)
                        newRow["TimeSpent"] = 0d;
                }
                dataTable.Rows.Add(newRow);
            }
            return dataTable;
        }

        /// <summary>
        /// Rows are created from dtScheduledEntities' schema but not added to it, so the caller
        /// must add them. Each TypeId group gets each week's quantity and total time summed
        /// separately and passed to SetWeekValues under the prefixes Week1 to Week4.
        /// IsContinueWhenEditableRows is not checked here.
        /// </summary>
        private List<DataRow> GetScheduledEntitiesWeekTotals(NormeLin.SP_DataTable dtScheduledEntities, IEnumerable<WeekTotalsRow> weekRows)
        {
            var rows = new List<DataRow>();
            foreach (var r in weekRows.GroupBy(x => new { FDB_TYP_ID = x.TypeId }))
            {
                DataRow newRow = dtScheduledEntities.NewRow();
                newRow["FK_RID"] = -1;
                newRow["FDB_ROW_ID"] = 0;
                newRow["FDB_FK_REF"] = 0;
                newRow["FK_ING"] = r.Key.FDB_TYP_ID;
                SetWeekValues(newRow, "Week1", r.Sum(x => x.Week1Qty), r.Sum(x => x.Week1TotalTime));
                SetWeekValues(newRow, "Week2", r.Sum(x => x.Week2Qty), r.Sum(x => x.Week2TotalTime));
                SetWeekValues(newRow, "Week3", r.Sum(x => x.Week3Qty), r.Sum(x => x.Week3TotalTime));
                SetWeekValues(newRow, "Week4", r.Sum(x => x.Week4Qty), r.Sum(x => x.Week4TotalTime));
                rows.Add(newRow);
            }
            return rows;
        }
        #endregion
    }
}
