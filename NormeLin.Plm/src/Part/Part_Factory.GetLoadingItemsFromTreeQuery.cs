/*
 * Builds the SQL text for loading items from the part tree, starting with a common table
 * expression named items, and returns it without running it. The text is built line by line, and
 * which lines appear depends on the global Param switches, on whether a minimum level is given,
 * and on the conditions in the filter list. Filter conditions are added as AND clauses, after any
 * references to the nomenclature table are renamed. The drawing status is passed by reference and
 * may be changed. The text from GetAddingFabJobQuery is appended last, with the same filter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

using ValvoNia.Base.Collections;
using Jalvavel.Solrozo.Base;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {

        #region Query

        /// <summary>
        /// iDrawingStatus is passed by ref because the method may replace OnSiteAssembled with
        /// Assembled, and the caller's variable then holds Assembled. A null filter list skips the
        /// rename and every filter clause, but it is still passed on to GetAddingFabJobQuery.
        /// Giving iLevelMin skips every step that adds filter conditions, since each of those steps
        /// first requires iLevelMin to be null. The rename step does not check iLevelMin.
        /// </summary>
        private static string GetLoadingItemsFromTreeQuery(ref DrawingStatus iDrawingStatus, int? iLevelMin = null, int? iLevelMax = null, FilterStringList iFilterQuery = null)
        {
            // The text grows by concatenation. Most pieces end with Environment.NewLine, so each
            // fragment sits on its own line of the SQL.
            string query = string.Empty;


            // When the filter list's Contains check finds the nomenclature table name,
            // String.Replace changes every occurrence of that name in every condition to the name
            // with "old" appended. For example, a table named T becomes Told. This also applies
            // where T appears inside a longer word. The rewritten conditions are put back by
            // clearing the list and inserting them at index 0, which keeps their order. This runs
            // before any filter text is added, so every later AND clause sees the renamed
            // conditions.
            if (iFilterQuery != null && iFilterQuery.Contains(Global.c_Nomenclature.TableName))
            {
                List<string> bradavanTmp = ((List<string>)iFilterQuery).ConvertAll((condition) => condition.Replace($@"{Global.c_Nomenclature.TableName}", $@"{Global.c_Nomenclature.TableName}old"));
                ((List<string>)iFilterQuery).Clear();
                ((List<string>)iFilterQuery).InsertRange(0, bradavanTmp);
            }

            // Opens the items expression. The fixed lines after it are emitted for every
            // combination of switches.
            query += @"WITH items AS(" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            // Filter text is added here only when no minimum level is given and the filter list
            // matches one of the listed names. Otherwise a single fixed line is used instead.
            if (iLevelMin == null && iFilterQuery != null
                && (iFilterQuery.Contains(Global.c_Nomenclature.TableName) || iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("")))
            {
                if (iFilterQuery.Contains(""))
                {
                    query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                }
                query += "" + Environment.NewLine;
                // The result of FromTables follows "AND", so it is read as one more condition
                // added to those already in the text.
                query += "AND " + iFilterQuery.FromTables(Global.c_Nomenclature.TableName, "", "", "") + Environment.NewLine;
                query += "" + Environment.NewLine;
            }
            else
            {
                query += "" + Environment.NewLine;
            }

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            // The numeric values of AtWorks and Deleted are written into the SQL as literals.
            // Renumbering the DrawingStatus enum would therefore change what this query matches.
            if (Param.DrawingStatus)
            {
                query += "" + (int)DrawingStatus.AtWorks + "" + (int)DrawingStatus.Deleted + "" + Environment.NewLine;
            }
            // Only whether iLevelMin is present matters here. Its value is not written into this
            // line.
            if (iLevelMin != null)
            {
                query += "" + Environment.NewLine;
            }

            // If the status is the value -1 cast to DrawingStatus, this whole block is skipped.
            // Both branches below start with the same PartIndex = 1 line.
            if (iDrawingStatus != (DrawingStatus)(-1))
            {
                // When Param.DrawingStatus is on and UpdateNestingStatusByDrawingStatus is off,
                // the numbers for both Assembled and OnSiteAssembled are written into the query,
                // and iDrawingStatus is left as it is.
                if (Param.DrawingStatus && !Param.UpdateNestingStatusByDrawingStatus)
                {
                    query += @"Nomenclature.PartIndex = 1" + Environment.NewLine;
                    query += "" + (int)DrawingStatus.Assembled + "" + (int)DrawingStatus.OnSiteAssembled + "" + (int)DrawingStatus.OnSiteAssembled + "" + (int)DrawingStatus.Assembled + "" + Environment.NewLine;
                }
                else
                {
                    // In every other case OnSiteAssembled is folded into Assembled. Because the
                    // parameter is ref, the caller sees this change after the method returns.
                    if (iDrawingStatus == DrawingStatus.OnSiteAssembled)
                        iDrawingStatus = DrawingStatus.Assembled;
                    query += @"Nomenclature.PartIndex = 1" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                }
            }

            if (Param.DrawingStatus)
            {
                // BPE, AtWorks and Deleted are written in as their enum numbers, each on its own
                // line.
                query += "" + (int)DrawingStatus.BPE + "" + Environment.NewLine;
                query += "" + (int)DrawingStatus.AtWorks + "" + Environment.NewLine;
                query += "" + (int)DrawingStatus.Deleted + "" + Environment.NewLine;
            }

            if (Param.DrawingStatus)
            {
                query += Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }
            query += "" + Environment.NewLine;

            // This three-way choice appears many times below: GestionGuid with bPreAssemblage,
            // GestionGuid alone, or GestionGuid off. When bPreAssemblage is on without
            // GestionGuid, the last branch is taken.
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            else
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            // This is a two-level choice. With GestionGuid and bPreAssemblage both on,
            // bQuantitePlan picks one of two lines. Otherwise one fixed line is added first, and
            // then bQuantitePlan picks again, separately for GestionGuid on and off. That gives
            // six possible outputs.
            if (Param.GestionGuid && Param.bPreAssemblage)
            {
                if (Param.bQuantitePlan)
                    query += "" + Environment.NewLine;
                else
                    query += "" + Environment.NewLine;
            }
            else
            {
                query += "" + Environment.NewLine;
                if (Param.GestionGuid)
                {
                    if (Param.bQuantitePlan)
                        query += "" + Environment.NewLine;
                    else
                        query += "" + Environment.NewLine;
                }
                else
                {
                    if (Param.bQuantitePlan)
                        query += "" + Environment.NewLine;
                    else
                        query += "" + Environment.NewLine;
                }
            }

            // When GestionGuid is off, this step and the next one add nothing.
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else if (Param.GestionGuid)
                query += "" + Environment.NewLine;

            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else if (Param.GestionGuid)
                query += "";

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            // This line is added when bQuantitePlan is on, or when no minimum level is given and
            // the filter matches. The two lines after it depend only on the filter.
            if (Param.bQuantitePlan || (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains("")))
                query += "" + Environment.NewLine;
            if (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains(""))
                query += "" + Environment.NewLine;
            if (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains(""))
                query += "" + Environment.NewLine;
            if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;

            // Filter conditions are added to the first part of the query when no minimum level is
            // given and the list matches any of the five listed names. Each name that matches adds
            // its own line before the AND clause.
            if (iLevelMin == null && iFilterQuery != null
                && (iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("")))
            {
                // Without GestionGuid an extra leading line comes first. The second part of the
                // query adds its leading line whatever GestionGuid is set to.
                if (!Param.GestionGuid)
                    query += "" + Environment.NewLine;
                if (iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                if (iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                if (iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                if (iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                if (iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                // When Param.bPhase is on, FindAll builds a new list that keeps only the
                // conditions containing neither listed term. Only that reduced list is turned into
                // text after "AND". FindAll returns a new list, so iFilterQuery itself keeps every
                // condition for later steps.
                if (Param.bPhase)
                {
                    FilterStringList filterList = new FilterStringList();
                    ((List<string>)filterList).InsertRange(0, ((List<string>)iFilterQuery).FindAll((e) => !e.Contains("") && !e.Contains("")));
                    query += "AND " + (string)filterList + Environment.NewLine;
                }
                else
                {
                    query += "AND " + (string)iFilterQuery + Environment.NewLine;
                }
            }

            // When bPreAssemblage is on, a second part is emitted that follows the same pattern as
            // the first. It has fixed lines, GestionGuid and bQuantitePlan choices, the same
            // filter-dependent lines, and the same bPhase reduction of the conditions.
            if (Param.bPreAssemblage)
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                if (Param.GestionGuid)
                    query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;

                // In this part, when GestionGuid is on, the bQuantitePlan choice adds text without
                // a line break, so that text runs into the line after it.
                if (Param.GestionGuid)
                {
                    if (Param.bQuantitePlan)
                        query += "";
                    else
                        query += "";
                }
                else
                {
                    if (Param.bQuantitePlan)
                        query += "" + Environment.NewLine;
                    else
                        query += "" + Environment.NewLine;
                }

                if (Param.GestionGuid)
                {
                    query += "" + Environment.NewLine;
                    if (Param.bPreAssemblage)
                        query += "" + Environment.NewLine;
                    else
                        query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    if (Param.bPreAssemblage)
                        query += "" + Environment.NewLine;
                }

                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;

                if (Param.bQuantitePlan || (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains("")))
                    query += "" + Environment.NewLine;
                if (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;
                if (iLevelMin == null && iFilterQuery != null && iFilterQuery.Contains(""))
                    query += "" + Environment.NewLine;

                if (Param.GestionGuid)
                {
                    query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    if (Param.bPreAssemblage)
                        query += "" + Environment.NewLine;
                }

                // As in the first part, conditions are added only when no minimum level is given.
                // Here the leading line is added whether or not GestionGuid is on.
                if (iLevelMin == null && iFilterQuery != null
                    && (iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("") || iFilterQuery.Contains("")))
                {
                    query += "" + Environment.NewLine;
                    if (iFilterQuery.Contains(""))
                        query += "" + Environment.NewLine;
                    if (iFilterQuery.Contains(""))
                        query += "" + Environment.NewLine;
                    if (iFilterQuery.Contains(""))
                        query += "" + Environment.NewLine;
                    if (iFilterQuery.Contains(""))
                        query += "" + Environment.NewLine;
                    if (iFilterQuery.Contains(""))
                        query += "" + Environment.NewLine;
                    query += "" + Environment.NewLine;
                    // Same reduction as in the first part: with bPhase, conditions that contain
                    // either listed term are left out of this part too.
                    if (Param.bPhase)
                    {
                        FilterStringList filterList = new FilterStringList();
                        ((List<string>)filterList).InsertRange(0, ((List<string>)iFilterQuery).FindAll((e) => !e.Contains("") && !e.Contains("")));
                        query += "AND " + (string)filterList + Environment.NewLine;
                    }
                    else
                    {
                        query += "AND " + (string)iFilterQuery + Environment.NewLine;
                    }
                }

                // Without GestionGuid this part ends with one extra line. With GestionGuid on,
                // nothing more is added here.
                if (!Param.GestionGuid)
                    query += "" + Environment.NewLine;
            }
            query += "" + Environment.NewLine;

            // A further set of seven fixed lines, emitted only when bPreAssemblage is on. It comes
            // after the line that is always added above.
            if (Param.bPreAssemblage)
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }

            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            else
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            if (Param.GestionGuid)
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }
            // Unlike most of the choices here, this one depends on bPreAssemblage alone, whatever
            // GestionGuid is set to.
            if (Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else
                query += "" + Environment.NewLine;
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;
            // Param.DrawingStatus picks one of two lines here. iDrawingStatus has no effect on
            // this choice.
            if (Param.DrawingStatus)
                query += "" + Environment.NewLine;
            else
                query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            if (Param.GestionGuid)
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    query += "" + Environment.NewLine;
            }
            if (Param.bPreAssemblage)
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "";

            if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            if (Param.GestionGuid)
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }
            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;

            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;
            else if (Param.GestionGuid)
                query += "" + Environment.NewLine;
            else
                query += "" + Environment.NewLine;

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            if (Param.GestionGuid && Param.bPreAssemblage)
                query += "" + Environment.NewLine;

            // With GestionGuid on, three lines are added, or four when bPreAssemblage is also on.
            // Without GestionGuid, two different lines are added.
            if (Param.GestionGuid)
            {
                query += "" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }
            else
            {
                query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
            }

            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;
            query += "" + Environment.NewLine;

            // With GestionGuid on, four lines are added, and the last of them is empty. Three more
            // are added when bPreAssemblage is on.
            if (Param.GestionGuid)
            {
                query += "" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    query += "" + Environment.NewLine;
                if (Param.bPreAssemblage)
                    query += "" + Environment.NewLine;
                query += "" + Environment.NewLine;
                query += Environment.NewLine;
            }

            query += "" + Environment.NewLine;
            // The text from GetAddingFabJobQuery is appended directly after the last line and gets
            // the same filter list object that was passed in. Nothing is added after it, so the
            // returned text ends with whatever that call produces.
            query += GetAddingFabJobQuery("", true, iFilterQuery);
            return query;
        }
        #endregion
    }
}
