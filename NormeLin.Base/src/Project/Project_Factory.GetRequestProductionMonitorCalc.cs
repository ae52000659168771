/*
 * Assembles, without running it, the SQL text for production-monitoring totals by joining
 * fragments around a fabrication-detail subquery and a maximum-quantity query, both produced by
 * sibling factory methods. Work runs in two stages: the request string collects the SELECT part
 * from the regroup column list, then fromTEST starts from insertQuery, gathers the FROM, join and
 * WHERE text, and at the end gets request put in front of it. The shape of the text depends on the
 * level number, on the shared Param flags for pre-assembly, phase and subcontracting, and on the
 * process/bradavanIdlevel pair. The caller's column list is read throughout and, for levels 9 and
 * 10, may be shortened in place before the last fragments are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using System.Data.SqlClient;
using ValvoNia.Base.Tools;
using ZalneBex.Enums;
using NormeLin.Base.Messagerie;
using NormeLin.Base.Tools;


namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Builds the SQL text for the production-monitoring totals as one string. Nothing is
        /// executed here, and the caller runs the result. bradavanColumnRegroup must hold at least one
        /// column, and it may be changed in place: see the removal for levels 9 and 10 below.
        /// </summary>
        public static string GetRequestProductionMonitorCalc(int level, int id1, int id2, int id3, int id4, int id5, int id6, int id7, string condAdd, List<string> bradavanColumnRegroup, ProdMonitorRegroup regroup = ProdMonitorRegroup.Undefined, bool process = false, bool useList = false, int bradavanIdlevel = -1, string insertQuery = "", bool excludeShipping = false)
        {

            // False only for levels 5, 6, 7, 8 and 9; true for every other level, such as 10, 11,
            // 12 or 31. It decides which of two later spots receives an extra copy of subRequest.
            // For example, level 7 gives false and takes the first spot, while level 10 gives true
            // and takes the second.
            bool bSubContractingNotMajmo = (level != 9 && level != 5 && level != 6 && level != 7 && level != 8);
            // Built once with the first argument false and reused in every nested part below, so
            // each part filters on the same text. The pre-assembly block calls GetFabdetRequest
            // again with true instead.
            string subRequest = GetFabdetRequest(false, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel);

            string requestAddJoin = string.Empty;
            string requestAddJoinEmpty = string.Empty;

            // The two join fragments stay empty unless pre-assembly is on. They are consumed only
            // by the pre-assembly format call near the end, which itself also requires
            // Param.bPreAssemblage.
            if (Param.bPreAssemblage)
            {
                requestAddJoin = CstSql.SQL_JOIN_ITEM_PRE_ASSEMBLAGE;
                requestAddJoinEmpty = CstSql.SQL_JOIN_ITEM_PRE_ASSEMBLAGE_EMPTY;
            }

            // Built before any of the SELECT text and appended right after FROM. It receives the
            // column list before the level 9/10 removal, so it always sees the caller's full list.
            string reqMaxQty = GetMaxRequest(level, id1, id2, id3, id4, id5, id6, id7, condAdd, bradavanColumnRegroup, process, useList, bradavanIdlevel);


            // The select list writes each regroup column with a trailing comma, then SUM(Qty) AS
            // [NoCa], then the columns again, then Count(*) AS [Qty]. With columns A and B the
            // text is "SELECT A, B, SUM(Qty) AS [NoCa], A, B, Count(*) AS [Qty],".
            string request = "SELECT " + Environment.NewLine;
            foreach (string resultColumn in bradavanColumnRegroup)
            {
                request += resultColumn + ", ";
            }
            request += "SUM(Qty) AS [NoCa], ";
            foreach (string resultColumn in bradavanColumnRegroup)
            {
                request += resultColumn + ", ";
            }

            request += "Count(*) AS [Qty],  " + Environment.NewLine;

            request += Environment.NewLine;
            // The first of several insertions of the same subRequest text. A change to
            // GetFabdetRequest's output therefore shows up in every nested part at once.
            request += "" + subRequest + "";
            request += "" + Environment.NewLine;
            request += "" + string.Join(", ", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFieldsIsNull("", bradavanColumnRegroup, "", true) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // Each item field list in the select parts is followed by PartWeight.DbField, and the
            // matching grouping lists are followed by PartWeight.GroupByFields. A change to one of
            // them has to be matched in the other, so that selected and grouped fields stay
            // paired.
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + PartWeight.DbField("", false) + "" + Environment.NewLine;
            request += "";
            request += "" + Environment.NewLine;
            request += "INNER JOIN " + subRequest + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // Levels 11 and 12 add one more line here. The same test recurs at several later
            // points of the statement, so any change in how these levels are handled must be
            // repeated at each of them.
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + PartWeight.GroupByFields() + Environment.NewLine;

            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "INNER JOIN " + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + PartWeight.DbField("", false) + "";
            request += "";
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + subRequest + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // Unlike the other level 11/12 tests, this one has an else branch, so every level
            // contributes exactly one line at this point.
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            else
            {
                request += "" + Environment.NewLine;
            }

            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + PartWeight.GroupByFields() + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "INNER JOIN " + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + subRequest + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // Runs only for levels 5 through 9. The complementary test further down appends
            // subRequest only for the remaining levels, so each level receives this extra copy in
            // exactly one of the two places.
            if (!bSubContractingNotMajmo)
            {
                request += "" + subRequest + "" + Environment.NewLine;
            }
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + string.Join(", ", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += Environment.NewLine;
            request += "";
            // Both loops leave a trailing comma after every column, so text that follows must
            // begin with another select item.
            foreach (string resultColumn in bradavanColumnRegroup)
            {
                request += resultColumn + ", ";
            }
            request += "";
            foreach (string resultColumn in bradavanColumnRegroup)
            {
                request += resultColumn + ", ";
            }
            request += "" + Environment.NewLine;

            request += Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFieldsIsNull("", bradavanColumnRegroup, "", false) + "" + PartWeight.DbField("", false) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + subRequest + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // Subcontracting adds a line before and after the shared line here. The same pair of
            // tests is repeated in the next block, so the two blocks stay alike.
            if (Param.SubContracting)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + Environment.NewLine;
            if (Param.SubContracting)
            {
                request += "" + Environment.NewLine;
            }
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + string.Format("", "".If(bSubContractingNotMajmo)) + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + subRequest + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            // The counterpart of the earlier level 5–9 test. Here subRequest is added only when
            // bSubContractingNotMajmo is true.
            if (bSubContractingNotMajmo)
            {
                request += "" + subRequest + "" + Environment.NewLine;
            }
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            if (Param.SubContracting)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + Environment.NewLine;
            if (Param.SubContracting)
            {
                request += "" + Environment.NewLine;
            }
            if (level == 11 || level == 12)
            {
                request += "" + Environment.NewLine;
            }
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + Environment.NewLine;
            request += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup) + "" + Environment.NewLine;
            request += Environment.NewLine;
            request += "";
            // From level 31 upward the cost expression is closed as CostTotal. The matching test
            // below then writes costColumn instead of the grouping list, and costColumn takes its
            // first branch only when level is exactly 31.
            if (level >= 31)
                request += " END AS CostTotal ";
            foreach (string resultColumn in bradavanColumnRegroup)
            {
                request += resultColumn + ", ";
            }
            request += "";
            if (level >= 31)
            {
                string costColumn = level == 31 ? "" : "";
                request += "" + costColumn + "" + Environment.NewLine;
            }
            else
            {
                // Indexing element 0 throws ArgumentOutOfRangeException if the list is empty,
                // which is why at least one column is required. The loop writes the rest with
                // leading commas, so columns A, B, C give "A, B, C" with no trailing comma.
                request += bradavanColumnRegroup[0];
                for (int columnIndex = 1; columnIndex < bradavanColumnRegroup.Count; columnIndex++)
                {
                    request += ", " + bradavanColumnRegroup[columnIndex];
                }
                request += "" + Environment.NewLine;
            }
            request += Environment.NewLine;
            // The maximum-quantity query built at the start becomes the source of the outer
            // SELECT.
            request += "FROM " + Environment.NewLine;
            request += reqMaxQty;

            // The pre-assembly union is added for every level except 9, 10 and 11; level 12 is
            // included. The arguments are positional and bound to placeholders {0} through {27} of
            // the format constant, so inserting or removing one shifts every later index.
            // GetFabdetRequest(true, ...) is called five times with identical arguments,
            // rebuilding the same text each time.
            if (Param.bPreAssemblage && level != 9 && level != 10 && level != 11)
            {
                request += string.Format(CstSql.SQL_FDELEC_SELECT_FDFAC_CLASSED, GetFabdetRequest(true, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel), CstSql.ID_ARTICLE_PROXY_LABOR.If(Param.SubContracting), CstSql.ID_ARTICLE_PROXY_LABORSUB.If(Param.SubContracting), requestAddJoin, requestAddJoinEmpty, ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), GetFabdetRequest(true, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel), ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID("", CstDB.TABLE_ITEM, bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), GetFabdetRequest(true, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel), ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID("", CstDB.TABLE_ITEM, bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), PartWeight.DbField("", false), GetFabdetRequest(true, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), PartWeight.GroupByFields(), ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID("", "", bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), PartWeight.DbField("", false), PartWeight.DbField("", false), GetFabdetRequest(true, level, id1, id2, id3, id4, id5, id6, id7, condAdd, process, useList, bradavanIdlevel), ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup), PartWeight.GroupByFields(), ValvoNia.Base.Tools.StringFunctions.GetTableFields("", bradavanColumnRegroup), ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID("", CstDB.TABLE_ITEM, bradavanColumnRegroup));
            }

            // fromTEST starts with insertQuery, which is empty by default, and the request text is
            // placed before it at the end. With request "R" and insertQuery "I", the result begins
            // "R", a newline, then "I  FROM".
            string fromTEST = insertQuery;
            fromTEST += "  FROM" + System.Environment.NewLine;

            // A negative bradavanIdlevel together with process means container-process mode. In that
            // mode the level number is concatenated into the join text, followed by a comma.
            if (process && bradavanIdlevel < 0)
                fromTEST += CstSql.SQL_PRODUCTION_MONITOR_JOIN_ON_CONTAINER + level + ", " + System.Environment.NewLine;

            // Levels 9 and 10 start the FROM list differently. Level 9 reads fabrication-detail
            // fields and, with phases on, left-joins container planning. Level 10 reads item
            // fields and, with phases on, full-joins it. Both then join lot on container.
            if (level == 9 || level == 10)
            {
                if (level == 9)
                {
                    fromTEST += ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_FABRICATION_DETAIL, bradavanColumnRegroup) + CstSql.SQL_JOIN_FABRICATION_DETAIL_LOT + Environment.NewLine;
                    if (Param.bPhase)
                        fromTEST += CstSql.SQL_CONTENEUR_PLANIFICATION_LEFT_JOIN_LOT + Environment.NewLine;
                }
                else
                {
                    fromTEST += ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + CstSql.SQL_JOIN_FABRICATION_DETAIL_LOT + Environment.NewLine;
                    if (Param.bPhase)
                        fromTEST += CstSql.SQL_CONTENEUR_PLANIFICATION_FULL_JOIN_LOT + Environment.NewLine;
                }

                fromTEST += CstSql.SQL_JOIN_LOT_ON_CONTENEUR + Environment.NewLine;

            }


            else
            {
                // For every other level the list starts from item fields. Outside
                // container-process mode it left-joins shipping details and adds the
                // container-and-shipping WHERE; in that mode it joins lot on container instead.
                fromTEST += ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + CstSql.SQL_JOIN_FABRICATION_DETAIL_LOT + Environment.NewLine;
                if (!process || bradavanIdlevel >= 0)
                {
                    fromTEST += CstSql.SQL_LEFT_JOIN_SHIPPINGDET_ON_LOT + Environment.NewLine;
                    fromTEST += CstSql.SQL_WHERE_CONTENTEUR_AND_SHIPPING + Environment.NewLine;
                    fromTEST += "" + Environment.NewLine;

                }
                else
                {
                    fromTEST += CstSql.SQL_JOIN_LOT_ON_CONTENEUR + Environment.NewLine;

                }



            }

            // The container, container-status and workflow joins and the status filter are
            // appended for every level and mode.
            fromTEST += CstSql.SQL_JOIN_CONTENEUR_ON_LOT + Environment.NewLine;
            fromTEST += CstSql.SQL_JOIN_CONTENEUR_STATUS_ON_CONTENEUR + Environment.NewLine;
            fromTEST += CstSql.SQL_JOIN_WORKFLOW + " ON " + CstSql.SQL_JOIN_ON_WORKFLOW + Environment.NewLine;
            fromTEST += CstSql.SQL_WHERE_STATUS_CONTENEUR + Environment.NewLine;
            fromTEST += "" + Environment.NewLine;
            fromTEST += "" + Environment.NewLine;
            fromTEST += "" + Environment.NewLine;
            fromTEST += "" + Environment.NewLine;
            if (process && bradavanIdlevel < 0)
            {
                fromTEST += "" + Environment.NewLine;
            }
            fromTEST += "" + Environment.NewLine;
            if (level == 9 || level == 10)
            {
                if (level == 9)
                {
                    // At level 9 a positive id2 is written into the text as its decimal digits.
                    // Zero or a negative id2 takes the other line, so the id only constrains the
                    // query when it is greater than zero.
                    if (id2 > 0)
                    {
                        fromTEST += "" + id2 + "" + Environment.NewLine;
                    }
                    else
                    {
                        fromTEST += "" + Environment.NewLine;
                    }
                }
                if (Param.bPhase)
                {
                    fromTEST += "" + Environment.NewLine;
                    fromTEST += "" + Environment.NewLine;
                }
            }
            // The same item condition is written twice in a row here, and the
            // level-9/10-independent block further down repeats the pattern.
            fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID(CstDB.TABLE_ITEM, "", bradavanColumnRegroup) + "" + Environment.NewLine;
            fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID(CstDB.TABLE_ITEM, "", bradavanColumnRegroup) + "" + Environment.NewLine;
            // For levels 9 and 10 the whole text gathered so far is wrapped: item fields plus
            // phaseColumn go in front of it, and the same fields plus phaseColumn are appended
            // after it. phaseColumn stays empty unless Param.bPhase is set.
            if (level == 9 || level == 10)
            {
                string phaseColumn = string.Empty;
                if (Param.bPhase)
                {
                    phaseColumn = "";
                }
                // Any regroup value other than zero that lacks the Part flag removes entries from
                // the caller's list. List.Remove drops only the first match and does nothing when
                // there is none. The change persists after return and narrows the field lists
                // written afterwards, while the SELECT text built earlier keeps the full list.
                if (regroup != 0 && !regroup.HasFlag(ProdMonitorRegroup.Part))
                {
                    bradavanColumnRegroup.Remove("");
                    bradavanColumnRegroup.Remove("");
                }
                fromTEST = "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + ", " + phaseColumn + "" + fromTEST + "" + Environment.NewLine;
                // With excludeShipping the literal 5000 is written into an extra line. The
                // non-9/10 block below performs the same test twice.
                if (excludeShipping)
                {
                    fromTEST += "" + 5000 + Environment.NewLine;
                }
                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + ", " + phaseColumn + "" + Environment.NewLine;
            }
            else if (!process || bradavanIdlevel >= 0)
            {
                fromTEST += "" + Environment.NewLine;
            }

            // Every level except 9 and 10 gets a second FROM block. It repeats the chain of the
            // first one: the optional container join, item fields with the fabrication-detail/lot
            // join, the shipping or container branch, the container, status and workflow joins,
            // and the status filter.
            if (level != 9 && level != 10)
            {
                fromTEST += "" + Environment.NewLine;
                if (excludeShipping)
                {
                    fromTEST += "" + 5000 + Environment.NewLine;
                }
                fromTEST += "" + Environment.NewLine;
                // The same container-process join text as at the top of fromTEST, again with the
                // level number and a trailing comma.
                if (process && bradavanIdlevel < 0)
                    fromTEST += CstSql.SQL_PRODUCTION_MONITOR_JOIN_ON_CONTAINER + level + ", " + System.Environment.NewLine;
                fromTEST += ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + CstSql.SQL_JOIN_FABRICATION_DETAIL_LOT + Environment.NewLine;
                if (!process || bradavanIdlevel >= 0)
                {
                    fromTEST += CstSql.SQL_LEFT_JOIN_SHIPPINGDET_ON_LOT + Environment.NewLine;
                    fromTEST += CstSql.SQL_WHERE_CONTENTEUR_AND_SHIPPING + Environment.NewLine;
                    fromTEST += "" + Environment.NewLine;
                }
                else
                {
                    fromTEST += CstSql.SQL_JOIN_LOT_ON_CONTENEUR + Environment.NewLine;
                }
                fromTEST += CstSql.SQL_JOIN_CONTENEUR_ON_LOT + Environment.NewLine;
                fromTEST += CstSql.SQL_JOIN_CONTENEUR_STATUS_ON_CONTENEUR + Environment.NewLine;
                fromTEST += CstSql.SQL_JOIN_WORKFLOW + " ON " + CstSql.SQL_JOIN_ON_WORKFLOW + Environment.NewLine;
                fromTEST += CstSql.SQL_WHERE_STATUS_CONTENEUR + Environment.NewLine;
                fromTEST += "";
                fromTEST += "" + Environment.NewLine;
                fromTEST += "";
                fromTEST += "" + Environment.NewLine;
                if (process && bradavanIdlevel < 0)
                {
                    fromTEST += "" + Environment.NewLine;
                }
                fromTEST += "" + Environment.NewLine;
                // Four ID conditions follow; the third one passes the item table as the second
                // argument instead of the first.
                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID(CstDB.TABLE_ITEM, "", bradavanColumnRegroup) + "" + Environment.NewLine;
                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID(CstDB.TABLE_ITEM, "", bradavanColumnRegroup) + "" + Environment.NewLine;
                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID("", CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + Environment.NewLine;
                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetConditionEqualsID(CstDB.TABLE_ITEM, "", bradavanColumnRegroup) + "" + Environment.NewLine;
                // Outside container-process mode a further line is written before the final
                // excludeShipping test.
                if (!process || bradavanIdlevel >= 0)
                {
                    fromTEST += "" + Environment.NewLine;
                }
                fromTEST += "" + Environment.NewLine;
                if (excludeShipping)
                {
                    fromTEST += "" + 5000 + Environment.NewLine;
                }
            }

            // Putting request in front only now lets the level 9/10 wrap above affect just the
            // FROM part and not the SELECT part.
            fromTEST = request + Environment.NewLine + fromTEST;

            // Outside container-process mode the statement ends with the item field list, built
            // from the possibly shortened column list. In container-process mode, where process is
            // true and bradavanIdlevel is negative, it ends without it.
            if (!process || bradavanIdlevel >= 0)
            {

                fromTEST += "" + ValvoNia.Base.Tools.StringFunctions.GetTableFields(CstDB.TABLE_ITEM, bradavanColumnRegroup) + "" + System.Environment.NewLine;

            }

            return fromTEST;

        }
    }

}
