/*
 * Loads the data behind one dashboard gadget and turns it into either a chart or a list of
 * indicators. OnRun walks the gadget's parameter items in order. For each item it reuses rows
 * fetched earlier or builds one SQL query from the value row, the regroup row and the active
 * filters, then runs it. The rows then feed either LoadSerie, which adds a series to a single
 * chart shared by all items, or LoadIndicator. The private fields are shared state across these
 * calls: m_Param, the comparison flag, the running command and the collected exceptions.
 */
#region Usings

using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ElnoRa.Chart.Xy;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using NormeLin;
using NormeLin.Plm.Analysis.Filters;
using NormeLin.Plm.Analysis.Gadget;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetFilterDef;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Plm.Analysis.GadgetValues;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

#endregion Usings

namespace Jalvavel.Processes.Plm.Analysis {

    /// <summary>
    /// Runs as an ApplicationProcess. Every helper below reads m_Param, so none of them can be used
    /// before OnRun has stored the run parameters.
    /// </summary>
    public class GadgetLoader
        : ApplicationProcess<GadgetLoaderArgs, GadgetLoaderResult>, IDisposable {

        /// <summary>
        /// Set at the start of OnRun. It gives every helper access to the filters, the gadget row,
        /// the company id and the optimisation switches.
        /// </summary>
        private RunParam<GadgetLoaderArgs, GadgetLoaderResult> m_Param;

        /// <summary>
        /// When true, the WHERE clause uses the comparison dates instead of the current period. It
        /// must be set before BuildSqlQuery is called, because AddConditionAndFilterToQuery reads
        /// it while the query text is built.
        /// </summary>
        private bool m_bIsComparisonLoading = false;

        /// <summary>
        /// Created once per run in OnRun. Before each item is processed, its SP_Type and SP_Unite
        /// are set, and GetSerieName reads them for the indicator's name and unit suffix.
        /// </summary>
        private ValvoNia.Base.Tools.UnitConverter converter;

        /// <summary>
        /// The last command sent to the database, so CheckCancelled can cancel it. OnRun sets it
        /// back to null after each item.
        /// </summary>
        private System.Data.Common.DbCommand m_DbCommand;

        /// <summary>
        /// Query-build errors collected during the run instead of aborting it. They are copied onto
        /// the result at the end of OnRun.
        /// </summary>
        private List<Exception> m_Exceptions;

        /// <summary>
        /// Incremented once per query in CreateBaseData and written to the log when OnRun finishes.
        /// </summary>
        private int m_QueriesCount;

        #region Properties

        public override string Name {
            get { return "Sp.Gadget.Loader"; }
        }

        /// <summary>
        /// Used as the prefix of the start, cancel and end log lines.
        /// </summary>
        public override string Text {
            get { return "Chargement des gadgets"; }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Gère l'annulation de la tâche
        /// </summary>
        /// <returns></returns>
        private bool CheckCancelled() {
            // When Cancel is set, this logs the cancel, cancels the command in m_DbCommand if
            // there is one, raises the cancel event and returns true. Callers must stop their loop
            // when it returns true.
            if (Cancel) {
                OnLog(LogEventType.Verbose, $"{Text} : Annulation", "");
                // m_DbCommand is null between items, because OnRun clears it after each one, so
                // there may be no query to cancel.
                if (m_DbCommand != null) {
                    OnLog(LogEventType.Console, $"Annulation de la requête en cours.", "");
                    m_DbCommand.Cancel();
                }
                OnCancelled("");
                return true;
            }
            return false;
        }

        /// <summary>
        ///  Remet le compteur d'avancement à zéro
        /// </summary>
        private void ResetNbProcessed() {
            NbProcessed = 0;
        }

        /// <summary>
        /// True only when comparison filters are present, the gadget has a comparison mode, and the
        /// gadget is not a pie. When true, indicators load a second, previous-period result set,
        /// and series points are tagged with the value name.
        /// </summary>
        private bool IsCountFilter() {
            return m_Param.Args.Filters.HasComparisonFilters() &&
                   m_Param.Args.GadgetRow.Comparison != GadgetComparison.None &&
                   m_Param.Args.GadgetRow.GadgetType != GadgetType.Pie;
        }

        /// <summary>
        /// Builds the SELECT text in this order: grouping columns, value column, FROM, optional
        /// regroup join, WHERE from the filters plus company filter, the row's own condition, then
        /// GROUP BY and ORDER BY. With columnsToSelect set, several value columns are selected at
        /// once, each under its own name. Throws GadgetInvalidRegroupException when the value table
        /// lacks the regroup id column.
        /// </summary>
        private string BuildSqlQuery(
            GadgetValues_Row values,
            GadgetRegroup_Row regroup,
            string[] columnsToSelect = null
        ) {

            #region Variables

            // Stays None when there is no regroup row. The query is then neither grouped nor
            // ordered.
            RegroupDateMode dateRegroupMode = RegroupDateMode.None;
            string sSqlQuery = string.Empty;

            if (regroup != null) {
                dateRegroupMode = regroup.GetDateRegroupementype();
            }

            // The value table name. It is also compared with the literals PIE and 24TPS further
            // down to add table-specific joins and conditions.
            string tableName = values.GVL_TBL.ToString();

            #endregion Variables

            #region Begin query

            sSqlQuery += "SELECT  " + Environment.NewLine;

            #region Ajout Chp SELECT

            // Date regroups select year, month and day parts, with 0 for the parts a mode does not
            // use, plus the raw date column. Other regroups select the regroup table's name column
            // as in_name.
            if (regroup != null) {
                if (dateRegroupMode == RegroupDateMode.Day) {
                    sSqlQuery += string.Format("YEAR({0}) AS YEAR,MONTH({0}) AS MONTH,DAY({0}) AS DAY, {0},", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Week) {
                    sSqlQuery += string.Format("YEAR({0}) AS YEAR,DATEPART(WEEK, {1}) AS WEEK, 0 AS DAY, {1},", StringFunctions.GetTableField(values.GVL_TBL, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Month) {
                    sSqlQuery += string.Format("YEAR({0}) AS YEAR,MONTH({0}) AS MONTH,  0 AS DAY, {0},", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(values.GVL_TBL, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Year) {
                    sSqlQuery += string.Format("YEAR({0}) AS YEAR, 0 AS MONTH, 0 AS DAY, {0},", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else {
                    // The regroup table is only joined further down when dateRegroupMode is None,
                    // which is exactly this branch.
                    sSqlQuery += " " + StringFunctions.GetTableField(regroup.GRE_TBL, regroup.GRE_CLM_NAM) + " as in_name," + Environment.NewLine;
                }
            }
            else {
                // Without a regroup, an empty in_name column is still selected, so readers of
                // in_name find it. LoadSerie labels it Non défini, and IndicatorTable stops after
                // the first row whose name is blank.
                sSqlQuery += "'' as in_name," + Environment.NewLine;
            }

            // Optimised path from ProcessGadgets. Each column is aliased by its own name, so
            // readers later look values up by GVL_CLM instead of COLUMN_VALUE.
            if (columnsToSelect != null && columnsToSelect.Length > 0) {
                sSqlQuery += String.Join(", ", columnsToSelect.Select(colName => {
                    return " " + StringFunctions.GetTableField(tableName, colName) + " as " + colName + " " + Environment.NewLine;
                }));
            }
            else if (values.StartByAggregateFunc()) {
                // An expression that starts with an aggregate function is inserted as written,
                // without a table prefix.
                sSqlQuery += " " + values.GVL_CLM.ToString() + " AS COLUMN_VALUE" + Environment.NewLine;
            }
            else if (values.GVL_NAM.ToString() == "HEURE") {
                // The #TBL# placeholder is replaced by the table name and a dot. For example,
                // SUM(#TBL#X) on table T becomes SUM(T.X).
                sSqlQuery += " " + values.GVL_CLM.ToString().Replace("#TBL#", tableName + ".") + " AS COLUMN_VALUE  " + Environment.NewLine;
            }
            else if (values.GVL_NAM.ToString() == "FREQUENCE%" || values.GVL_NAM.ToString() == "SPMAX") {
                // These two value names select the constant 100.0 rather than a table column.
                sSqlQuery += "100.0 AS COLUMN_VALUE" + Environment.NewLine;
            }
            else {
                // Default case: the value column qualified by its table, aliased COLUMN_VALUE.
                sSqlQuery += " " + StringFunctions.GetTableField(tableName, values.GVL_CLM) + " AS COLUMN_VALUE " + Environment.NewLine;
            }

            #endregion Ajout Chp SELECT

            sSqlQuery += "FROM" + Environment.NewLine;
            sSqlQuery += " " + tableName + Environment.NewLine;

            // Only a non-date regroup needs its own table. That table is joined on the id column
            // of the same name in both tables.
            if (regroup != null && dateRegroupMode == RegroupDateMode.None) {
                string idGrp = StringFunctions.GetTableField(regroup.GRE_TBL, regroup.GRE_CLM_ID);
                string idSql = StringFunctions.GetTableField(tableName, regroup.GRE_CLM_ID);
                // The column must exist in the value table for the join to work. Otherwise the
                // gadget's regroup cannot apply to this table, and the exception ends this query
                // build.
                if (DataField(tableName, regroup.GRE_CLM_ID.ToString())) {
                    sSqlQuery += " INNER JOIN " + regroup.GRE_TBL.ToString() + " ON " + idGrp + " = " + idSql + Environment.NewLine;
                }
                else {
                    // In OnRun and AddCompanyAndGadgetFilterAndFilterRegroupment, this exception
                    // is caught and collected, and the item gets no data.
                    throw new GadgetInvalidRegroupException(tableName, regroup.GRE_NAM.ToStringValue(null));
                }
            }

            #region Ajout clause WHERE

            // join is filled by reference from the IdList filters, and by the PIE company join
            // below. It is written into the query only when there is a WHERE clause.
            string join = null;
            string companyFilter = null;
            string where = AddConditionAndFilterToQuery(tableName, ref join);

            // A company id above zero adds the company restriction with AND after the filter
            // conditions.
            if (m_Param.Args.CpyId > 0) {
                companyFilter = GadgetFilterDef_Factory.GetCompanyFilter(tableName, m_Param.Args.CpyId);

                // For PIE, the company filter needs the CTE table. The join is added only if the
                // query text does not already contain it, for example from a regroup on CTE.
                if (tableName == "PIE") {
                    if (!sSqlQuery.Contains("INNER JOIN CTE")) {
                        join = join + Environment.NewLine + " INNER JOIN CTE ON CTE.CTE_LIEN = PIE.PIE_LIEN AND CTE_TABLE = 'PIE' ";
                    }
                }

                // where is never null here, because AddConditionAndFilterToQuery starts from an
                // empty string, so the empty-string test is enough.
                if (where != string.Empty) {
                    where += " AND " + Environment.NewLine;
                }

                where += companyFilter;
            }

            // The collected join goes between FROM and WHERE. When where is empty, no join text is
            // written at all.
            if (!string.IsNullOrEmpty(where)) {
                if (join != null) {
                    sSqlQuery += join + Environment.NewLine;
                }

                sSqlQuery += "WHERE" + Environment.NewLine;
                sSqlQuery += where;

                // For the 24TPS table, an extra PFA_ENS restriction is added. It is skipped when
                // the row's condition or the query already mentions PFA_ENS, so the restriction
                // appears only once.
                if (tableName == "24TPS") {
                    if (values.GVL_CONDITION.IsNullOrDbNull() || !values.GVL_CONDITION.ToString().Contains("PFA_ENS")) {
                        if (!sSqlQuery.Contains("PFA_ENS")) {
                            sSqlQuery += " AND PFA_ENS IN (SELECT ENS_ID FROM MNU INNER JOIN ENS ON ENS_NUMERO = MNU_NUMERO  WHERE MNU_TYP = 1) ";
                        }
                    }
                }
            }

            // The value row's own condition is appended last. It opens the WHERE clause itself
            // when the filters produced none.
            if (!values.GVL_CONDITION.IsNullOrDbNull()) {
                if (string.IsNullOrWhiteSpace(where)) {
                    sSqlQuery += "WHERE" + Environment.NewLine;
                }
                else {
                    sSqlQuery += " AND " + Environment.NewLine;
                }

                sSqlQuery += " " + values.GVL_CONDITION.ToString() + Environment.NewLine;
            }

            #endregion Ajout clause WHERE

            // Every regroup groups by the same expressions it selected, except the value column,
            // which is expected to be aggregated or constant.
            if (regroup != null) {
                sSqlQuery += "GROUP BY" + Environment.NewLine;

                if (dateRegroupMode == RegroupDateMode.Day) {
                    sSqlQuery += string.Format("YEAR({0}),MONTH({0}),DAY({0}), {0}", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(values.GVL_TBL, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Week) {
                    sSqlQuery += string.Format("YEAR({0}),DATEPART(WEEK, {1}), {1}", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Month) {
                    sSqlQuery += string.Format("YEAR({0}),MONTH({0}), {0}", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Year) {
                    sSqlQuery += string.Format("YEAR({0}), {0}", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else {
                    // Non-date regroups group by the name column and get no ORDER BY, so their row
                    // order is left to the database.
                    sSqlQuery += " " + StringFunctions.GetTableField(regroup.GRE_TBL, regroup.GRE_CLM_NAM) + Environment.NewLine;
                }

                // Date regroups are ordered chronologically by year, then week, month or day, so
                // chart points come out in date order.
                if (dateRegroupMode == RegroupDateMode.Day) {
                    sSqlQuery += string.Format("ORDER BY YEAR({0}),MONTH({1}),DAY({2})", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Week) {
                    sSqlQuery += string.Format("ORDER BY YEAR({0}),DATEPART(WEEK, {1})", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Month) {
                    sSqlQuery += string.Format("ORDER BY YEAR({0}),MONTH({1})", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE), StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
                else if (dateRegroupMode == RegroupDateMode.Year) {
                    sSqlQuery += string.Format("ORDER BY YEAR({0})", StringFunctions.GetTableField(tableName, values.GVL_REGROUP_DATE)) + Environment.NewLine;
                }
            }

            #endregion Begin query

            // No parameters are used. Every value, date and list is written directly into the
            // text.
            return sSqlQuery;
        }

        /// <summary>
        /// Construit la condition des filtres du gadget ainsi que celle de la période de comparaison
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="sql">Jointure éventuellement nécessaire aux filtres</param>
        /// <returns></returns>
        private string AddConditionAndFilterToQuery(string tableName, ref string sql) {
            // sLocalWhere collects id, string and period conditions. conditionFilter collects
            // start and end date conditions, which the comparison block below may replace
            // completely.
            string sLocalWhere = string.Empty;
            string conditionFilter = string.Empty;

            #region Filtres de Gadget

            // Filters are keyed by filter id. Each key is looked up together with the gadget id to
            // find its definition row, and keys without a definition row are ignored.
            foreach (var kvp in m_Param.Args.Filters) {
                var filter = m_Param.Args.GadgetFilterTable.FindPrimaryKey(m_Param.Args.GadgetRow.GAD_ID, kvp.Key);
                if (filter != null) {
                    // A filter defined on another table is skipped. The exception is the PIE
                    // table, which still accepts filters on the FREQ_UNIT column. A blank
                    // definition table means the filter applies to any table.
                    if (!string.Equals(tableName, filter.GFL_TBL.ToString().Trim()) && !string.IsNullOrWhiteSpace(filter.GFL_TBL.ToString())) {
                        if (!string.Equals(tableName, "PIE") || !string.Equals(filter.GFL_CLM.ToString(), "FREQ_UNIT")) {
                            continue;
                        }
                    }

                    GadgetFilterType filterType = filter.FilterType;
                    if (filterType == GadgetFilterType.StartDate || filterType == GadgetFilterType.EndDate) {
                        GadgetDateTimeFilter dateFilter = kvp.Value as GadgetDateTimeFilter;
                        // The value's date type and the definition's filter type are compared as
                        // integers, so the start and end values of the two enums must stay
                        // aligned.
                        if (dateFilter != null && (int)dateFilter.Type == (int)filterType) {
                            if (conditionFilter != string.Empty) {
                                conditionFilter += " AND " + Environment.NewLine;
                            }

                            // The date is written without zero padding, in the same layout as
                            // GetDateFilterString. For example, month 3 and minute 7 appear as 3
                            // and 7.
                            string dateQueryValue = string.Format("'{0}-{1}-{2} {3}:{4}:{5}'", dateFilter.DateTime.Year, dateFilter.DateTime.Month, dateFilter.DateTime.Day, dateFilter.DateTime.Hour, dateFilter.DateTime.Minute, dateFilter.DateTime.Second);
                            string operand = " >";

                            if (dateFilter.Type == GadgetDateTimeFilterType.EndDate) {
                                operand = " < ";
                            }

                            // Column choice: a blank definition table uses the value table's DATE
                            // column. On PIE, a blank definition column uses PIE_DATE. Otherwise
                            // the definition's own table and column are used.
                            if (tableName != "PIE" && string.IsNullOrWhiteSpace(filter.GFL_TBL.ToString())) {
                                conditionFilter += " " + StringFunctions.GetTableField(tableName, "DATE") + operand + dateQueryValue + Environment.NewLine;
                            }
                            else if (tableName == "PIE" && string.IsNullOrWhiteSpace(filter.GFL_CLM.ToString())) {
                                conditionFilter += " " + StringFunctions.GetTableField("PIE", "PIE_DATE") + operand + dateQueryValue + Environment.NewLine;
                            }
                            else {
                                conditionFilter += " " + StringFunctions.GetTableField(filter.GFL_TBL, filter.GFL_CLM) + operand + dateQueryValue + Environment.NewLine;
                            }
                        }
                    }
                    else if (filterType == GadgetFilterType.IdList) {
                        GadgetIdListFilter idListFilter = kvp.Value as GadgetIdListFilter;

                        if (idListFilter != null) {
                            String tblName = filter.GFL_TBL.ToString();
                            // On PIE, the id list is applied to the PIE table whatever table the
                            // definition names.
                            if (tableName == "PIE") {
                                tblName = tableName;
                            }
                            String clmName = filter.GFL_CLM.ToString();
                            // A column given as table.column, with a link column in GFL_CLM2,
                            // filters that other table through a join. For example, GFL_CLM A.B,
                            // GFL_CLM2 L and GFL_TBL T give INNER JOIN A ON A.L = T.L plus A.B IN
                            // (...).
                            if (filter.GFL_CLM.ToStringValue(string.Empty).Contains('.') && !string.IsNullOrWhiteSpace(filter.GFL_CLM2.ToStringValue(string.Empty))) {
                                var columns = filter.GFL_CLM.ToStringValue(string.Empty).Trim().Split('.');
                                tblName = columns[0];
                                clmName = columns[1];
                                string sTblLink = filter.GFL_CLM2.ToStringValue(null);
                                // The join is assigned, not appended, so only the last IdList
                                // filter of this kind keeps its join.
                                sql = string.Format("INNER JOIN {0} ON {1}.{2} = {3}.{4}", tblName, tblName, sTblLink, filter.GFL_TBL, sTblLink);
                            }
                            // An empty list string adds no condition, so an unselected list does
                            // not restrict the rows.
                            string filterList = idListFilter.GetFilterString();
                            if (!string.IsNullOrEmpty(filterList)) {
                                if (sLocalWhere != string.Empty) {
                                    sLocalWhere += " AND " + Environment.NewLine;
                                }

                                sLocalWhere += " " + StringFunctions.GetTableField(tblName, clmName) + " IN " + filterList + " " + Environment.NewLine;
                            }
                        }
                    }
                    else if (filterType == GadgetFilterType.String) {
                        GadgetStringListFilter stringListFilter = kvp.Value as GadgetStringListFilter;
                        if (stringListFilter != null) {
                            string filterList = stringListFilter.GetFilterString();
                            if (!string.IsNullOrEmpty(filterList)) {
                                if (sLocalWhere != string.Empty) {
                                    sLocalWhere += " AND " + Environment.NewLine;
                                }

                                sLocalWhere += " " + StringFunctions.GetTableField(filter.GFL_TBL, filter.GFL_CLM) + " IN " + filterList + " " + Environment.NewLine;
                            }
                        }
                    }
                    else if (filterType == GadgetFilterType.Period) {
                        // A period filter always adds a start condition with >= and an end
                        // condition with < on two columns. The end bound is therefore excluded.
                        GadgetPeriodFilter periodFilter = kvp.Value as GadgetPeriodFilter;
                        if (periodFilter != null) {
                            if (sLocalWhere != string.Empty) {
                                sLocalWhere += " AND " + Environment.NewLine;
                            }

                            // CalcDates recomputes the period from its definition unless the
                            // caller asked to keep the dates already stored in the filter.
                            if (!m_Param.Args.SuspendPeriodCalc) {
                                periodFilter.CalcDates();
                            }

                            var startDate = periodFilter.StartDate;
                            var endDate = periodFilter.EndDate;

                            // While the comparison rows are being loaded, the same period is
                            // shifted to its comparison dates.
                            if (m_bIsComparisonLoading) {
                                periodFilter.CalcComparisonDates();

                                startDate = periodFilter.ComparisonStartDate;
                                endDate = periodFilter.ComparisonEndDate;
                            }

                            string startDateQueryValue = GetDateFilterString(startDate);
                            string endDateQueryValue = GetDateFilterString(endDate);

                            string tableFilter = filter.GFL_TBL.ToStringValue(null);
                            string colName = filter.GFL_CLM.ToStringValue(null);
                            string colName2 = filter.GFL_CLM2.ToStringValue(null);
                            // With no table on the definition, the value table is used. The
                            // factory then supplies the pair of start and end columns for that
                            // table.
                            if (string.IsNullOrWhiteSpace(tableFilter)) {
                                tableFilter = tableName;

                                var columns = GadgetFilterDef_Factory.GetFilterParams(filterType, tableName);
                                colName = columns.Item1;
                                colName2 = columns.Item2;
                            }

                            sLocalWhere += " " + StringFunctions.GetTableField(tableFilter, colName) + " >= " + startDateQueryValue + " " + Environment.NewLine;
                            sLocalWhere += " AND " + StringFunctions.GetTableField(tableFilter, colName2) + " < " + endDateQueryValue + " " + Environment.NewLine;
                        }
                    }
                }
            }

            #endregion Filtres de Gadget

            #region filtre de comparaison avancée

            //On récupère les début et fin de date de la comparaison
            if (m_Param.Args.Filters.ContainsKey(1) && m_Param.Args.Filters.ContainsKey(2)) {

                // Filters 1 and 2 together stand for the comparison start and end. Their range
                // replaces any start or end date conditions gathered above.
                conditionFilter = null;
                var firstRow = m_Param.Args.GadgetFilterTable.FindPrimaryKey(m_Param.Args.GadgetRow.GAD_ID, 1);
                var secondRow = m_Param.Args.GadgetFilterTable.FindPrimaryKey(m_Param.Args.GadgetRow.GAD_ID, 2);

                // On créé le filtre par période de comparaison
                m_Param.Args.Filters.InitializeStartEndDateFilter(m_Param.Args.GadgetRow.Comparison);

                // InitializeStartEndDateFilter is called first, using the gadget's comparison
                // mode, and these dates are read from the filter it builds.
                var startDate = m_Param.Args.Filters.StartEndDateFilter.StartDate;
                var endDate = m_Param.Args.Filters.StartEndDateFilter.EndDate;
                // Comparison loading switches to the shifted dates, as in the period branch.
                if (m_bIsComparisonLoading) {
                    m_Param.Args.Filters.StartEndDateFilter.CalcComparisonDates();

                    startDate = m_Param.Args.Filters.StartEndDateFilter.ComparisonStartDate;
                    endDate = m_Param.Args.Filters.StartEndDateFilter.ComparisonEndDate;
                }

                string startDateQueryValue = GetDateFilterString(startDate);
                string endDateQueryValue = GetDateFilterString(endDate);

                string firstTableName = firstRow.GFL_TBL.ToStringValue(null);
                string firstColumnName = firstRow.GFL_CLM.ToStringValue(null);

                string secondTableName = secondRow.GFL_TBL.ToStringValue(null);
                string secondColumnName = secondRow.GFL_CLM.ToStringValue(null);

                // Blank tables on definitions 1 and 2 fall back to the value table and to the
                // factory's default start and end columns for it.
                if (string.IsNullOrWhiteSpace(firstTableName)) {
                    firstTableName = tableName;
                    firstColumnName = GadgetFilterDef_Factory.GetFilterParams(GadgetFilterType.StartDate, tableName).Item1;
                }

                if (string.IsNullOrWhiteSpace(secondTableName)) {
                    secondTableName = tableName;
                    secondColumnName = GadgetFilterDef_Factory.GetFilterParams(GadgetFilterType.EndDate, tableName).Item1;
                }

                conditionFilter += " " + StringFunctions.GetTableField(firstTableName, firstColumnName) + " >= " + startDateQueryValue + " " + Environment.NewLine;
                conditionFilter += " AND " + StringFunctions.GetTableField(secondTableName, secondColumnName) + " < " + endDateQueryValue + " " + Environment.NewLine;
            }
            else {
                // Without both keys, the shared start/end filter is reset, so a range from an
                // earlier call is not kept.
                m_Param.Args.Filters.ResetStartEndDateFilter();
            }

            // An AND is inserted only when both parts are non-empty. For example, an id list plus
            // a period and a date range gives "list AND period AND range".
            if (sLocalWhere != string.Empty) {
                if (conditionFilter != string.Empty) {
                    sLocalWhere += " AND " + Environment.NewLine;
                }
            }

            #endregion filtre de comparaison avancée

            // Either part may be empty. If both are, the result is an empty string and
            // BuildSqlQuery writes no WHERE.
            sLocalWhere += conditionFilter;

            return sLocalWhere;
        }

        /// <summary>
        ///  Exécute la requête et renvoie la table de résultat
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable CreateBaseData(string sql) {
            // Times only the execution and fill, for the log line below.
            Stopwatch w = new Stopwatch();
            w.Reset();
            w.Start();

            OnLog(LogEventType.Console, $"Lancement de la requête:{Environment.NewLine}{sql}", "");
            // The command is kept in m_DbCommand so CheckCancelled can cancel it.
            m_DbCommand = ConnexionManager.PlmMain.GetCommand(sql);
            // The connection is opened only if it is closed. An already open connection is reused
            // as it is.
            if (m_DbCommand.Connection.State == ConnectionState.Closed) {
                m_DbCommand.Connection.Open();
            }

            SP_DataTable adapter = null;
            // The data adapter fills and returns a table, which becomes the method's result. The
            // caller owns it and disposes it.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(m_DbCommand, ref adapter);

            w.Stop();
            OnLog(LogEventType.Console, "Fin de la requête en {0} millisecondes.", w.ElapsedMilliseconds);
            // Counted once per query executed, including the extra comparison queries.
            m_QueriesCount++;

            return adapter;
        }

        /// <summary>
        /// Turns a result table into chart points. It builds pie points, string-keyed XY points or
        /// date-keyed XY points depending on the gadget type and regroup mode, then hands them to
        /// the chart held in param.
        /// </summary>
        private void LoadSerie(DataTable data, GadgetSerieParams param) {
            try {
                OnLog(LogEventType.Console, "Chargement de la série de résultat", "");

                #region Variables

                // In optimised mode, the value is read from the column named after GVL_CLM,
                // because BuildSqlQuery aliased each selected column by its own name.
                MeasurementType measureType = param.CurrentMeasureType;
                GadgetValues_Row values = param.GadgetValuesRow;

                RegroupDateMode dateRegroupMode = param.RegroupDateMode;
                string valueCLM = "COLUMN_VALUE";
                if (param.IsOptimized) {
                    valueCLM = values.GVL_CLM.ToString();
                }

                IEnumerable<IXyPoint> points = null;
                List<StringXyPoint> stringXyPoints = null;
                List<DateTimeXyPoint> dateTimePoints = null;
                List<PiePoint> piePoints = null;

                #endregion Variables

                #region Preparation du GPH

                // A pie uses only the pie list. Other charts use either the string list or the
                // date list, depending on whether there is a date regroup.
                if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Pie) {
                    var piechrt = (PieChart)param.Chart;
                    piePoints = new List<PiePoint>();
                }
                else {
                    if (dateRegroupMode == RegroupDateMode.None) {
                        // points and the typed list are the same object. Adding to the typed list
                        // therefore fills the sequence later passed to SetPoints.
                        points = stringXyPoints = new List<StringXyPoint>();
                    }
                    else {
                        points = dateTimePoints = new List<DateTimeXyPoint>();
                    }

                    var grph = (XyChart)param.Chart;
                }

                #endregion Preparation du GPH

                #region Loading result

                // Measure types not listed here leave the chart unit at None.
                ChartMeasure measureUnit = ChartMeasure.None;
                switch (measureType) {
                    case MeasurementType.Time:
                        measureUnit = ChartMeasure.HeureDecimal;
                        break;

                    case MeasurementType.DoublePercent:
                        measureUnit = ChartMeasure.Percent;
                        break;

                    case MeasurementType.Minute:
                        measureUnit = ChartMeasure.Time;
                        break;

                    case MeasurementType.StockVariation:
                        measureUnit = ChartMeasure.Money;
                        break;
                }

                // One point per row, in the row order of the query. Date regroups are ordered by
                // the ORDER BY in BuildSqlQuery.
                foreach (DataRow row in data.Rows) {
                    IPoint point = null;

                    double value = 0.0;
                    // Time values are divided by 3600, so a stored 5400 becomes 1.5.
                    if (measureType == MeasurementType.Time) {
                        value = row[valueCLM].ToDouble() / 3600.0;
                    }
                    else {
                        value = row[valueCLM].ToDouble();
                    }

                    if (dateRegroupMode == RegroupDateMode.None) {
                        var keyName = row["in_name"].ToString();
                        // Rows with an empty group name, including every row of an ungrouped
                        // query, get the label Non défini.
                        if (keyName == string.Empty) {
                            keyName = "Non défini";
                        }

                        if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Pie) {
                            point = new PiePoint(keyName, value, (Color?)null);
                            piePoints.Add((PiePoint)point);
                        }
                        else {
                            point = new StringXyPoint(keyName, value);
                            stringXyPoints.Add((StringXyPoint)point);
                        }
                    }
                    else {
                        // The date key is parsed from in_name by splitting on slashes. If the part
                        // count does not match the mode, the fixed fallback date built below is
                        // kept.
                        string[] sAnnee = null;
                        string resultKey = row["in_name"].ToString();
                        DateTime dateKey = new DateTime(2000, 1, 1);

                        // Day and Week both read three parts, in day, month, year order. Month
                        // reads two parts, in month, year order. Year reads the whole key as the
                        // year number.
                        if (dateRegroupMode == RegroupDateMode.Day) {
                            sAnnee = resultKey.Split('/');
                            if (sAnnee.Length == 3) {
                                dateKey = new DateTime(sAnnee[2].ToInt32(2000), sAnnee[1].ToInt32(1), sAnnee[0].ToInt32(1));
                            }
                        }
                        else if (dateRegroupMode == RegroupDateMode.Month) {
                            sAnnee = resultKey.Split('/');
                            if (sAnnee.Length == 2) {
                                dateKey = new DateTime(sAnnee[1].ToInt32(2000), sAnnee[0].ToInt32(1), 1);
                            }
                        }
                        else if (dateRegroupMode == RegroupDateMode.Year) {
                            dateKey = new DateTime(resultKey.ToInt32(2000), 1, 1);
                        }
                        else if (dateRegroupMode == RegroupDateMode.Week) {
                            sAnnee = resultKey.Split('/');
                            if (sAnnee.Length == 3) {
                                dateKey = new DateTime(sAnnee[2].ToInt32(2000), sAnnee[1].ToInt32(1), sAnnee[0].ToInt32(1));
                            }
                        }

                        if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Pie) {
                            point = new PiePoint(resultKey, value, (Color?)null);
                            piePoints.Add((PiePoint)point);
                        }
                        else {
                            point = new DateTimeXyPoint(dateKey, value);
                            dateTimePoints.Add((DateTimeXyPoint)point);
                        }
                    }

                    // Only XY points are tagged, and only when IsCountFilter holds. The tag
                    // carries the value name.
                    if (m_Param.Args.GadgetRow.GadgetType != GadgetType.Pie) {
                        if (IsCountFilter()) {
                            point.Tag = values.GVL_NAM.ToString();
                        }
                    }
                    // The cancel check runs after each row. The finally block below still runs
                    // when the method leaves through this return.
                    if (CheckCancelled()) {
                        return;
                    }
                }

                #endregion Loading result

                #region Display
                // The pie receives all its points at once, with no colours of its own and the unit
                // chosen above.
                if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Pie) {
                    ((PieChart)param.Chart).SetPoints(piePoints, (Color[])null, measureUnit);
                }
                else {
                    // Comparison series are drawn in blue and marked as comparison points. A
                    // Staircase gadget marks its points as staircase. Any other case leaves both
                    // unset.
                    Color? color = param.CreatingComparison ? Colors.Blue.Normal : (Color?)null;
                    var type = PointsType.Undefined;

                    if (param.CreatingComparison)
                        type = PointsType.Comparison;
                    else if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Staircase)
                        type = PointsType.Staircase;

                    // The list of points returned by the chart is stored back on param.
                    param.PointList = ((XyChart)param.Chart).SetPoints(param.Name, points, measureUnit, true, type, color);
                }
                #endregion Display

            }
            finally {
                // In optimised mode, the same table is shared by every item of its group, so it is
                // not disposed here.
                if (data != null && !param.IsOptimized) {
                    data.Dispose();
                    data = null;
                }
            }
        }

        /// <summary>
        /// Convert a result table into a Basic or a Family Indicator
        /// </summary>
        /// <param name="data"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private List<Tuple<string, double>> IndicatorTable(DataTable data, string column = "COLUMN_VALUE") {
            // Returns null rather than an empty list when the table has no rows. LoadIndicator
            // checks for that before reading the list.
            List<Tuple<string, double>> results = null;

            try {
                OnLog(LogEventType.Console, $"Calcul des indicateurs.", "");

                // Each row gives one pair of name and value. The loop stops after the first row
                // with a blank name, and that row is kept. So an ungrouped query yields exactly
                // one indicator.
                foreach (DataRow row in data.Rows) {
                    if (results == null) {
                        results = new List<Tuple<string, double>>();
                    }

                    var familly = row["in_name"].ToStringValue(null);
                    var value = row[column].ToDouble();

                    results.Add(Tuple.Create(familly, value));

                    if (string.IsNullOrWhiteSpace(familly)) {
                        break;
                    }
                }
            }
            finally {
                // The table is always disposed, even when an exception is thrown while reading it.
                if (data != null) {
                    data.Dispose();
                    data = null;
                }

                // The null-conditional count writes nothing after the number text when no rows
                // were read.
                OnLog(LogEventType.Console, $"Calcul terminé. {results?.Count} indicateurs calculés.", "");
            }

            return results;
        }

        /// <summary>
        /// Builds one Indicator per current result row, each paired with the matching value from
        /// the previous period when a comparison applies.
        /// </summary>
        private List<Indicator> LoadIndicator(DataTable data, GadgetParams param) {
            var measureType = param.CurrentMeasureType;
            GadgetValues_Row values = param.GadgetValuesRow;
            var valueCLM = "COLUMN_VALUE";
            if (param.IsOptimized) {
                valueCLM = values.GVL_CLM.ToString();
            }

            List<Indicator> retValue = new List<Indicator>();

            // Depends on OnRun having set converter's measure type and unit for this item
            // beforehand.
            String name = GetSerieName(values.GVL_NAM.ToString(), converter);
            List<Tuple<string, double>> current = IndicatorTable(data, valueCLM);
            List<Tuple<string, double>> previous = null;

            if (IsCountFilter()) {
                // Optimised runs reuse PreviousResults prefetched by ProcessGadgets. Otherwise a
                // second query is built and run, with the comparison flag raised only for that
                // build.
                if (param.IsOptimized && param.PreviousResults != null) {
                    previous = IndicatorTable(param.PreviousResults, valueCLM);
                }
                else {
                    // The flag must be set before BuildSqlQuery so the WHERE clause uses the
                    // comparison dates. It is lowered again right after.
                    m_bIsComparisonLoading = true;
                    var data2 = CreateBaseData(BuildSqlQuery(values, param.GadgetRegroupRow, null));

                    previous = IndicatorTable(data2, "COLUMN_VALUE");
                    m_bIsComparisonLoading = false;
                }
            }

            // For example, current (A, 10) with previous (A, 8) gives an indicator with value 10
            // and previous 8. A current name missing from previous gives 0.0.
            if (current != null && current.Count > 0) {
                foreach (var indic in current) {
                    //On veut créer la liste le plus rapide possible.
                    //on fait donc les traitements nécessaires dans le minimum de boucle possible.
                    //et en essayant de caster le moins souvent possible.
                    string legend = null;
                    Double? prevValue = null;
                    if (previous != null) {
                        Tuple<string, double> prevIndic = null;
                        // A named row is matched to the previous row with the same name, and its
                        // name becomes the legend. An unnamed row takes the first previous row.
                        if (!string.IsNullOrWhiteSpace(indic.Item1)) {
                            prevIndic = previous.Find(match => match.Item1 == indic.Item1);
                            legend = indic.Item1;
                        }
                        else {
                            prevIndic = previous.First();
                        }

                        if (prevIndic != null) {
                            prevValue = prevIndic.Item2;
                        }
                    }
                    var indicator = new Indicator(name, indic.Item2, prevValue.HasValue ? prevValue.Value : 0.0, measureType, legend);
                    retValue.Add(indicator);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Formats a date as a quoted year-month-day hour:minute:second literal, without zero
        /// padding. For example, month 3 is written as 3, not 03.
        /// </summary>
        private string GetDateFilterString(DateTime dateFilter) {
            return string.Format("'{0}-{1}-{2} {3}:{4}:{5}'", dateFilter.Year, dateFilter.Month, dateFilter.Day, dateFilter.Hour, dateFilter.Minute, dateFilter.Second);
        }

        /// <summary>
        /// Indique si le champ existe dans la table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="sFieldName"></param>
        /// <returns></returns>
        private bool DataField(string tableName, string sFieldName) {
            // Asks the main connection whether the column exists. BuildSqlQuery uses it before
            // joining a regroup table.
            return ConnexionManager.PlmMain.IsTableFieldExists(tableName, sFieldName);
        }

        /// <summary>
        /// Retourne le nom de la série de résultat
        /// </summary>
        /// <param name="name"></param>
        /// <param name="converter"></param>
        /// <returns></returns>
        public static String GetSerieName(String name, ValvoNia.Base.Tools.UnitConverter converter) {
            // Time series always get the suffix (h). Other series get the converter's unit label
            // in brackets, but only when both the translated name and the label are non-blank. For
            // example, a unit label kg gives "Name (kg)".
            String sName = null;

            if (converter.SP_Type == MeasurementType.Time) {
                sName = Traduction.TradWord(name) + " (h)";
            }
            else {
                sName = Traduction.TradWord(name);

                if (!string.IsNullOrWhiteSpace(sName)) {
                    string unit = converter.sLibUnit();

                    if (!string.IsNullOrWhiteSpace(unit)) {
                        sName = sName + " (" + unit + ")";
                    }
                }
            }

            return sName;
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Checks the arguments, optionally prefetches shared rows, processes every item in list
        /// order, and stores a chart or an indicator result. Any exception inside the main try logs
        /// the error and aborts the process instead of completing it.
        /// </summary>
        protected override void OnRun(RunParam<GadgetLoaderArgs, GadgetLoaderResult> param) {
            if (param.Args == null) {
                throw new ArgumentNullException("RunParam.Args");
            }

            // Stored before anything else, because every helper reads the run arguments through
            // this field.
            m_Param = param;

            string optText = string.Empty;
            if (m_Param.Args.TryToOptimize) {
                optText = " optimisés ";
            }

            Stopwatch timer = new Stopwatch();
            timer.Reset();
            timer.Start();

            OnLog(LogEventType.Console, $"Début du traitement des gadgets{optText}.", "");

            List<GadgetParams> resultat = m_Param.Args.GadgetParamsList;
            List<Indicator> indicators = null;
            BaseChart chart = null;

            OnLog(LogEventType.Console, Text + " : Début", "");

            OnStarted(Traduction.TradWord("Chargement des statistiques"));

            try {
                // The progress counter is reset for every run. NbTotal below is the number of
                // items, including items that are later skipped.
                ResetNbProcessed();

                if (resultat != null && resultat.Count > 0) {
                    NbTotal = resultat.Count;

                    // A fresh converter is created for each run. It is then reconfigured before
                    // each item is processed.
                    converter = new ValvoNia.Base.Tools.UnitConverter();

                    // Prefetching fills Results on items that can share one query per table and
                    // comparison flag. Those items skip their own query in the loop below.
                    if (m_Param.Args.TryToOptimize) {
                        ProcessGadgets(resultat);
                    }

                    // Items are processed in list order, so the first series item decides the
                    // chart's date axis.
                    foreach (var item in resultat) {
                        if (CheckCancelled()) {
                            return;
                        }

                        // Each item loads either the current period or the comparison period,
                        // depending on its own flag.
                        m_bIsComparisonLoading = item.CreatingComparison;

                        var results = item.Results;

                        if (results == null) {
                            string strSql = null;
                            // A build error is recorded and the item is skipped with continue. It
                            // then adds no data and does not advance the progress counter.
                            try {
                                strSql = BuildSqlQuery(item.GadgetValuesRow, item.GadgetRegroupRow, null);
                            }
                            catch (Exception ex) {
                                if (m_Exceptions == null)
                                    m_Exceptions = new List<Exception>();

                                m_Exceptions.Add(ex);
                            }

                            if (string.IsNullOrWhiteSpace(strSql)) {
                                continue;
                            }

                            results = CreateBaseData(strSql);
                        }

                        // Set per item before LoadIndicator, because GetSerieName reads these
                        // values for the indicator name.
                        converter.SP_Type = item.CurrentMeasureType;
                        converter.SP_Unite = ValvoNia.Base.Param.Unite;

                        // Every non-indicator item is cast to GadgetSerieParams. An item of
                        // another type throws, which aborts the whole run through the outer catch.
                        if (m_Param.Args.GadgetRow.GadgetType != GadgetType.Indicator) {
                            var serieParam = ((GadgetSerieParams)item);

                            // One chart is created lazily and shared by every series item, so all
                            // series end up on the same chart.
                            if (chart == null) {
                                if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Pie) {
                                    chart = new PieChart((Color[])null);
                                }
                                else {
                                    // The date axis follows the first series' regroup mode. A None
                                    // regroup keeps the Day setting.
                                    var dateType = DateTimeDisplay.Day;
                                    switch (serieParam.RegroupDateMode) {
                                        case RegroupDateMode.Day:
                                            dateType = DateTimeDisplay.Day;
                                            break;
                                        case RegroupDateMode.Week:
                                            dateType = DateTimeDisplay.Week;
                                            break;
                                        case RegroupDateMode.Month:
                                            dateType = DateTimeDisplay.Month;
                                            break;
                                        case RegroupDateMode.Year:
                                            dateType = DateTimeDisplay.Year;
                                            break;
                                    }

                                    chart = new XyChart((Color[])null, false, true, false, dateType);
                                }
                            }

                            // The series is drawn on the shared chart.
                            serieParam.Chart = chart;
                            LoadSerie(results, serieParam);
                            // LoadSerie stops on a cancel after raising Cancelled, which clears
                            // IsBusy.
                            if (!IsBusy) {
                                return;
                            }
                        }
                        else {
                            // Indicators from all items are gathered into one list. Items that
                            // give none add nothing.
                            List<Indicator> resultIndicator = LoadIndicator(results, item);

                            if (resultIndicator != null && resultIndicator.Count > 0) {
                                if (indicators == null) {
                                    indicators = new List<Indicator>();
                                }

                                indicators.AddRange(resultIndicator);
                            }
                        }

                        // Cleared after each item, so CheckCancelled does not cancel the command
                        // of an item that has already finished, and the next item starts with the
                        // current-period flag.
                        m_DbCommand = null;
                        m_bIsComparisonLoading = false;

                        NbProcessed++;
                        string gadgetName = item.GadgetValuesRow.GVL_NAM.ToString();
                        OnLog(LogEventType.Information, "Série " + gadgetName + " chargée.", "");
                        OnProgressChanged(-1, string.Format("{0} ({1}/{2})", gadgetName, NbProcessed, NbTotal), null);

                        // Results are released through the item after they have been loaded.
                        item.DisposeResults();
                    }
                }

                // When both could exist, the chart takes priority over indicators.
                if (chart != null) {
                    m_Param.Result = new GadgetLoaderResult((IChart)chart);
                }
                else if (indicators != null && indicators.Count > 0) {
                    m_Param.Result = new GadgetLoaderResult(indicators);
                }

                if (m_Exceptions != null && m_Exceptions.Count > 0) {
                    // When errors were collected but nothing loaded, a result is still created so
                    // the exceptions can be returned. Its indicator list may be null.
                    if (m_Param.Result == null) {
                        m_Param.Result = new GadgetLoaderResult(indicators);
                    }

                    m_Param.Result.Exceptions = new List<Exception>(m_Exceptions);
                }

                timer.Stop();

                OnLog(LogEventType.Console, $"Nombre de requêtes envoyées à la base de donnée :  {this.m_QueriesCount}", "");
                OnLog(LogEventType.Console, $"Fin de l'importation des statistiques{optText} en {timer.ElapsedMilliseconds} millisecondes.", "");
                OnLog(LogEventType.Console, Text + " : Fin du traitement des gadgets", "");
                OnCompleted(Traduction.TradWord("Fin du chargement"));
            }
            catch (Exception ex) {
                // Any error in the loop ends the run as aborted instead of completed, and the
                // partial result is left as it was.
                OnLog(ex, $"Erreur dans le chargement des statistiques [{Text}]. {Environment.NewLine}");
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Builds and runs one query that selects several value columns at once. A build error is
        /// recorded and gives null, so the caller skips the prefetch for that group.
        /// </summary>
        private DataTable AddCompanyAndGadgetFilterAndFilterRegroupment(GadgetParams param, string[] columnsToSelect) {
            String strSql = null;

            try {
                strSql = BuildSqlQuery(param.GadgetValuesRow, param.GadgetRegroupRow, columnsToSelect);
            }
            catch (Exception ex) {
                if (m_Exceptions == null)
                    m_Exceptions = new List<Exception>();

                m_Exceptions.Add(ex);
            }

            if (string.IsNullOrWhiteSpace(strSql)) {
                return null;
            }

            return CreateBaseData(strSql);
        }

        private void ProcessGadgets(List<GadgetParams> resultat) {
            if (resultat != null && resultat.Count > 0) {
                // Only items without their own condition are grouped, by value table and
                // comparison flag. For example, two current items and one comparison item on the
                // same table give two queries. Items with a condition keep Results empty and are
                // queried one by one in OnRun.
                foreach (var group in resultat.Where(gp => !gp.HasCondition).GroupBy(gp => new { Table = gp.GadgetValuesRow.GVL_TBL.ToString(), gp.CreatingComparison }).ToList()) {
                    // The first item's regroup row and filters shape the query for the whole
                    // group.
                    GadgetParams first = group.First();
                    m_bIsComparisonLoading = first.CreatingComparison;

                    // All value columns of the group are selected together, each aliased by its
                    // own name.
                    string[] columnNames = group.Select(gp => gp.GadgetValuesRow.GVL_CLM.ToString()).ToArray();
                    DataTable data = AddCompanyAndGadgetFilterAndFilterRegroupment(first, columnNames);
                    if (data != null) {
                        foreach (var gadgetParams in group) {
                            // The same table object is given to every item of the group. LoadSerie
                            // therefore does not dispose it in optimised mode.
                            gadgetParams.Results = data;
                        }

                        // Only indicator gadgets with a comparison also prefetch the
                        // previous-period rows. The comparison flag is raised just for that second
                        // query and lowered again after it.
                        if (m_Param.Args.GadgetRow.GadgetType == GadgetType.Indicator) {
                            if (IsCountFilter()) {
                                DataTable prevData = null;

                                m_bIsComparisonLoading = true;
                                prevData = AddCompanyAndGadgetFilterAndFilterRegroupment(first, columnNames);

                                if (prevData != null) {
                                    foreach (var gadgetParams in group) {
                                        gadgetParams.PreviousResults = prevData;
                                    }
                                }

                                m_bIsComparisonLoading = false;
                            }
                        }
                    }

                }
            }
        }

        #endregion Protected Methods
    }
}
