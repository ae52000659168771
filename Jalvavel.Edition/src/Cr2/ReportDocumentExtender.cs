/*
 * Extension methods on Crystal Reports ReportDocument that prepare a report before it runs. They
 * add session-GUID conditions to record selection formulas, delete session rows from temporary
 * tables, translate text objects, build filter strings from user criteria and prompt for parameter
 * values. SetFilterSession, TradDocument and ContainTable handle the main report and then recurse
 * into its subreports, stopping there because of the IsSubreport guard. ContainTable is the shared
 * test that decides which tables from NormeLin.Edition.ReportTableList, or from a criterion's own
 * table list, apply to a document. Each private filter builder returns an empty string when
 * nothing applies, and MatchFilterInFilterString ANDs their non-empty results together.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NormeLin;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Trad;
using VelviLor;
using CrystalDecisions.Shared;

// --------------------------------------------------------------
namespace Jalvavel.Edition.Cr2
// --------------------------------------------------------------
{
    #region ReportDocumentExtender Class

    // --------------------------------------------------------------
    public static partial class ReportDocumentExtender
    // --------------------------------------------------------------
    {
        #region SetFilterSession

        /// <summary>
        /// Adds a condition on the session GUID column for each listed table that the document
        /// itself contains. An entry that names a CallingContextParamChecking is skipped unless the
        /// calling context has that parameter. The conditions are ANDed together, then ANDed onto
        /// the existing formula, and each subreport is handled the same way.
        /// </summary>
        public static void SetFilterSession(this ReportDocument document, Guid sessionGuid, ReportContext callingContext)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (callingContext == null)
            {
                throw new ArgumentNullException("callingContext");
            }

            var recordSelectionFormula = string.Empty;

            var tables = NormeLin.Edition.ReportTableList;

            for (var i = 0; i < tables.Length; i++)
            {
                var tableInfo = tables[i];
                // Passing false limits the test to this document's own tables, because each
                // subreport gets its own formula through the recursive call below.
                if (document.ContainTable(tableInfo.TableName, false) == false)
                {
                    continue;
                }

                if (tableInfo.CallingContextParamChecking != null &&
                    callingContext.GetParam(tableInfo.CallingContextParamChecking) == null)
                {
                    continue;
                }

                // The formula starts empty, so the first condition gets no separator and each
                // later one is preceded by AND.
                if (recordSelectionFormula != string.Empty)
                {
                    recordSelectionFormula += " AND ";
                }

                // Produces e.g. {T.SessionCol}= GuidToString('<guid text>'); the GUID is inserted
                // as a quoted string in its default "D" format.
                recordSelectionFormula += "{" + tableInfo.TableName + "." + tableInfo.GuidColumnName + "}" +
                                          "= GuidToString('" + sessionGuid.ToString() + "')";
            }

            // When no table matched, the existing selection formula is left as it was.
            if (recordSelectionFormula != string.Empty)
            {
                var firstPart = document.RecordSelectionFormula.ToString();
                // Parentheses keep an OR in the existing formula from binding across the new AND.
                // For example, "A OR B" becomes "(A OR B) AND {T.C}= GuidToString('...')".
                if (firstPart.Length > 0)
                {
                    firstPart = "(" + firstPart + ") AND ";
                }

                firstPart += recordSelectionFormula;

                document.RecordSelectionFormula = firstPart;
            }

            // Only the main report descends into subreports, and a subreport stops here, so the
            // recursion is at most one level deep.
            if (document.IsSubreport == false)
            {
                if (document.Subreports != null)
                {
                    foreach (ReportDocument reportDoc in document.Subreports)
                        SetFilterSession(reportDoc, sessionGuid, callingContext);
                }
            }
        }

        #endregion

        #region CleanTempData

        /// <summary>
        /// Deletes the session's rows from each listed table that the report or any subreport uses,
        /// matching a table by either its TableName or its TableSQL.
        /// </summary>
        public static void CleanTempData(this ReportDocument document, Guid sessionGuid)
        {
            var tables = NormeLin.Edition.ReportTableList;

            for (var i = 0; i < tables.Length; i++)
            {
                var tableInfo = tables[i];

                // The default subreport checking is used here, so a table that only a subreport
                // uses still gets cleaned.
                if (document.ContainTable(tableInfo.TableName) == false &&
                    (document.ContainTable(tableInfo.TableSQL) == false))
                {
                    continue;
                }

                // Any exception from DeleteRows is discarded, so an error on one table does not
                // stop the remaining tables from being cleaned.
                try
                {
                    tableInfo.DeleteRows(sessionGuid);
                }
                catch
                {
                }
            }
        }

        #endregion

        #region TradDocument

        /// <summary>
        /// Replaces the text of text objects with the idLang translation found under the key that
        /// Traduction.SentenceToKey derives from the current text, trimmed. Subreports are then
        /// translated in the same way.
        /// </summary>
        public static void TradDocument(this ReportDocument document, Langue idLang)
        {
            foreach (var reportObject in document.ReportDefinition.ReportObjects)
            {
                if (!(reportObject is TextObject)) continue;

                var textObject = (TextObject) reportObject;

                // Objects whose name is longer than four characters and begins with "TEXT" in any
                // case are left as they are. "Text12" is skipped, while "Titre" and "Text" (only
                // four characters) are translated.
                if (textObject.Name.Length <= 4 || textObject.Name.Substring(0, 4).ToUpperInvariant() != "TEXT")
                {
                    var exactMatch = false;
                    var key = Traduction.SentenceToKey(
                        textObject.Text,
                        out exactMatch);
                    textObject.Text = Trad_Factory.GetStringTradLangCle(
                        idLang,
                        key.Trim());
                }
            }

            //
            //  SubReports
            //

            if (document.IsSubreport == false)
            {
                foreach (ReportDocument subReportDoc in document.Subreports)
                    TradDocument(subReportDoc, idLang);
            }
        }

        #endregion


        #region ContainTable Function

        /// <summary>
        /// Compares names exactly and case-sensitively against the document's Database.Tables and
        /// returns on the first match. When subReportChecking is true and this is the main report,
        /// each subreport is searched as well.
        /// </summary>
        public static bool ContainTable(this ReportDocument reportdocument, string tableName, bool subReportChecking = true)
        {
            foreach (Table table in reportdocument.Database.Tables)
            {
                if (table.Name != tableName) continue;
                return (true);
            }

            //
            //  SubReport
            //
            if (subReportChecking)
            {
                if (reportdocument.IsSubreport == false && reportdocument.Subreports.Count > 0)
                {
                    foreach (ReportDocument subReportDoc in reportdocument.Subreports)
                    {
                        if (subReportDoc.ContainTable(tableName, subReportChecking) == false) continue;

                        return (true);
                    }
                }
            }

            return false;
        }

        #endregion

        #region private static string GetIdListFilterString(this ReportDocument document, ReportFilterIdListCriteria criteria)

        /// <summary>
        /// For each criterion table that the document itself contains and whose first field exists,
        /// adds one "field = value" term per criterion value. All terms, across every table, are
        /// joined by OR. For example, values 3 and 7 on one table give "f = 3 OR f = 7", where f is
        /// the reference built by ReportHelper.GetTableField.
        /// </summary>
        private static string GetIdListFilterString(this ReportDocument document, ReportFilterIdListCriteria criteria)
        {
            var filter = string.Empty;
            if (!criteria.Check) return filter;
            var filterTables = criteria.Tables;
            for (var i = 0; i < filterTables.Length; i++)
            {
                var table = filterTables[i];
                if (!ContainTable(document, table.Name, false)) continue;
                // The Tables indexer is reached only after ContainTable has found this name among
                // the document's own tables.
                if (!ContainField(document.Database.Tables[table.Name], table.Fields[0])) continue;
                foreach (var item in criteria.Values)
                {
                    if (filter.Length > 0)
                    {
                        filter += " OR ";
                    }
                    // One "field = value" term per value, joined by OR;
                    // values are inserted as they stand, without quoting.
                    filter += string.Format("{0} = {1}",
                        ReportHelper.GetTableField(table.Name, table.Fields[0]),
                        item);
                }
            }
            return filter;
        }


        #endregion

        #region private static string GetStringFilterString(this ReportDocument document, ReportFilterStringCriteria criteria)
        /// <summary>
        /// Builds one "like" condition per matching table, using only the first field. Text that is
        /// empty after trimming yields an empty filter.
        /// </summary>
        private static string GetStringFilterString(this ReportDocument document, ReportFilterStringCriteria criteria)
        {
            var filter = string.Empty;
            if (!criteria.Check) return filter;
            var filterTables = criteria.Tables;
            for (var i = 0; i < filterTables.Length; i++)
            {
                var table = filterTables[i];
                if (!ContainTable(document, table.Name, false)) continue;
                if (!ContainField(document.Database.Tables[table.Name], table.Fields[0])) continue;
                // Each matching table adds its condition, joined by OR. Single quotes are doubled
                // to keep the text inside the Crystal string literal.
                if (criteria.Text.Trim().Length > 0)
                {
                    if (filter.Length > 0)
                    {
                        filter += " OR ";
                    }
                    filter += string.Format("{0} like '{1}'",
                        ReportHelper.GetTableField(table.Name, table.Fields[0]),
                        criteria.Text.Trim().Replace("'", "''"));
                }
            }
            return filter;
        }

        #endregion

        #region private static string GetPeriodFilterString(this ReportDocument document, ReportFilterPeriodCriteria criteria, List<string> tableNameList)

        /// <summary>
        /// Builds date-range conditions on every field of each matching table, using the start
        /// bound, the end bound or both, as the criterion enables them.
        /// </summary>
        private static string GetPeriodFilterString(this ReportDocument document, ReportFilterPeriodCriteria criteria, List<string> tableNameList)
        {
            var filter = string.Empty;
            var uSD = criteria.UseStartDate;
            var uED = criteria.UseEndDate;
            if (!criteria.Check) return filter;
            if (!uSD && !uED) return filter;
            var filterTables = criteria.Tables;
            for (var i = 0; i < filterTables.Length; i++)
            {
                var table = filterTables[i];
                if (!ContainTable(document, table.Name, false)) continue;
                // An empty tableNameList places no restriction. Otherwise only tables named in the
                // list take part.
                if (tableNameList.Count != 0 && tableNameList.IndexOf(table.Name) < 0) continue;


                var tables = document.Database.Tables[table.Name];
                var fields = table.Fields;
                var allFieldsFound = true;
                // A table is used only if every one of its fields exists; one missing field skips
                // the whole table.
                for (var j = 0; j < fields.Length; j++)
                {
                    var field1 = fields[j];
                    if (ContainField(tables, field1.Trim())) continue;

                    allFieldsFound = false;
                    break;
                }

                if (!allFieldsFound) continue;

                fields = table.Fields;
                for (var j = 0; j < fields.Length; j++)
                {
                    var field1 = fields[j];
                    if (filter.Length > 0)
                    {
                        // Fields are joined by AND when the accumulated text already contains this
                        // table's name, and by OR when it does not. Table A with fields d1 and d2,
                        // then table B with d3, gives "((X) AND (Y))" and then "(((X) AND (Y)) OR
                        // (Z))". The test is a substring search over the whole text.
                        if (filter.Contains(table.Name))
                        {
                            filter += " AND ";
                        }
                        else
                        {
                            filter += " OR ";
                        }
                    }

                    // Both bounds are inclusive, and the dates are formatted by
                    // ReportHelper.GetDate.
                    if (uSD && uED)
                    {
                        filter += string.Format("({0} >= {1} AND {2} <= {3})",
                            ReportHelper.GetTableField(table.Name, field1),
                            ReportHelper.GetDate(criteria.StartDate),
                            ReportHelper.GetTableField(table.Name, field1),
                            ReportHelper.GetDate(criteria.EndDate));
                    }
                    else if (!uSD && uED)
                    {
                        filter += string.Format("({0} <= {1})",
                            ReportHelper.GetTableField(table.Name, field1),
                            ReportHelper.GetDate(criteria.EndDate));
                    }
                    else if (uSD && !uED)
                    {
                        filter += string.Format("({0} >= {1})",
                            ReportHelper.GetTableField(table.Name, field1),
                            ReportHelper.GetDate(criteria.StartDate));
                    }
                    else // not USD and not UED
                    {
                        // The early return when neither date is used means this branch is not
                        // reached.
                        throw new InvalidOperationException();
                    }
                }

                // This wraps the whole accumulated filter and not just this table's part, so each
                // later table nests the earlier ones one level deeper. The final wrap below then
                // adds one more level.
                if (filter.Length > 0)
                {
                    filter = "(" + filter + ")";
                }
            }

            if (filter.Length > 0)
            {
                filter = "(" + filter + ")";
            }
            return filter;
        }

        #endregion

        /// <summary>
        /// Sends each checked criterion to the builder for its type; criteria of any other type add
        /// nothing. Each non-empty piece is parenthesized and the pieces are ANDed, so pieces P and
        /// Q give "(P) AND (Q)". The string is returned and the document's formula is not changed.
        /// </summary>
        public static string MatchFilterInFilterString(this ReportDocument reportdocument, ReportFilter reportFilter, string xmlParam)
        {
            var filterString = string.Empty;
            foreach (var filterCriteria in reportFilter.GetCriteriaList())
            {
                if (!filterCriteria.Check)
                {
                    continue;
                }

                var cs = string.Empty;

                if (filterCriteria is ReportFilterIdListCriteria)
                {
                    cs = reportdocument.GetIdListFilterString((ReportFilterIdListCriteria)filterCriteria);
                }
                else if (filterCriteria is ReportFilterStringCriteria)
                {
                    cs = reportdocument.GetStringFilterString((ReportFilterStringCriteria)filterCriteria);
                }
                else if (filterCriteria is ReportFilterPeriodCriteria)
                {
                    var tableNameList = new List<string>();
                    // xmlParam is parsed again for each period criterion. Parameters named
                    // LIST_TABLE_DATE supply the tables the period is limited to, and a null parse
                    // result means no limit.
                    var paramList = ReportParam.ParseXML(xmlParam);
                    if (paramList != null)
                    {
                        foreach (var reportParam in paramList)
                        {
                            if (reportParam.Name != "LIST_TABLE_DATE") continue;
                            tableNameList.Add(reportParam.TableName);
                        }
                    }

                    cs = reportdocument.GetPeriodFilterString((ReportFilterPeriodCriteria)filterCriteria, tableNameList);
                }

                if (cs.Length <= 0)
                {
                    continue;
                }

                if (filterString.Length > 0)
                {
                    filterString += " AND ";
                }

                filterString += "(" + cs + ")";
            }

            return (filterString);
        }

        /// <summary>
        /// Returns false only when the parameter dialog is shown and not confirmed, and true
        /// otherwise, including when no prompt was needed.
        /// </summary>
        public static bool SetReportParametersValues(
            this ReportDocument reportDocument,
            bool forceReportParam,
            string reportName,
            ref ParameterFields reportUserParams)
        {
            var erRead = false;
            foreach (ParameterField reportParam in reportDocument.ParameterFields)
            {
                if (reportParam.ReportParameterType != ParameterType.ReportParameter) continue;

                // A prompt is needed if any report-type parameter has no current value or
                // forceReportParam is set. If the document has no report-type parameter, there is
                // never a prompt, even when forced.
                if (reportParam.CurrentValues.Count == 0 | forceReportParam)
                {
                    erRead = true;
                    break;
                }
            }

            if (erRead)
            {
                using (var frm = new ReportParamsPromptManager(reportName))
                {
                    frm.ParameterFields = reportDocument.ParameterFields;
                    frm.ParameterUserValues = reportUserParams;
                    frm.Load();

                    // Without forcing, the dialog is skipped when the form already reports the
                    // parameters as valid. With forcing, the dialog is always shown.
                    if ((!forceReportParam && frm.IsReportParamsOk()) || frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.ParameterUserValues != null)
                        {
                            foreach (ParameterField userParam in frm.ParameterUserValues)
                            {
                                // Only user parameters that hold a current value are copied into
                                // the document; the others keep the values the document already
                                // has.
                                if (!userParam.HasCurrentValue) continue;
                                reportDocument.SetParameterValue(userParam.Name, userParam.CurrentValues);
                            }
                        }

                        // Through the ref argument, the caller receives the form's values, which
                        // can be passed back in on a later call as the form's starting values.
                        reportUserParams = frm.ParameterUserValues;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }


    } // Class Finish

    #endregion

} // Namespace Finish
