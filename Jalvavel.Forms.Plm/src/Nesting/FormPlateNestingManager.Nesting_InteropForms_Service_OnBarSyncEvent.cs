/*
 * Pushes the results of a bar sync event for one work station into the nesting application reached
 * through an AgiApplicationProxy. The handler gathers, for the bars of the event's plate root
 * name, a bar GUID to IDT-list map and a bar GUID to Cl map built from processing rows. It then
 * stamps each plate nesting with the MEF name, description and bar remark before calling
 * UpdateNestingInfo. Helpers in the same class also map nest ids to feedback CL values, copy
 * XIDPlato tag values onto plate nestings as bar codes, and restart pending ordered tasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Plm.Plan;
using VelviLor;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager: FormNestingManager<FormPlateNesting>
    {
        private void Nesting_InteropForms_Service_OnBarSyncEvent(MaterialData materialData)
        {
            var workOrderId = materialData.WsId;
            // Processing rows are looked up by this nesting's MEF id together with the work
            // station id carried by the event.
            var pcsTable = Processing_Factory.GetPcsByMefAndWsId(this.nestingRow.MEF_ID.ToInt32(), workOrderId);

            // Only cutting rows whose plate root name equals the event's root name take part, so
            // bars of other plates are ignored.
            List<OptimizeCutting> barRows = optimizeCuttingViewTable.OptimizeCuttingList.Where(x => x.GetPlateRootName() == materialData.GetRootName()).ToList();
            var barReststockDic = GetStatusByCuttingView(barRows, materialData);

            // Stays null when the processing table has no rows, and is then passed to
            // UpdateNestingInfo as null rather than empty.
            Dictionary<string, int> clbarDic = null;
            if (pcsTable.Rows != null && pcsTable.Rows.Count > 0)
            {
                if (clbarDic == null)
                {
                    clbarDic = new Dictionary<string, int>();
                    foreach (DataRow dataRow in pcsTable.Rows)
                    {
                        // Each processing row's BarId is matched against the filtered cutting
                        // rows, and the first match supplies the GUID key. Rows with no matching
                        // bar are dropped. When two rows resolve to the same GUID, the later row's
                        // Cl overwrites the earlier one.
                        var idx = dataRow["BarId"].ToInt32();
                        var enumerable = barRows.Where(item => item.NestBarRow.BAR_ID.ToInt32(0) == idx);
                        var bar_guid = enumerable?.Select(item => item.NestBarRow.BAR_GUID.ToString()).FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(bar_guid))
                        {
                            if (clbarDic.Keys.Contains(bar_guid))
                                clbarDic[bar_guid] = dataRow["Cl"].ToInt32();
                            else
                                clbarDic.Add(bar_guid, dataRow["Cl"].ToInt32());
                        }
                    }
                }
            }

            // The proxy is disposed when this block ends, so every call to the application object
            // must happen inside it.
            using (var agiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(materialData.WsName)))
            {
                if (agiApplicationProxy != null)
                {
                    // The first fabjob row supplies one MEF name and description, which every
                    // plate nesting in the event receives.
                    var solrozoMefName = fabjobTable.FirstOrDefault().MEF_NAM.ToString();
                    var solrozoMefDescription = fabjobTable.FirstOrDefault().MEF_DES.ToString();
                    if ((materialData.PlateNestings != null) && materialData.PlateNestings.Count > 0)
                    {
                        foreach (var pn in materialData.PlateNestings)
                        {
                            pn.MefName = solrozoMefName;
                            pn.MefDescription = solrozoMefDescription;
                            // Sorting by GUID and then by IDT means that, when several cutting
                            // rows share the plate's GUID name, the row with the lowest IDT
                            // provides the remark. A plate with no matching row keeps its existing
                            // comment.
                            var cutting = optimizeCuttingViewTable.OptimizeCuttingList.OrderBy(oc => oc.NestBarRow.BAR_GUID.ToString()).ThenBy(oc => oc.NestBarRow.BAR_IDT.ToInt32()).FirstOrDefault(barrow => barrow.NestBarRow.BAR_GUID.ToString().Equals(pn.Name));

                            if (cutting != null) pn.Comment = cutting.NestBarRow.BAR_RMQ.ToString();
                        }

                        // Reached only when at least one plate nesting exists. Both maps go out
                        // keyed by bar GUID, together with the result path and the trimmed user
                        // name.
                        agiApplicationProxy.Obj.UpdateNestingInfo(materialData, SolrozoPathHelper.GetMetResulPath(), CurrentUser.Name.Trim(), barReststockDic, clbarDic);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a nest id to CL map from feedback rows. A bar counts only if it has feedback,
        /// BAR_EXP is not 1 and its stage is ProductionBar. A null or empty input yields an empty
        /// map.
        /// </summary>
        private Dictionary<int,string> GetSedeConfCl(List<NestBar_Row> barRows)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();

            if (barRows == null || barRows.Count == 0)
            {
                return result;
            }

            foreach (var item in barRows)
            {
                FeedbackFbkCsl_Table table = FeedbackFbkCsl_Factory.GetByBarId(item.BAR_ID.ToInt32(0));

                // The first qualifying bar of each nest fixes that nest's value, and later bars of
                // the same nest are skipped.
                if (result.ContainsKey(item.NST_ID.ToInt32(0)))
                {
                    continue;
                }
                
                if (table.Count <= 0)
                {
                    continue;
                }

                if (item.BAR_EXP.ToInt32(0) == 1)
                {
                    continue;
                }

                if (item.BAR_STAGE.ToInt32(0) != (int)BarStage.ProductionBar)
                {
                    continue;
                }

                // Only the CL of the first feedback row returned for the bar is kept.
                result.Add(item.NST_ID.ToInt32(0), table[0].FFC_CL.ToString());
            }
            return result;
        }

        /// <summary>
        /// Maps each bar GUID to its IDT values joined with dashes, in list order. It returns null,
        /// not an empty map, when no rows are given.
        /// </summary>
        private Dictionary<string,string> GetStatusByCuttingView(List<OptimizeCutting> barRows, MaterialData materialData)
        {
            string barId = null;
            Dictionary<string, string> result = null;
            if (barRows.Count > 0)
            {
                result = new Dictionary<string, string>();
                foreach (var oc in barRows)
                {
                    // For example, two rows with GUID G and IDTs 2 and 5 produce G mapped to
                    // "2-5".
                    if (!result.ContainsKey(oc.NestBarRow.BAR_GUID.ToString()))
                        result.Add(oc.NestBarRow.BAR_GUID.ToString(), oc.NestBarRow.BAR_IDT.ToInt32().ToString());
                    else
                    {
                        barId = oc.NestBarRow.BAR_GUID.ToString();
                        result[barId] = result[barId] + "-" + oc.NestBarRow.BAR_IDT.ToInt32();
                    }

                    var pn = materialData.PlateNestings?.Find(item => item.Name == oc.NestBarRow.BAR_GUID.ToString());
                    if (pn != null)
                    {
                        if (pn.Name != oc.NestBarRow.BAR_GUID.ToString())
                        {
                            pn.Name = oc.NestBarRow.BAR_GUID.ToString();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ensures the event's plate nestings exist, building them from the nest bar, item and
        /// bundle tables when absent. It then copies each bar's XIDPlato tag value onto the
        /// matching nesting's BarCode.
        /// </summary>
        private void FillPnTag(MaterialData materialData, List<NestBar_Row> barRows = null)
        {
            if (materialData.PlateNestings == null)
            {
                PlateNestingHelper.FillNestings(materialData, this.nestBarTable, this.nestItemTable, this.bundleTable);
            }
            
            
            if (barRows == null)
            {
                // By default, the bars used are those whose GUID starts with the event's bar
                // prefix.
                barRows = this.nestBarTable.Where(x => x.BAR_GUID.ToStringValue(string.Empty).StartsWith(materialData.GetBarPrefix())).ToList();
            }
            
            foreach (var barRow in barRows)
            {
                int barId = barRow.BAR_ID.ToInt32(0);
                string xidTagValue = NestBar_Factory.GetXidTagValue(barRow, PlateInfoKey.XIDPlato);
                // Bars with a blank tag value leave the bar code untouched, and only the first
                // nesting with the same BarId is updated.
                if (!string.IsNullOrWhiteSpace(xidTagValue))
                {
                    var pNesting = materialData.PlateNestings?.Where(item => item.BarId == barId).FirstOrDefault();
                    if (pNesting != null)
                    {
                        pNesting.BarCode = xidTagValue;
                    }
                }
            }
        }


        /// <summary>
        /// Refreshes the list view selection, starts any ordered tasks not yet running, and then
        /// schedules Between_Task_Failed2 to run once all ordered tasks have finished.
        /// </summary>
        private void Between_Task_Failed()
        {
            if (this.orderedTasks != null)
            {
                this.ListView_InViewSelectionChanged2();
                // Only tasks still in the Created or WaitingForActivation state are picked, so
                // tasks already running or finished are not started again.
                List<Task> list = this.orderedTasks.Where<Task>((Task t) => t.Status

                == TaskStatus.WaitingForActivation || t.Status == TaskStatus.Created).ToList<Task>();
                list.ForEach(delegate (Task t)
                {
                    t.Start();
                });
                // Using the current synchronization context runs Between_Task_Failed2 on the
                // calling UI thread, so it can touch controls directly.
                Task.Factory.ContinueWhenAll(this.orderedTasks.ToArray(), new Action<Task[]>(this.Between_Task_Failed2), Task.Factory.CancellationToken, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
