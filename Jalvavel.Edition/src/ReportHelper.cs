/*
 * Static helpers that build report formula text: a qualified table.field name, a DATE(...)
 * expression, and a record filter put together from a report's XML parameter list and the values a
 * ReportContext holds.
 */
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Edition
{
    public static class ReportHelper
    {
        // The report parameter whose entries name the tables the period filter applies to; the Cr2 wrapper names it so.
        public const string DefaultReportParamName = "LIST_TABLE_DATE";

        /// <summary>
        /// Joins the two parts with a dot, e.g. ORDERS and QTY give ORDERS.QTY; a null part becomes
        /// empty text.
        /// </summary>
        public static string GetTableField(string tableName, string tableFieldName)
        {
            // ReSharper disable once SpecifyACultureInStringConversionExplicitly
            return string.Format("{0}.{1}", tableName, tableFieldName);
        }

        /// <summary>
        /// Writes the six components as plain integers in year, month, day, hour, minute, second
        /// order, with no zero padding and no milliseconds.
        /// </summary>
        public static string GetDate(DateTime dateTime)
        {
            return string.Format("DATE({0},{1},{2},{3},{4},{5})", dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        /// <summary>
        /// Each XML parameter that the context also holds and that names a table adds one
        /// condition, with the parameter name as the field, and the conditions are joined with AND.
        /// For example, A on table T with integer list 1,2 and B on table U with value 5 give T.A
        /// IN (1,2) AND U.B = 5. A null parse result or no match yields an empty string.
        /// </summary>
        public static string MatchParametersInFilterString(string xmlParam, ReportContext context)
        {
            var filter = "";
            var bradavanRptParam = ReportParam.ParseXML(xmlParam);
            if (bradavanRptParam != null)
            {
                foreach (var rptParam in bradavanRptParam)
                {
                    var ctxParam = context.GetParam(rptParam.Name);
                    if (ctxParam != null)
                    {
                        if (string.IsNullOrEmpty(rptParam.TableName))
                            continue;
                        if (filter.Length > 0)
                            filter += " AND ";
                        filter += rptParam.TableName + '.';
                        // An IntegerList value is cast to int[], so any other value type throws
                        // InvalidCastException; all other parameter types are written through
                        // ToString without quoting.
                        if (ctxParam.Type == ReportParamType.IntegerList)
                            filter = filter + rptParam.Name + " IN (" + string.Join(",",(int[])  ctxParam.Value ) + ")";
                        else
                            filter = filter + rptParam.Name + " = " + ctxParam.Value.ToString();
                    }
                }
            }
            return filter;
        }
    }
}
