/*
 * Builds the late-loading data views for the project scheduling form and adds them to the event's
 * Data collection under column-name keys. UpdateAdditionalInfos fetches aggregate operation times
 * into the field ttx, fills a widened clone of that table through FillCompletedTableInfo, and
 * picks first rows per group. It then passes the result through
 * UpdateOperationTimeForProjectSchedulingForOperation once per project row. It also calls
 * GetOperationLoadForEachWeek for four week positions, and each call queries a seven-day window
 * taken from _weekOfMonth. UpdateLoadValues separately loads processing times, copies and formats
 * a time value on every row, and adds the combined rows under two keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Operation;
using NormeLin.Base.Project;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ElnoRa.Data.Alridex;

using System.Data;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    public partial class FormProjectSchedulingManager : FormStandardManager<FormProjectScheduling>
    {
        /// <summary>
        /// Takes the entry at position weeksAmount in _weekOfMonth, so 0 means the first entry and
        /// an index past the end makes ElementAt throw. It turns that week's number and year into a
        /// start date with WeekYearToDate and queries operation time from that date to six days
        /// later. It returns a schema-only clone of the result with three added columns, filled by
        /// FillCompletedTableInfo for that week.
        /// </summary>
        DataTable GetOperationLoadForEachWeek(DataTable clonedDt, HashSet<int> proc, HashSet<int> ln, HashSet<int> ws, HashSet<int> res, int weeksAmount)
        {
            DataTable auxDt = null, operationDt = null;

            var weekAndYear = _weekOfMonth.ElementAt(weeksAmount);
            var currWeek = weekAndYear.Key.Number;
            weekAndYear = _weekOfMonth.ElementAt(weeksAmount);
            var fday = WeekYearToDate(currWeek, weekAndYear.Key.Year);
            WeekNumber currentWeek = null;

            operationDt = Operation_Factory.GetAggregateOperationTimeForProductionSchedulingByWeek(proc, ln, ws, res, fday, fday.AddDays(6));

            // Clone copies only the columns, never the rows, so the returned table holds whatever
            // FillCompletedTableInfo puts into it.
            auxDt = operationDt.Clone();


            // The extra columns are added before FillCompletedTableInfo runs, so the table it
            // receives already has them.
            auxDt.Columns.Add(new DataColumn(aps.aicm(293315), typeof(int)));

            weekAndYear = _weekOfMonth.ElementAt(weeksAmount);
            int weekNum = weekAndYear.Key.Number;
            weekAndYear = _weekOfMonth.ElementAt(weeksAmount);
            DateTime firstWeekDay = WeekYearToDate(weekNum, weekAndYear.Key.Year);

            auxDt.Columns.Add(new DataColumn(aps.aicm(293298), typeof(int)));
            auxDt.Columns.Add(new DataColumn(aps.aicm(293257), typeof(double)));
            DateTime lastWeekDay = firstWeekDay.AddDays(6);
            weekAndYear = _weekOfMonth.ElementAt(weeksAmount);
            currentWeek = weekAndYear.Key;

            FillCompletedTableInfo(auxDt, operationDt, currentWeek);
            return auxDt;
        }

        void UpdateLoadValues(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e, HashSet<int> proc, HashSet<int> ln, HashSet<int> ws, HashSet<int> res)
        {
            // The loading logic
            List<DataRow> processDataRowsUpdate;
            DataView dv;           

            DataTable processTable;


            // filteredRows enumerates processTable's own rows, so the edits in the loop change
            // processTable itself.
            processTable = NormeLin.Plm.Production.Processing_Factory.GetProcessingTimeForProductionScheduling(proc, ln, ws, res);
            var filteredRows = processTable.AsEnumerable();
            DataTable committedrowsDT = processTable.Clone();

            if (filteredRows.Count() > 0)
            {
              

                double result;
                foreach (var row in filteredRows)
                {
                    // The value is read once as a double, with 0 passed as the default, and then
                    // formatted for display below.
                    result = row[aps.aicm(292905)].ToDouble(0);

                    row[aps.aicm(292917)] = row[aps.aicm(292905)];
                    row[aps.aicm(292875)] = SchedulingBaseRow.GetFormattedTime(result);

                    // In debug mode the formatted time is replaced by a fixed text after it has
                    // been computed.
                    if (withDebug)
                        row[aps.aicm(292875)] = aps.aicm(292890);
                }



                // Keeps the first row for each distinct value of an integer column, and Field<int>
                // throws on a DBNull value.
                processDataRowsUpdate = filteredRows.GroupBy(r => r.Field<int>(aps.aicm(318565))).Select(g => g.First()).ToList();

                List<DataRow> combinedRows = new List<DataRow>();
                combinedRows.AddRange(processDataRowsUpdate);
                // Group representatives come first, followed by every row, so rows with keys 1, 1,
                // 2 give five rows: 1, 2, 1, 1, 2.
                combinedRows.AddRange(filteredRows.AsEnumerable());

                // CopyToDataTable throws on an empty sequence, and the Count check above prevents
                // that case.
                dv = combinedRows.CopyToDataTable().AsDataView();

                e.Data.Add(aps.aicm(292875), dv);
                e.Data.Add(aps.aicm(292917), dv);
            }

        }

        void UpdateAdditionalInfos(ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e, HashSet<int> proc, HashSet<int> ln, HashSet<int> ws, HashSet<int> res)
        {
            // The cast requires e.Connection to be a ConnectionMsSql, and the result is kept in
            // ttx for the fallback below.
            ttx = Operation_Factory.GetAggregateOperationTimeForProductionScheduling(proc, ln, ws, res, (ConnectionMsSql)e.Connection);

            // Loading of the clonedDt
            var additionalInfosForProjectSchedulingClonedDt = ((DataTable)ttx).Clone();

            // A column's DataType can only be changed while the table has no rows, which holds
            // here because the clone is empty.
            additionalInfosForProjectSchedulingClonedDt.Columns[aps.aicm(262967)].DataType = typeof(string);
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262930), typeof(int)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262547), typeof(int)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262147), typeof(double)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(292939), typeof(int)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262627), typeof(int)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262592), typeof(string)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(262188), typeof(int)));
            additionalInfosForProjectSchedulingClonedDt.Columns.Add(new DataColumn(aps.aicm(263393), typeof(int)));

            // A null week is passed here, while the weekly tables pass the week they query.
            var completedDt = FillCompletedTableInfo(additionalInfosForProjectSchedulingClonedDt, ttx, null);


            // The loading logic
            DataView dv = null;

            if (completedDt.Rows.Count > 0) { 
            // Picks the first row for each combination of four column values.
            var resultClonedProcess = from r in completedDt.AsEnumerable()
                           group r by new { IdLot = r[aps.aicm(318530)], IdStatus = r[aps.aicm(318546)], IdCfgA = r[aps.aicm(318627)], IdProcess = r[aps.aicm(318634)] }
                                    into lg
                                    select lg.First();

            var groupedRowsProcess = resultClonedProcess.ToList<DataRow>();

            // Picks the first row per value of one integer column, and these rows are appended
            // after the four-column groups.
            var resultCloned = from r in completedDt.AsEnumerable()
                               group r by new { IdLot = r.Field<int>(aps.aicm(318653)) }
                                    into lg
                               select lg.First();

            var groupedRows = resultCloned.ToList<DataRow>();
            groupedRowsProcess.AddRange(groupedRows);


            // dv is threaded through every call, so each project row sees the previous result and
            // the last returned view is kept.
            foreach (var projectTableRow in _dalProjectTable)
            {
             dv = UpdateOperationTimeForProjectSchedulingForOperation(
             dv, completedDt, additionalInfosForProjectSchedulingClonedDt, groupedRowsProcess, (Project_Row)projectTableRow);
                   
            }
            }
            // If there were no rows, or no project rows, the unprocessed ttx table is used
            // instead.
            if (dv == null)
                dv = ttx.AsDataView();



            e.Data.Add(aps.aicm(262967), dv);
     
           e.Data.Add(aps.aicm(262147), dv);
           e.Data.Add(aps.aicm(292939), dv);
           e.Data.Add(aps.aicm(262627), dv);
           e.Data.Add(aps.aicm(262592), dv);

            // Positions 0 to 3 are requested, so _weekOfMonth must hold at least four entries.
            for (int i = 0; i < 4; i++)
            {
                var r = new
                {
                    dataTable = GetOperationLoadForEachWeek(completedDt, proc, ln, ws, res, i)
                };

                List<SP_DataRow> spttDSRows = new List<SP_DataRow>();

                foreach (SP_DataRow itemDataRow in r.dataTable.Rows)
                {
                    spttDSRows.Add(itemDataRow);
                }

                spttDSRows.AsEnumerable()
                 .GroupBy(row => new
                 {
                     IdLot = row[aps.aicm(318347)],
                     IdMachine = row[aps.aicm(318365)],
                     IdProcess = row[aps.aicm(318446)],
                     IdDepartmentMachine = row[aps.aicm(318453)],
                     WeekOfYear = row[aps.aicm(318405)]
                 })
                 .Select(g => g.First())
                 .ToList();


                // The key is a fixed prefix plus the week's 1-based position, so i = 0 gives the
                // prefix followed by "1".
                var nameColumnList = aps.aicm(262250) + (i + 1).ToString();

                if (r.dataTable != null)
                {
                    // Renaming the column to the key gives each weekly view its own column name,
                    // matching the key it is added under.
                    r.dataTable.Columns[aps.aicm(262967)].ColumnName = nameColumnList;
                    e.Data.Add(nameColumnList, r.dataTable.AsDataView());
                }
            }

        }
    }
}
