/*
 * Saves feedback that a mobile client gathered offline, and reads the workstations linked to a
 * process. SaveOfflineData walks each company and each of its workstations. It sorts the bar, part
 * and bundle groups by whether any of their PcsIds already appeared earlier in that workstation,
 * and loads a manual feedback table for every PcsId it saw. It then fills that table group by
 * group and commits it, together with an error table, through one SP_Database. After a company's
 * workstations are done, its operations are checked and passed to OperationService, while the two
 * lookup methods turn next- or previous-process rows into WsNextPrev items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// Handles companies and workstations in input order, and each workstation gets its own
        /// database commit, so a failure in a later workstation does not undo commits already made
        /// for earlier ones.
        /// </summary>
        public void SaveOfflineData(int empId, OfflineDatas offlineDatas)
        {
            foreach (CompanyOffline offlineCompany in offlineDatas.Companies)
            {
                foreach (WorkstationOffline offlineWorkstation in offlineCompany.Workstations)
                {
                    // One set is shared by bars, parts and bundles and is rebuilt for each
                    // workstation. For example, if a bar group holds PcsIds {5, 7} and a later
                    // part group holds {7}, the part group lands in partListInFile. A single group
                    // holding {5, 5} also flags itself.
                    HashSet<int> nonComparablePcsIds = new HashSet<int>();
                    List<BarsOffline> barListOffline = offlineWorkstation.Bars;
                    List<PartsOffline> partListOffline = offlineWorkstation.Parts;
                    List<BundlesOffline> bundleListOffline = offlineWorkstation.Bundles;
                    List<PartsOffline> partListInFile = new List<PartsOffline>();
                    List<BarsOffline> barListInFile = new List<BarsOffline>();
                    List<BundlesOffline> bundleListInFile = new List<BundlesOffline>();
                    List<PartsOffline> partListNotInFile = new List<PartsOffline>();
  							List<BarsOffline> barListNotInFile = new List<BarsOffline>();
                    List<BundlesOffline> bundleListNotInFile = new List<BundlesOffline>();

                    if(barListOffline != null)
                    {
                        foreach(BarsOffline barOffline in barListOffline)
                        {
                            // Only groups whose BarsOfflineList is non-null are sorted; any other
                            // group goes into neither list and is never put into the feedback
                            // table.
                            if(barOffline.BarsOfflineList != null)
                            {
                                bool foundInFile = false;
                                foreach(Bar bar in barOffline.BarsList)
                                {
                                    // A repeated id sets the flag and is not re-added, but the
                                    // loop keeps going so that the group's remaining new ids are
                                    // still recorded.
                                    if(nonComparablePcsIds.Contains(bar.PcsId))
                                    {
                                        foundInFile = true;
                                        continue;
                                    }
                                    nonComparablePcsIds.Add(bar.PcsId);
                                }
                                // One repeated id is enough to move the whole group into the "in
                                // file" list.
                                if(foundInFile)
                                    barListInFile.Add(barOffline);
                                else
                                    barListNotInFile.Add(barOffline);
                            }
                        }
                    }

                    // Parts are sorted against a set that already holds every bar id of this
                    // workstation.
                    if(partListOffline != null)
                    {
                        foreach(PartsOffline partOffline in partListOffline)
                        {
                            if(partOffline.PartsOfflineList != null)
                            {
                                bool foundInFile = false;
                                foreach(Part part in partOffline.PartsList)
                                {
                                    if(nonComparablePcsIds.Contains(part.PcsId))
                                    {
                                        foundInFile = true;
                                        continue;
                                    }
                                    nonComparablePcsIds.Add(part.PcsId);
                                }
                                if(foundInFile)
                                    partListInFile.Add(partOffline);
                                else
                                    partListNotInFile.Add(partOffline);
                            }
                        }
                    }

                    // Bundles come last, so they are compared with the ids from both the bars and
                    // the parts.
                    if(bundleListOffline != null)
                    {
                        foreach(BundlesOffline bundleOffline in bundleListOffline)
                        {
                            if(bundleOffline.BundlesOfflineList != null)
                            {
                                bool foundInFile = false;
                                foreach(Bundle bundle in bundleOffline.BundlesList)
                                {
                                    if(nonComparablePcsIds.Contains(bundle.PcsId))
                                    {
                                        foundInFile = true;
                                        continue;
                                    }
                                    nonComparablePcsIds.Add(bundle.PcsId);
                                }
                                if(foundInFile)
                                    bundleListInFile.Add(bundleOffline);
                                else
                                    bundleListNotInFile.Add(bundleOffline);
                            }
                        }
                    }

                    CompanyParam cp = GetCompanyParameters(offlineCompany.Id);

                    // Receives a copy of the collected ids, so the table is loaded for every PcsId
                    // met in the three passes above.
                    View_Feedback_Man_Table tableFeedback = View_Feedback_Man_Factory.GetForFormFeedbackManual(offlineCompany.Id, offlineWorkstation.Id, empId, 0, false, new HashSet<int>(nonComparablePcsIds), false, sqlConnection, -1, cp.GestionGuid,cp.bPreAssemblage,cp.PreparationDegreeManagement, cp.DefaultPreparationDegree,cp.ProdPriorityMode);

                    using(SP_Database db = new SP_Database())
                    {
                        // Starts empty and collects error rows from all three kinds before being
                        // saved alongside the feedback table.
                        Feedback_Error_Table errorTable = Feedback_Error_Factory.GetEmptyTable(sqlConnection);

                        // insert bar lines
                        Bars barLines = new Bars();
                        // The null test never fails here, because these lists are created above;
                        // only the Count test can skip the block.
                        if(barListInFile != null && barListInFile.Count > 0)
                        {
                            foreach(var barProcess in barListInFile)
                            {
                                // Each call gets the table returned by the previous call, and
                                // barLines builds up across every bar group from both lists.
                                tableFeedback = tableFeedback.PutBarsIntoFbkTable(barProcess, barLines, barProcess.InputTotalTime.HasValue, null, null);
                                // Repeated groups are saved right after each one is put in, before
                                // a later group sharing a PcsId is added.
                                View_Feedback_Man_Factory.Save(tableFeedback, sqlConnection);
                            }
                        }
                        if(barListNotInFile != null && barListNotInFile.Count > 0)
                        {
                            foreach(var barProcess in barListNotInFile)
                            {
                                // Non-repeated groups only build up in the table and reach the
                                // database at db.Save below.
                                tableFeedback = tableFeedback.PutBarsIntoFbkTable(barProcess, barLines, barProcess.InputTotalTime.HasValue, null, null);
                            }
                        }
                        // Turns every bar line built up from both lists into error rows.
                        barLines.BarsToFbkErrorRow(errorTable);

                        // insert parts lines
                        Parts partLines = new Parts();
                        if(partListInFile != null && partListInFile.Count > 0)
                        {
                            foreach(var barProcess in partListInFile)
                            {
                                // The guid-detail setting is read once per group for this
                                // workstation and passed to the part conversion.
                                tableFeedback = tableFeedback.PutPartsIntoFbkTable(barProcess, partLines, barProcess.InputTotalTime.HasValue, null, null, WsParamGetter.IsFeedbackGuidDetail(offlineWorkstation.Id));
                                View_Feedback_Man_Factory.Save(tableFeedback, sqlConnection);
                            }
                        }
                        if(partListNotInFile != null && partListNotInFile.Count > 0)
                        {
                            foreach(var barProcess in partListNotInFile)
                            {
                                tableFeedback = tableFeedback.PutPartsIntoFbkTable(barProcess, partLines, barProcess.InputTotalTime.HasValue, null, null, WsParamGetter.IsFeedbackGuidDetail(offlineWorkstation.Id));
                            }
                        }

                        // Adds one error row for each part line built up above: the row is built
                        // on the table's schema, registered with NewRow, and then filled from the
                        // part.
                        foreach(Part part in partLines.PartsList)
                        {
                            Feedback_Error_Row errorRow;
                            errorRow = new Feedback_Error_Row(errorTable.GetTable());
                            errorTable.NewRow(errorRow);
                            part.PartToFbkErrorRow(errorRow);
                        }

                        // insert bundle lines
                        Bundles bundleLines = new Bundles();
                        if(bundleListInFile != null && bundleListInFile.Count > 0)
                        {
                            foreach(var barProcess in bundleListInFile)
                            {
                                // Bundles go into the same table after the bars and parts,
                                // following the same save-then-build-up pattern.
                                tableFeedback = tableFeedback.PutBundlesIntoFbkTable(barProcess, bundleLines, barProcess.InputTotalTime.HasValue, null, null);
                                View_Feedback_Man_Factory.Save(tableFeedback, sqlConnection);
                            }
                        }
                        if(bundleListNotInFile != null && bundleListNotInFile.Count > 0)
                        {
                            foreach(var barProcess in bundleListNotInFile)
                            {
                                tableFeedback = tableFeedback.PutBundlesIntoFbkTable(barProcess, bundleLines, barProcess.InputTotalTime.HasValue, null, null);
                            }
                        }
                        // Bundle error rows are added last, so the error table holds the bars,
                        // then the parts, then the bundles.
                        bundleLines.BundlesToFbkErrorRow(errorTable);
                        // The feedback table and the error table are added to the same db and
                        // written by a single Save, and the using block disposes db after each
                        // workstation.
                        db.Add(tableFeedback);
                        db.Add(errorTable);
                        db.Save();
                    }
                }
                // The test is false when Operations is null, so companies without operations skip
                // this step; it runs only after all of the company's workstations.
                if(offlineCompany.Operations?.Count > 0)
                {
                    foreach(var operation in offlineCompany.Operations)
                    {
                        // Each operation is checked against the employee before the whole list is
                        // saved in one call.
                        CheckOperationProperties(empId, operation);
                    }
                    new Jalvavel.Processes.Plm.Api.Service.OperationService().SaveOperations(offlineCompany.Operations, null, null, false);
                }
            }
        }

        /// <summary>
        /// Lists the workstations of the process that follows pcsId, mapping each returned row
        /// through Mappers; an empty result yields an empty list.
        /// </summary>
        public List<WsNextPrev> GetWorkstationsNextProcess(int employeeId, int cpyId, int pcsId)
        {
            List<WsNextPrev> result = new List<WsNextPrev>();
            WsNextPrevTable data = new WsNextPrevTable((SP_DataTable)View_Feedback_Man_Factory.GetNextProcessWs(cpyId, employeeId, -1, false, pcsId, sqlConnection));

            // Guards against a null wrapper, in which case the caller gets an empty list.
            if(data != null)
            {
                foreach(WsNextPrev_Row row in data)
                {
                    WsNextPrev item = Mappers.WsNextPrevRowToWsNextPrev(row);
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Lists the workstations of the process that precedes pcsId, and maps each row inline
        /// instead of through Mappers.
        /// </summary>
        public List<WsNextPrev> GetWorkstationsPreviousProcess(int employeeId, int cpyId, int pcsId)
        {
            List<WsNextPrev> result = new List<WsNextPrev>();
            WsNextPrevTable data = new WsNextPrevTable((SP_DataTable)View_Feedback_Man_Factory.GetPreviousProcessWs(cpyId, employeeId, -1, pcsId, sqlConnection));

            if(data != null)
            {
                foreach(WsNextPrev_Row row in data)
                {
                    WsNextPrev item = new WsNextPrev();
                    // Each column is copied only when it is neither null nor DBNull, so missing
                    // values leave the item's defaults in place. Quantities are unboxed as int and
                    // then widened to double?.
                    if(row.PCS_ID != null && row.PCS_ID != DBNull.Value)
                        item.PcsId = (int)row.PCS_ID;
                    if(row.PCS_ID_NEXT != null && row.PCS_ID_NEXT != DBNull.Value)
                        item.PcsIdNext = (int)row.PCS_ID_NEXT;
                    if(row.PDE_TYP != null && row.PDE_TYP != DBNull.Value)
                        item.PdeType = (int)row.PDE_TYP;
                    if(row.PCS_QTY != null && row.PCS_QTY != DBNull.Value)
                        item.Quantity = (double?)(int)row.PCS_QTY;
                    if(row.MONITOR_QTY != null && row.MONITOR_QTY != DBNull.Value)
                        item.QuantityProduced = (double?)(int)row.MONITOR_QTY;
                    if(row.MONITOR_OUTPUT_QTY != null && row.MONITOR_OUTPUT_QTY != DBNull.Value)
                        item.OutputQuantityProduced = (double?)(int)row.MONITOR_OUTPUT_QTY;
                    if(row.QTY != null && row.QTY != DBNull.Value)
                        item.QuantityNext = (double?)(int)row.QTY;
                    if(row.WS_NAM != null && row.WS_NAM != DBNull.Value)
                        item.WsName = (string)row.WS_NAM;
                    if(row.ENTITY != null && row.ENTITY != DBNull.Value)
                        item.Entite = (string)row.ENTITY;
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
