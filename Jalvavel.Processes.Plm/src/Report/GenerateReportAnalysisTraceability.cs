/*
 * Refreshes the traceability report rows that share one GUID and copy id. A single SQL update
 * first copies the name and description of one used-material record onto those rows. Each row's
 * comma-separated used-material cast numbers are then looked up among stock castings, and the
 * matching tags and descriptions are merged, deduplicated and written back into the row's tag and
 * material entry columns before the rows are saved. The supplies-management module, the current
 * company's stock setting and Param.StockLinkId decide which of two lookups runs, and both share
 * the same merging steps.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Plm.Analysis.Casting;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Report.Report_Traceability;
using Core = ValvoNia;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Stock;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.Processes.Plm.Report
{
    /// <summary>
    /// Runs as an application process; all of its work happens in OnRun, using the three values
    /// captured by the constructor.
    /// </summary>
    public class GenerateReportAnalysisTraceability : ApplicationProcess
    {
        public override string Name => "GenerateReportAnalysisTraceability";
        public override string Text => "";

        private readonly int analysisId = -1;
        private string guid;
        private readonly int cpyId = -1;

        /// <summary>
        /// The comId argument is kept as analysisId and selects the Analysis_UsedMaterial record
        /// whose name and description are copied, while guid and cpyId select the report rows to
        /// update and later reload.
        /// </summary>
        public GenerateReportAnalysisTraceability(int cpyId, int comId, string guid)
        {
            this.cpyId = cpyId;
            this.analysisId = comId;
            this.guid = guid;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            // Declared outside the try so that the finally block can dispose it even when building
            // or running the update throws.
            DbCommand command = null;
            OnLog(LogEventType.Warning, "Sp.Processes.Plm.ScNet.ScGenerateReport.OnRun", "");
            OnStarted("");
            try
            {
                // Both subqueries read the same Analysis_UsedMaterial row, so every report row
                // matching the guid and copy id gets that row's Name and Description; if no such
                // row exists, each scalar subquery yields NULL.
                string sqlName = $"update {nameof(Report_Traceability)} " +
                                 $"set Name = (select {nameof(Analysis_UsedMaterial.Name)} from {nameof(Analysis_UsedMaterial)} where Id = @Id), " +
                                 $"Description = (select {nameof(Analysis_UsedMaterial.Description)} from {nameof(Analysis_UsedMaterial)} where Id = @Id) where GuidValue = @guid and {nameof(ReportNormal_Traceability.CopyId)} = @CopyId";

                command = ConnexionManager.PlmMain.GetCommand(sqlName);
                ConnexionManager.PlmMain.AddIntParameter(command, "@CopyId", cpyId);
                // The analysis id is sent through the list-parameter helper as a one-element set
                // to fill @Id.
                ConnexionManager.PlmMain.AddIntListParameter(command, "@Id", new HashSet<int>() { analysisId });
                ConnexionManager.PlmMain.AddStringParameter(command, "@guid", guid);
                // The update runs first, before either branch below reloads the rows by guid.
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);

                // Cast numbers are resolved through Casting_Factory only when supplies management
                // is available, the current company manages stock and Param.StockLinkId is zero or
                // negative; otherwise the else branch queries stock through the data interface.
                if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && Core.Base.CurrentCompany.StockManagement && Param.StockLinkId <= 0)
                {
                    var result = Report_Traceability_Factory.GetForGuid(guid);
                    if (result is not null && result.Any())
                    {
                        foreach (var row in result)
                        {
                            // Collecting cast numbers in a set drops repeated numbers before the
                            // lookup, and an empty Used_Material leaves the set empty.
                            var targets = new HashSet<string>();
                            if (!(string.IsNullOrEmpty(row[nameof(Report_Traceability.Used_Material)].ToString())))
                            {
                                string[] castings = row[nameof(Report_Traceability.Used_Material)].ToString().Split(',');
                                for (int i = 0; i < castings.Length; i++)
                                {
                                    string targetItem = castings[i];
                                    targets.Add(targetItem);
                                }
                            }
                            var listTargets = targets.ToList();
                            // Fetches castings for this row's cast numbers only, so this branch
                            // issues one query per report row.
                            var castingsList = Casting_Factory.GetByCastListForStock(cpyId, listTargets, null);
                            if (castingsList is not null && castingsList.Any())
                            {
                                var tag = string.Empty;
                                var result1 = string.Empty;
                                // The cast numbers are split again from the raw text, keeping
                                // their order and repeats, so tags and descriptions are appended
                                // in the order the row lists them.
                                string[] castings = row[nameof(Report_Traceability.Used_Material)].ToString().Split(',');
                                for (int i = 0; i < castings.Length; i++)
                                {
                                    var castingNumber = castings[i];
                                    // Builds a DataTable filter expression comparing CastNumber
                                    // with the cast number text and keeps the first match; numbers
                                    // with no matching casting are skipped.
                                    var selected = castingsList.Select($"{nameof(Casting_Row.CastNumber)} = '{castingNumber}'").FirstOrDefault();
                                    if (selected is null)
                                    {
                                        continue;
                                    }
                                    // Empty tags are not appended, so no blank entries appear
                                    // between commas.
                                    if (!string.IsNullOrEmpty((selected[nameof(Casting_Row.Tag)]).ToString()))
                                    {
                                        if (!(string.IsNullOrEmpty(tag)))
                                        {
                                            tag += ",";
                                        }
                                        tag += selected[nameof(Casting_Row.Tag)].ToString();

                                    }
                                    if (!string.IsNullOrEmpty((selected[nameof(Casting_Row.Description)]).ToString()))
                                    {
                                        if (!(string.IsNullOrEmpty(result1)))
                                        {
                                            result1 += ",";
                                        }
                                        // Line breaks in a description become commas, so each line
                                        // counts as its own entry in the deduplication below.
                                        result1 += selected[nameof(Casting_Row.Description)].ToString().Replace("\n", ",");
                                    }
                                }

                                // Splits the joined text, trims each entry and drops repeats; for
                                // example, tags "A, B" and "B" are first joined as "A, B,B" and
                                // then reduced to "A,B", while an empty string stays empty.
                                tag = string.Join(",", tag.Split(',').Select(x => x.Trim()).Distinct());
                                result1 = string.Join(",", result1.Split(',').Select(x => x.Trim()).Distinct());
                                // Only rows whose cast numbers returned at least one casting reach
                                // this point; other rows keep their existing tag and material
                                // entries.
                                row[nameof(Report_Traceability.Tag_Entry)] = tag;
                                row[nameof(Report_Traceability.Material_Entry)] = result1;
                            }

                        }

                        // Save
                        Report_Traceability_Factory.Save(result);
                    }

                }
                else
                {
                    // Reached when any of the three conditions above fails; if the data interface
                    // is null, no stock lookup or save happens.
                    var dataStock = BranoLiaHelper.GetDataInterface();

                    if (dataStock is not null)
                    {
                        var result = Report_Traceability_Factory.GetForGuid(guid);

                        if (result is not null && result.Count > 0)
                        {
                            // Tracking ids are gathered from all rows at once, so this branch
                            // makes a single stored-procedure call for the whole report, and an
                            // empty result skips both the lookup and the save.
                            var trackingIds = Report_Traceability_Factory.GetTrackingIds(result);
                            if (trackingIds != string.Empty)
                            {
                                // The state filter passes ProjectAnalysisFilter.None and the link
                                // type is an empty string.
                                var selectStock = dataStock.GetSpTable("SpProcStock_LinkCasting_GetByTrackingIdAndStockState",
                                    new SpDbParameterCollection()
                                    {
                                        new SpDbParameter("@TrackingId", System.Data.DbType.String, trackingIds),
                                        new SpDbParameter( "@State", System.Data.DbType.Int32, ((int)ProjectAnalysisFilter.None).ToInt32()),
                                        new SpDbParameter("@LinkType", System.Data.DbType.String, ""),
                                    });
                                // Wraps the returned table as a Casting_Table so that the same
                                // CastNumber filter and column names as in the other branch apply
                                // to it.
                                var convertedStock = new Casting_Table(selectStock);
                                foreach (var row in result)
                                {
                                    var tag = string.Empty;
                                    var result1 = string.Empty;
                                    // Rows with an empty Used_Material keep their current tag and
                                    // material entries.
                                    if (!(string.IsNullOrEmpty(row[nameof(Report_Traceability.Used_Material)].ToString())))
                                    {
                                        string[] castings = row[nameof(Report_Traceability.Used_Material)].ToString().Split(',');
                                        for (int i = 0; i < castings.Length; i++)
                                        {
                                            var castingNumber = castings[i];
                                            // Every cast number is looked up here, including
                                            // repeats, and the first matching stock row is used;
                                            // duplicates are removed only by the trim-and-distinct
                                            // step below.
                                            var selected = convertedStock.Select($"{nameof(Casting_Row.CastNumber)} = '{castingNumber}'");
                                            if (selected != null && selected.Count() > 0)
                                            {
                                                if (!string.IsNullOrEmpty((selected[0][nameof(Casting_Row.Tag)]).ToString()))
                                                {
                                                    if (!(string.IsNullOrEmpty(tag)))
                                                    {
                                                        tag += ",";
                                                    }
                                                    tag += selected[0][nameof(Casting_Row.Tag)].ToString();

                                                }
                                                if (!string.IsNullOrEmpty((selected[0][nameof(Casting_Row.Description)]).ToString()))
                                                {
                                                    if (!(string.IsNullOrEmpty(result1)))
                                                    {
                                                        result1 += ",";
                                                    }
                                                    result1 += selected[0][nameof(Casting_Row.Description)].ToString().Replace("\n", ",");
                                                }
                                            }
                                        }
                                        // Same trim-and-distinct merge as in the first branch, but
                                        // here it runs for every row with cast numbers even when
                                        // none matched, which writes empty strings into both
                                        // entries.
                                        tag = string.Join(",", tag.Split(',').Select(x => x.Trim()).Distinct());
                                        result1 = string.Join(",", result1.Split(',').Select(x => x.Trim()).Distinct());
                                        row[nameof(Report_Traceability.Tag_Entry)] = tag;
                                        row[nameof(Report_Traceability.Material_Entry)] = result1;
                                    }
                                }
                                // Save
                                Report_Traceability_Factory.Save(result);
                            }

                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure, including one from the update, is logged and the process is
                // reported as aborted; a failure before Save leaves the in-memory row changes
                // unsaved.
                OnLog(exc, "Sp.Processes.Plm.Plm.Report.GenerateReportAnalysisTraceability.OnRun");
                OnAborted(exc);
            }
            finally
            {
                // Disposes the update command whatever the outcome; the null check covers a
                // failure before GetCommand returned.
                command?.Dispose();
            }
        }
    }
}
