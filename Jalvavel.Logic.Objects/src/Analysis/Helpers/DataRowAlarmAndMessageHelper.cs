/*
 * Extension methods that read alarm and message statistics out of DataRow objects. Date lookups
 * try the column RecordDate and then rec_date. The period match parses that value as an integer
 * into a DateTime and keeps rows whose date lies within the inclusive start and end. The
 * MatchDataRows overloads build filtered lists by period and workstation, and the Compute methods
 * sum the AlarmHours, MessageHours, AlarmCount and MessageCount columns of the rows they receive.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Logic.Objects.Analysis.Helpers
{
    public static class DataRowAlarmAndMessageHelper
    {
        /// <summary>
        /// Returns the raw cell, which can be DBNull, or null when the row is null or no candidate
        /// column exists. A forced column name replaces the candidates entirely, with no fallback
        /// to RecordDate or rec_date.
        /// </summary>
        public static object GetDataRowRecordDate(this DataRow dataRow, string forcedColumnName = null)
        {
            string[] possibleDateColumns = new string[]
            {
                "RecordDate",
                "rec_date"
            };

            // Entry parameters checking
            if (dataRow is null) return null;

            // Check if column name is provided
            if (forcedColumnName is null)
            {
                // If not use defined column
                foreach(var possibleColumn in possibleDateColumns)
                {
                    // The first match wins, so a table with both columns always yields RecordDate.
                    if(dataRow.Table.Columns.Contains(possibleColumn))
                    {
                        return dataRow[possibleColumn];
                    }
                }
            }
            else
            {
                if(dataRow.Table.Columns.Contains(forcedColumnName))
                {
                    return dataRow[forcedColumnName];
                }
            }

            return null;
        }


        /// <summary>
        /// Uses the same candidate order as GetDataRowRecordDate but returns the column itself, and
        /// offers no forced column name.
        /// </summary>
        public static DataColumn GetDataRowDateColumn(this DataRow dataRow)
        {
            string[] possibleDateColumns = new string[]
            {
                "RecordDate",
                "rec_date"
            };

            // Entry parameters checking
            if (dataRow is null) return null;

            foreach (var possibleColumn in possibleDateColumns)
            {
                if (dataRow.Table.Columns.Contains(possibleColumn))
                {
                    return dataRow.Table.Columns[possibleColumn];
                }
            }

            return null;
        }


        /// <summary>
        /// A workstationId of 0 or less skips the workstation test, so only the period filters. The
        /// result is a new list built during the call, so items added to the source sequence
        /// afterwards are not reflected.
        /// </summary>
        public static IEnumerable<DataRow> MatchDataRows(this IEnumerable<DataRow> dataRows, (DateTime PeriodStart, DateTime PeriodEnd) dates, int workstationId = -1)
        {
            var matchingRows = new List<DataRow>();

            foreach (var dataRow in dataRows)
            {
                if (!IsThisDataRowMatchingPeriodType(dates, dataRow)) continue;

                // Workstation check
                if (workstationId > 0)
                {
                    // This overload reads the workstation from the WorkstationId column, while the
                    // workstation-only overload reads wn_id.
                    if (dataRow["WorkstationId"].ToInt32(0) != workstationId) continue;
                }

                matchingRows.Add(dataRow);
            }

            return matchingRows.AsEnumerable<DataRow>();
        }


        /// <summary>
        /// Filters by workstation only, with no period test. A workstationId of 0 or less returns
        /// every row in a new list.
        /// </summary>
        public static IEnumerable<DataRow> MatchDataRows(this IEnumerable<DataRow> dataRows, int workstationId)
        {
            var matchingRows = new List<DataRow>();

            foreach (var dataRow in dataRows)
            {
                // Workstation check
                if (workstationId > 0)
                {
                    if (dataRow["wn_id"].ToInt32(0) != workstationId) continue;
                }

                matchingRows.Add(dataRow);
            }

            return matchingRows.AsEnumerable<DataRow>();
        }


        /// <summary>
        /// Public form of the period test. The private overload at the end of the class has the
        /// same logic with the parameters swapped, and MatchDataRows calls that one.
        /// </summary>
        public static bool IsThisDataRowMatchingPeriodType(this DataRow dataRow, (DateTime PeriodStart, DateTime PeriodEnd) dates)
        {
            DateTime startPeriodDate = dates.PeriodStart;
            DateTime endPeriodDate = dates.PeriodEnd;

            // Rows with no date value are rejected before any parsing is attempted.
            if (GetDataRowRecordDate(dataRow).IsNullOrDbNull()) return false;

            // The date cell is looked up a second time and converted to int before
            // DateAnalysisHelper.ParseDate turns it into a DateTime.
            DateTime dbRowDate = DateAnalysisHelper.ParseDate(GetDataRowRecordDate(dataRow).ToInt32(0));

            // Both bounds are inclusive, so a row dated exactly at PeriodStart or PeriodEnd
            // matches.
            return startPeriodDate <= dbRowDate && endPeriodDate >= dbRowDate;
        }


        /// <summary>
        /// An empty sequence gives (0, 0). Every row must have both columns, since DataRow throws
        /// when indexed by a column name its table lacks.
        /// </summary>
        public static (double AlarmHours, double MessageHours) ComputeFeedbackAlarmsAndMessagesHours(this IEnumerable<DataRow> dataRows)
        {
            double alarmHours = 0;
            double messageHours = 0;

            foreach (var dr in dataRows)
            {
                alarmHours += dr["AlarmHours"].ToDouble(0);
                messageHours += dr["MessageHours"].ToDouble(0);
            }

            return (alarmHours, messageHours);
        }


        public static (int AlarmCount, int MessageCount) ComputeFeedbackAlarmsAndMessageCount(this IEnumerable<DataRow> dataRows, Func<DataRow, bool> predicate = null)
        {
            int alarmCount = 0;
            int messageCount = 0;

            // With a predicate, rows that fail it add nothing. Each Aggregate walks the sequence
            // separately, so the rows are enumerated twice and the predicate runs twice per row.
            if(!(predicate is null))
            {
                alarmCount = dataRows.Aggregate(alarmCount, (total, dr) => predicate(dr) ? total + dr["AlarmCount"].ToInt32(0) : total);
                messageCount = dataRows.Aggregate(messageCount, (total, dr) => predicate(dr) ? total + dr["MessageCount"].ToInt32(0) : total);
            }
            else
            {
                alarmCount = dataRows.Aggregate(alarmCount, (total, dr) => total + dr["AlarmCount"].ToInt32(0));
                messageCount = dataRows.Aggregate(messageCount, (total, dr) => total + dr["MessageCount"].ToInt32(0));
            }

            return (alarmCount, messageCount);
        }


        /// <summary>
        /// A null collection returns null rather than an empty sequence, so callers must check
        /// before enumerating.
        /// </summary>
        public static IEnumerable<DataRow> ToDataRowCollection(this DataRowCollection dataRowCollection)
        {
            if (!(dataRowCollection is null))
            {
                var dataRows = new List<DataRow>();

                foreach(DataRow dataRow in dataRowCollection)
                {
                    dataRows.Add(dataRow);
                }

                return dataRows.AsEnumerable();
            }

            return null;
        }

        /// <summary>
        /// Same check as the public IsThisDataRowMatchingPeriodType. MatchDataRows passes the tuple
        /// first, which selects this overload.
        /// </summary>
        private static bool IsThisDataRowMatchingPeriodType((DateTime PeriodStart, DateTime PeriodEnd) dates, DataRow dataRow)
        {
            DateTime startPeriodDate = dates.PeriodStart;
            DateTime endPeriodDate = dates.PeriodEnd;

            if (GetDataRowRecordDate(dataRow).IsNullOrDbNull()) return false;

            DateTime dbRowDate = DateAnalysisHelper.ParseDate(GetDataRowRecordDate(dataRow).ToInt32(0));

            return startPeriodDate <= dbRowDate && endPeriodDate >= dbRowDate;
        }
    }
}
