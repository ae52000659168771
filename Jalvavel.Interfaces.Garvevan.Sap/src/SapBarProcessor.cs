/*
 * Keeps a nesting's bar allocations in step with the ERP. For each new bar it makes sure every
 * part detail is tied to an ERP order, reusing, merging or splitting orders as PpExoManager
 * suggests. It then moves each order's cutting operation to the target work center, groups the
 * orders under one combined order when there are several, and attaches the stock component. Other
 * entry points rescale orders when a bar's quantity changes, retag them when a bar's index
 * changes, and release the orders of deleted bars. Every ERP call goes through
 * SapRunner.RunSapCommandAndHandleError, and its boolean result decides whether the local records
 * in BarExoManager and PpExoManager are updated, removed or left as they were.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using StockChar = Jalvavel.Interfaces.Garvevan.Sap20180615.StockChar;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Holds the two local record managers, the ERP runner and the progress/log sink for its whole
    /// life. The constructor must run before ProcessChangeWcSAP is used, because it builds the
    /// machine list that method filters on. Dispose releases nothing.
    /// </summary>
    internal class SapBarProcessor : IDisposable
    {
        /// <summary>
        /// Pairs of (trimmed machine name, id) from both the bar and plate cutting-machine tables,
        /// filled once in the constructor. ProcessChangeWcSAP compares only Item1 against an
        /// operation's Arbpl when it has to choose among several operations.
        /// </summary>
        List<Tuple<string, int>> cuttingMachines;
        /// <summary>
        /// Receives every progress percentage and log line written by this class, and is used
        /// without a null check, so the constructor argument must not be null.
        /// </summary>
        private IExportThreadingManager bgwf;
        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing further.
        /// </summary>
        private bool disposedValue;

        #region properties

        NestingBarExoDataManager barExoManager;
        /// <summary>
        /// Local record store for bar-level nesting rows (nesting keys, OdP, ComPos, BarQty).
        /// Methods here update or remove a row only after the matching ERP call has succeeded.
        /// </summary>
        internal NestingBarExoDataManager BarExoManager
        {
            get => barExoManager;
            private set => barExoManager = value;
        }

        ProjectPartExoDataManager4Nesting ppExoManager;
        /// <summary>
        /// Local record store for part allocations. It is kept in step with BarExoManager for
        /// reused and merged details, and it alone receives split remainders that belong to no bar.
        /// </summary>
        internal ProjectPartExoDataManager4Nesting PpExoManager
        {
            get => ppExoManager;
            private set => ppExoManager = value;
        }

        SapRunner sapRunner;
        /// <summary>
        /// Runs each ERP command, reports success as a bool and lets callers pass in message and
        /// error callbacks. Some methods read it through this property and others through the
        /// field; both refer to the same object.
        /// </summary>
        internal SapRunner SapRunner
        {
            get => sapRunner;
            private set => sapRunner = value;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Stores the collaborators and queries both machine tables once, so later work-center
        /// choices need no table access.
        /// </summary>
        internal SapBarProcessor(
            NestingBarExoDataManager barExoManager,
            ProjectPartExoDataManager4Nesting ppExoManager,
            SapRunner sapRunner,
            IExportThreadingManager bgwf)
        {
            BarExoManager = barExoManager;
            this.bgwf = bgwf;
            PpExoManager = ppExoManager;
            SapRunner = sapRunner;
            Ws_Table wsTable = Ws_Factory.GetAnyBarCuttingMachine();
            Ws_Table wsTable2 = Ws_Factory.GetAnyPlateCuttingMachine();
            // Tuple equality is by value, so Distinct drops repeated (name, id) rows. A machine
            // listed in both tables with the same name and id ends up once in cuttingMachines
            // after the second Distinct, while the same name with two ids stays as two entries.
            IEnumerable<Tuple<string, int>> firstSetOfMachines = wsTable.Select<Ws_Row, Tuple<string, int>>(r => new Tuple<string, int>(r.WS_NAM.ToString().Trim(), r.WS_ID.ToInt32(0))).Distinct();
            IEnumerable<Tuple<string, int>> secondSetOfMachines = wsTable2.Select<Ws_Row, Tuple<string, int>>(r => new Tuple<string, int>(r.WS_NAM.ToString().Trim(), r.WS_ID.ToInt32(0))).Distinct();
            cuttingMachines = firstSetOfMachines.Concat(secondSetOfMachines).Distinct().ToList();
        }
        /// <summary>
        /// Allocates the parts of one newly added bar and returns the OdP that ends up holding the
        /// nest, which is the combined order when more than one order was moved. It throws when a
        /// merge fails, when no allocation is left, when a work-center move fails, or when grouping
        /// or component creation fails. ERP changes already made before the throw stay in place.
        /// stockImportKey needs at least 5 characters here and at least 9 for ProcessComponentSAP.
        /// </summary>
        internal string Process1AddedBar(
            int nesBon,
            int barIdt,
            int barId,
            int cpyId,
            string stockImportKey,
            int barQty,
            decimal remnantLength1D,
            string workCenterNameForSap,
            List<ExoBarData> barDetails)
        {
            // Characters 1 to 4 of the key, the same slice ProcessComponentSAP uses as Werks,
            // passed to the grouping call.
            string importSection = stockImportKey.Substring(1, 4);

            List<ExoBarData> affectedBarDetails = new List<ExoBarData>();
            // Step 1 : ensure that an allocation exists for all barDetails. Merge or split SAP orders as needed
            int progress = 100 / (barDetails.Count * 2 + (barDetails.Count > 1 ? 1 : 0) + 1);
            int progressMade = 0;
            bgwf.ReportProgress(0);
            foreach (ExoBarData bd in barDetails)
            {
                List<ExoBarData> mergableBarDetails = null;
                // SuggestAlloc picks the action and fills the candidate list. Use and Split work
                // only on its first element, while Merge and MergeThenSplit fold in every element.
                SuggestedAction action = PpExoManager.SuggestAlloc(bd, out mergableBarDetails);
                switch (action)
                {
                    case SuggestedAction.Use:
                        // The first candidate already covers the detail and is reused without any
                        // quantity change.
                        ExoBarData target = mergableBarDetails.First();
                        // The local fields are copied onto the target, and the target is added to
                        // affectedBarDetails for the work center move in Step 2, only when the ERP
                        // accepted the nesting.
                        if (ProcessUseSAP(nesBon, barIdt, barId, target, SapRunner))
                        {
                            target.NesBon = nesBon;
                            target.BarIdt = barIdt;
                            target.CpyId = cpyId;
                            target.BarId = barId;
                            target.NedId = bd.NedId;
                            target.BarQty = barQty;

                            // Both managers receive the same object so their copies of the nesting
                            // keys agree.
                            BarExoManager.UpdateFrom(target);
                            PpExoManager.UpdateFrom(target);
                            affectedBarDetails.Add(target);
                        }
                        break;
                    // Only a successful merge that returns a detail reaches the break below. Any
                    // other outcome falls through to the throw, so one failed merge stops the
                    // whole bar.
                    case SuggestedAction.Merge:
                        ExoBarData finalMergedBarDetail = null;
                        if (ProcessMergeAndUseSAP(nesBon, barIdt, barId, mergableBarDetails, out finalMergedBarDetail))
                        {
                            if (finalMergedBarDetail != null)
                            {
                                finalMergedBarDetail.NesBon = nesBon;
                                finalMergedBarDetail.BarIdt = barIdt;
                                finalMergedBarDetail.BarId = barId;
                                finalMergedBarDetail.CpyId = cpyId;
                                finalMergedBarDetail.NedId = bd.NedId;
                                finalMergedBarDetail.BarQty = barQty;

                                // ProcessMergeAndUseSAP returns the list's first element as the
                                // merged detail, so this comparison keeps that one and drops the
                                // others, whose orders were already deleted in the ERP.
                                foreach (ExoBarData toBeDumped in mergableBarDetails)
                                {
                                    if (toBeDumped != finalMergedBarDetail)
                                    {
                                        PpExoManager.RemoveFrom(toBeDumped);
                                        BarExoManager.Remove(toBeDumped);
                                    }
                                    else
                                    {
                                        PpExoManager.UpdateFrom(finalMergedBarDetail);
                                        BarExoManager.UpdateFrom(finalMergedBarDetail);
                                    }

                                }
                                affectedBarDetails.Add(finalMergedBarDetail);
                                break;
                            }
                        }
                        throw new Exception("Impossible case : merge suggested, but not managed by SapBarProcessor :  move on in GarvevanInterface.cs ProcessSingleBar");
                    // The first candidate holds more than needed. bd.Qty is carved off into a
                    // newly spawned order for this nesting, and the candidate is stored again with
                    // its reduced Qty. A failed split adds nothing to affectedBarDetails and does
                    // not throw.
                    case SuggestedAction.Split:
                        ExoBarData splittableBarData = mergableBarDetails.First();
                        ExoBarData finalSplitResult = null;
                        if (ProcessSplitAndUseSAP(nesBon, barIdt, barId, bd.NedId, bd.Qty, splittableBarData, out finalSplitResult))
                        {
                            if (finalSplitResult != null)
                            {
                                finalSplitResult.BarQty = barQty;
                                finalSplitResult.CpyId = cpyId;
                                PpExoManager.UpdateFrom(splittableBarData);
                                PpExoManager.UpdateFrom(finalSplitResult);
                                BarExoManager.UpdateFrom(finalSplitResult);
                                affectedBarDetails.Add(finalSplitResult);
                            }
                        }
                        break;
                    // The out variables declared in the Merge and Split sections are reused here,
                    // since all switch sections share one scope. On failure nothing is recorded
                    // and the loop goes on with the next detail.
                    case SuggestedAction.MergeThenSplit:
                        if (ProcessMergeThenSplitAndUse(nesBon, barIdt, barId, bd.NedId, bd.Qty, mergableBarDetails, out finalMergedBarDetail, out finalSplitResult))
                        {
                            // Every candidate except the kept merge target has had its ERP order
                            // deleted, so it is removed from both stores. The target is stored
                            // again with its merged Qty.
                            foreach (ExoBarData toBeDumped in mergableBarDetails)
                            {
                                if (toBeDumped != finalMergedBarDetail)
                                {
                                    PpExoManager.RemoveFrom(toBeDumped);
                                    BarExoManager.Remove(toBeDumped);
                                }
                                else
                                {
                                    finalMergedBarDetail.CpyId = cpyId;
                                    PpExoManager.UpdateFrom(finalMergedBarDetail);
                                }
                            }
                            // A split result exists only when the merged total exceeded the needed
                            // quantity. In that case the new order is the one tied to the nesting,
                            // and the merged order stays only in PpExoManager.
                            if (finalSplitResult != null)
                            {
                                finalSplitResult.BarQty = barQty;
                                finalSplitResult.CpyId = cpyId;
                                PpExoManager.UpdateFrom(finalSplitResult);
                                BarExoManager.UpdateFrom(finalSplitResult);
                                affectedBarDetails.Add(finalSplitResult);
                            }
                            else
                            {
                                // Without a split, the merged order itself carries the nesting, so
                                // it is recorded in BarExoManager and used for Step 2.
                                finalMergedBarDetail.BarQty = barQty;
                                finalMergedBarDetail.CpyId = cpyId;
                                PpExoManager.UpdateFrom(finalMergedBarDetail);
                                BarExoManager.UpdateFrom(finalMergedBarDetail);
                                affectedBarDetails.Add(finalMergedBarDetail);
                            }

                        }
                        break;
                    case SuggestedAction.OutOfOptions:
                        // SuggestAlloc found no way to cover the detail, so the whole bar is
                        // aborted.
                        throw new Exception(string.Format("Case not handled : %d;%d;%s; : %s x %d", bd.NesBon, bd.BarId, bd.ComNam, bd.PceNam, bd.Qty));
                    default:
                        break;
                }
                // The pre-increment makes the first report one full step above the initial 0.
                bgwf.ReportProgress(progress * ++progressMade);
            }

            // Step 2, initialize odp
            ExoBarData combinedOdp = null;
            // An empty list means every detail failed to allocate (or there were none), which
            // leads to the exception in the else branch.
            if (affectedBarDetails.Count > 0)
            {
                List<CutOpeOdp> cutopeOdps = new List<CutOpeOdp>();
                foreach (ExoBarData d in affectedBarDetails)
                {
                    // A null result covers a failed read of the order, an order with no operation
                    // on a known cutting machine, and a failed relocation. Each of these aborts
                    // the bar, and orders already moved in earlier iterations stay moved.
                    CutOpeOdp coo = ProcessChangeWcSAP(d, workCenterNameForSap);
                    if (coo != null)
                    {
                        cutopeOdps.Add(coo);
                    }
                    else
                    {
                        string hrMess = string.Format(Traduction.TradWord("Part Nesting in DB %d is lost from Sap %s/%d"), nesBon, barId);
                        bgwf.AddLogMessage(hrMess);
                        hrMess = string.Format(Traduction.TradWord("ODP %s could not be moved to the work center"), d.OdP);
                        bgwf.AddLogMessage(hrMess);
                        throw new Exception(hrMess);
                    }
                    bgwf.ReportProgress(progress * ++progressMade);
                }


                // Several moved orders are grouped in the ERP under one combined order. A single
                // order is used as the nest holder directly.
                if (cutopeOdps.Count > 1)
                {
                    string combinedODP = ProcessGroupOdpInNest(importSection, ExoBarData.GetZzNestingString(nesBon, barIdt, barId), cutopeOdps);
                    if (!string.IsNullOrWhiteSpace(combinedODP))
                    {
                        // NedId -1 marks the combined record. ProcessQuantityChangedBarDetails
                        // (NedId < 0) and ProcessDeletedBarDetails (NedId <= 0) both branch on
                        // that value. This record has no Qty of its own until the check below.
                        combinedOdp = new ExoBarData()
                        {
                            OdP = combinedODP,
                            NesBon = nesBon,
                            BarId = barId,
                            BarIdt = barIdt,
                            CpyId = cpyId,
                            NedId = -1,
                            WorkCenter = workCenterNameForSap,
                            BarDorrevik = stockImportKey,
                            BarQty = barQty
                        };
                        BarExoManager.UpdateFrom(combinedOdp);
                    }
                    else
                    {
                        string hrMess = string.Format(Traduction.TradWord("Failed to group Odp into nest %s/%d"), nesBon, barId);
                        bgwf.AddLogMessage(hrMess);
                        throw new Exception(hrMess);
                    }
                }
                else
                {
                    // With one order there is nothing to group, so the only affected detail
                    // becomes the nest holder and receives the stock key.
                    combinedOdp = affectedBarDetails.First();
                    combinedOdp.BarDorrevik = stockImportKey;
                }
                bgwf.ReportProgress(progress * ++progressMade);
                // Step 3, create the stock component on the nest odp

                string stockChar = ProcessComponentSAP(combinedOdp.OdP, combinedOdp.BarDorrevik, remnantLength1D, barQty);

                if (string.IsNullOrWhiteSpace(stockChar))
                {
                    string hrMess = string.Format(Traduction.TradWord("Component creation on ODP of Part Nesting %d/%d failed"), nesBon, barId);
                    bgwf.AddLogMessage(hrMess);

                    throw new Exception(hrMess);
                }
                // ComPos is kept because quantity changes and deletions later remove exactly this
                // component with DeleteCom.
                combinedOdp.ComPos = stockChar;

                // The combined record built above sets no Qty. This makes sure a stored quantity
                // is at least 1.
                if (combinedOdp.Qty <= 0)
                {
                    combinedOdp.Qty = 1;
                }

                BarExoManager.UpdateFrom(combinedOdp);
                bgwf.ReportProgress(100);
                return combinedOdp.OdP;
            }
            else
            {
                string hrMess = string.Format(Traduction.TradWord("No allocation for Part Nesting %d / %d"), nesBon, barId);
                bgwf.AddLogMessage(hrMess);
                throw new Exception(hrMess);
            }
        }

        /// <summary>
        /// Tags an existing order with the bar's nesting string and returns the ERP result. The
        /// caller copies the local fields only when this returns true.
        /// </summary>
        private bool ProcessUseSAP(
            int nesBon,
            int barIdt,
            int barId,
            ExoBarData barDetail,
            SapRunner sapRunner)
        {
            string zzNesting = ExoBarData.GetZzNestingString(nesBon, barIdt, barId);
            string hrMess;
            string hrError;

            hrMess = string.Format(Traduction.TradWord("%s will be used for %s"), barDetail.OdP, zzNesting);
            hrError = string.Format(Traduction.TradWord("Failed to use %s for %s"), barDetail.OdP, zzNesting);
            bgwf.AddLogMessage(hrMess);
            // The three lambdas follow the pattern used throughout this class: the ERP call, a
            // supplier for the progress message, and an error handler that appends the ERP error
            // text to hrError. Because hrError is captured, the log line written below includes
            // the ERP detail.
            bool result = sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.SetOdpNesting(barDetail.OdP, zzNesting), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr);
            if (!result)
            {
                bgwf.AddLogMessage(hrError);
            }

            return result;
        }
        /// <summary>
        /// Keeps the first detail's order, deletes every other order in the ERP and adds their
        /// quantities to the kept one. It then writes the summed quantity and tags the order with
        /// the nesting. Details 3, 2 and 4 leave the first at 9. A failed delete returns false
        /// right away; the deletions and Qty additions already done stay as they are.
        /// </summary>
        private bool ProcessMergeAndUseSAP(
            int nesBon,
            int barIdt,
            int barId,
            List<ExoBarData> detailsToMerge,
            out ExoBarData barDetail)
        {
            barDetail = null;

            // Builds a semicolon-separated OdP list for the log, such as A;B;C for three details.
            string barDetailsString = detailsToMerge.Aggregate("", (string s, ExoBarData cm) => s + (s.Length > 0 ? ";" : "") + cm.OdP);

            string hrMess = string.Format(Traduction.TradWord("Merging required allocation of ODP : %s"), barDetailsString);
            bgwf.AddLogMessage(hrMess);
            ExoBarData target = detailsToMerge.First();
            string hrError = String.Empty;
            foreach (ExoBarData exo in detailsToMerge)
            {
                if (exo != target)
                {
                    hrMess = string.Format(Traduction.TradWord("In Merge : cancelling nesting for %s"), exo.OdP);
                    hrError = string.Format(Traduction.TradWord("Failed to cancel nesting for %s"), exo.OdP); ;
                    bgwf.AddLogMessage(hrMess);
                    if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.DeleteOdp(exo.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        // The quantity is added only after the ERP deletion succeeded, so
                        // target.Qty matches the orders actually removed.
                        target.Qty += exo.Qty;
                    }
                    else
                    {
                        bgwf.AddLogMessage(hrError);

                        return false;
                    }
                }
            }

            string zzNesting = ExoBarData.GetZzNestingString(nesBon, barIdt, barId);
            hrMess = string.Format(Traduction.TradWord("Processing %s cumulated quantity for : %s"), target.OdP, target.Qty);
            hrError = string.Format(Traduction.TradWord("Failed processing %s cumulated quantity for : %s"), target.OdP, target.Qty);
            bgwf.AddLogMessage(hrMess);
            // The quantity write and the nesting tag must both succeed. Either failure falls to
            // the shared error logging below, and barDetail stays null.
            if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.ChangeOdpQty(target.OdP, target.Qty), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                hrMess = string.Format(Traduction.TradWord("Adding odp %s to nesting %s"), target.OdP, zzNesting);
                hrError = string.Format(Traduction.TradWord("Failed to add odp %s to nesting %s"), target.OdP, zzNesting);
                bgwf.AddLogMessage(hrMess);
                if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.SetOdpNesting(target.OdP, zzNesting), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    barDetail = target;
                    bgwf.AddLogMessage(Traduction.TradWord("In Merge : Merge and odp update successful"));
                    return true;
                }
            }
            bgwf.AddLogMessage(hrError);
            bgwf.AddLogMessage(Traduction.TradWord("In Merge : Merge and odp update failed"));

            return false;
        }

        /// <summary>
        /// Carves qty off an existing order into a new order for this nesting. The steps run in
        /// this order: reduce the ERP quantity of the existing order, read that order to copy its
        /// header fields, then spawn the new order. For an order of 10 and a qty of 4, the ERP
        /// order drops to 6, the new order gets 4, and the local Qty becomes 6 only after the spawn
        /// succeeds. A failure after the reduction returns false with the reduced ERP quantity left
        /// in place.
        /// </summary>
        private bool ProcessSplitAndUseSAP(
            int nesBon,
            int barIdt,
            int barId,
            int nedId,
            int qty,
            ExoBarData splittableBarData,
            out ExoBarData barDetail)
        {
            barDetail = null;

            // The new detail carries the added bar's nesting keys and the part identity of the
            // split source. Its ZzNesting is passed to SpawnOdP below.
            ExoBarData target = new ExoBarData()
            {
                BarId = barId,
                CpyId = splittableBarData.CpyId,
                BarIdt = barIdt,
                NesBon = nesBon,
                NedId = nedId,
                ComNam = splittableBarData.ComNam,
                PceNam = splittableBarData.PceNam,
                Qty = qty
            };

            string hrMess = string.Format(Traduction.TradWord("In Split : splitting %s"), splittableBarData.OdP);
            string hrError;
            bgwf.AddLogMessage(hrMess);

            hrMess = string.Format(Traduction.TradWord("In Split : check on QTY subtraction of %s by %d"), splittableBarData.OdP, qty);
            hrError = string.Format(Traduction.TradWord("In Split : failed QTY subtraction of %s by %d"), splittableBarData.OdP, qty);
            bgwf.AddLogMessage(hrMess);
            // AddOdpQty with a negated qty lowers the source order's quantity before any new order
            // exists.
            if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.AddOdpQty(splittableBarData.OdP, -qty), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                bgwf.AddLogMessage(hrError);

                return false;
            }

            Odp originalOdpCluster = null;
            hrMess = string.Format(Traduction.TradWord("Split : %s don't turn in crophemony mode : proceed to cancel split and use option"), splittableBarData.OdP);
            hrError = string.Format(Traduction.TradWord("Split : failed to read %s"), splittableBarData.OdP);
            bgwf.AddLogMessage(hrMess);
            // The order header read here supplies the fields that SpawnOdP copies into the new
            // order.
            if (!sapRunner.RunSapCommandAndHandleError(() => originalOdpCluster = sapRunner.SapHelper.GetOdP(splittableBarData.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                bgwf.AddLogMessage(hrError);
                hrMess = string.Format(Traduction.TradWord("Split : %s don't turn in crophemony mode : Use and Split failed, proceed to cancelling split and QTY"), splittableBarData.OdP);
                bgwf.AddLogMessage(hrMess);
                return false;
            }


            string overrideingUser = null;
            hrMess = string.Format(Traduction.TradWord("In Split : Creation : create new Odp from the splittable One and subtract QTY"), splittableBarData.RootOdP);
            hrError = string.Format(Traduction.TradWord("In Split : Creation : failed to create new Odp from %s"), splittableBarData.RootOdP);
            bgwf.AddLogMessage(hrMess);
            // The extra callback also writes the returned order id into target.OdP, so the id is
            // set through either path.
            if (sapRunner.RunSapCommandAndHandleError(
                                () => target.OdP = sapRunner.SapHelper.SpawnOdP(originalOdpCluster.Werks,
                                                                                originalOdpCluster.Auart,
                                                                                originalOdpCluster.Plnbez,
                                                                                qty,
                                                                                originalOdpCluster.Gltrp,
                                                                                originalOdpCluster.Kdauf,
                                                                                originalOdpCluster.Kdpos,
                                                                                target.ZzNesting,
                                                                                splittableBarData.RootOdP),
                                () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr,
                                (s, u) => { target.OdP = s; overrideingUser = u; },
                                true)
                            )
            {
                // The new order keeps the source's RootOdP, so later merges and spawns can trace
                // it back to the same root order.
                target.RootOdP = splittableBarData.RootOdP;
                // Local quantity is reduced only after a successful spawn, which keeps it equal to
                // what the ERP now holds for the source order.
                splittableBarData.Qty -= qty;
                barDetail = target;
                hrMess = string.Format(Traduction.TradWord("In Split : %s split successful"), splittableBarData.OdP);
                bgwf.AddLogMessage(hrMess);
                return true;
            }
            else
            {
                bgwf.AddLogMessage(hrError);
                hrMess = string.Format(Traduction.TradWord("Split : %s don't turn in crophemony mode : Use and Split failed, proceed to cancelling split and QTY"), splittableBarData.OdP);
                bgwf.AddLogMessage(hrMess);
                return false;
            }
        }

        /// <summary>
        /// Merges all candidate orders into one and, when the merged total exceeds qty, carves qty
        /// off into a new order tagged with the nesting. When the total equals or falls short of
        /// qty, the merged order itself is tagged. On success at least barDetailFromMerge is set,
        /// and barDetailFromSplit is set only in the carve-off case.
        /// </summary>
        private bool ProcessMergeThenSplitAndUse(
            int nesBon,
            int barIdt,
            int barId,
            int nedId,
            int qty,
            List<ExoBarData> detailsForMerge,
            out ExoBarData barDetailFromMerge,
            out ExoBarData barDetailFromSplit)
        {
            string hrMess = string.Empty;
            string hrError = string.Empty;
            string zzNesting = ExoBarData.GetZzNestingString(nesBon, barIdt, barId);

            barDetailFromSplit = null;
            barDetailFromMerge = null;
            // Semicolon-joined OdPs of all candidates, used only in log lines.
            string detailsString = detailsForMerge.Aggregate(string.Empty, (string cumul, ExoBarData e) => cumul + (cumul.Length > 0 ? ";" : "") + e.OdP);

            hrMess = string.Format(Traduction.TradWord("Merging first required allocation of ODP : %s"), detailsString);
            bgwf.AddLogMessage(hrMess);

            // A candidate whose OdP equals its RootOdP is preferred as the merge target, so the
            // root order survives. Otherwise the first candidate is used.
            ExoBarData localMergeTarget = detailsForMerge.Where(s => s.OdP == s.RootOdP).FirstOrDefault() ?? detailsForMerge.First();

            foreach (ExoBarData exo in detailsForMerge)
            {
                if (exo != localMergeTarget)
                {
                    hrMess = string.Format(Traduction.TradWord("In Merge : Merge attempt : cancel %s nesting"), exo.OdP);
                    hrError = string.Format(Traduction.TradWord("Failed to cancel nesting for %s"), exo.OdP); ;
                    bgwf.AddLogMessage(hrMess);
                    if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.DeleteOdp(exo.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        // Quantities accumulate only for orders the ERP actually deleted. A failed
                        // delete returns false, leaving the earlier deletions and the partial sum
                        // in place.
                        localMergeTarget.Qty += exo.Qty;
                    }
                    else
                    {
                        bgwf.AddLogMessage(hrError);
                        hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                        bgwf.AddLogMessage(hrMess);
                        return false;
                    }
                }
            }


            // Merged 5 and 3 give 8; with a qty of 6 this branch sets the merged order to 2 and
            // spawns a new order of 6 for the nesting. With a qty of 8 or more the else branch
            // applies instead.
            if (localMergeTarget.Qty > qty)
            {
                // The local quantity is lowered before the ERP write, so a failed write leaves the
                // local object already reduced.
                localMergeTarget.Qty -= qty;
                hrMess = string.Format(Traduction.TradWord("In Merge : Merge attempt : Processing %s cumulated quantity of %s " +
                                        "(this requires the split to follow)"), localMergeTarget.OdP, localMergeTarget.Qty);
                hrError = string.Format(Traduction.TradWord("In Merge : Merge attempt : Failed Processing %s cumulated quantity of %s " +
                                        "(this requires the split to follow)"), localMergeTarget.OdP, localMergeTarget.Qty);
                bgwf.AddLogMessage(hrMess);
                if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.ChangeOdpQty(localMergeTarget.OdP, localMergeTarget.Qty), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    // The split record carries the added bar's keys and copies part identity and
                    // CpyId from the merge target.
                    ExoBarData localSplitTarget = new ExoBarData()
                    {
                        BarId = barId,
                        BarIdt = barIdt,
                        NesBon = nesBon,
                        NedId = nedId,
                        CpyId = localMergeTarget.CpyId,
                        ComNam = localMergeTarget.ComNam,
                        PceNam = localMergeTarget.PceNam,
                        Qty = qty
                    };
                    Odp mergedOdpCluster = null;

                    hrMess = string.Format(Traduction.TradWord("In Split In Merge: Split needed : %s don't turn in crophemony mode : proceeding to cancel split and use option"), localMergeTarget.OdP);
                    hrError = string.Format(Traduction.TradWord("In Split In Merge: failed to read %s"), localMergeTarget.OdP);
                    bgwf.AddLogMessage(hrMess);
                    // The merged order's header is read after its quantity change; its fields feed
                    // the SpawnOdP call below.
                    if (!sapRunner.RunSapCommandAndHandleError(() => mergedOdpCluster = sapRunner.SapHelper.GetOdP(localMergeTarget.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        bgwf.AddLogMessage(hrError);
                        hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                        bgwf.AddLogMessage(hrMess);
                        return false;
                    }

                    string overrideingUser = null;
                    hrMess = string.Format(Traduction.TradWord("In Split In Merge: Split : Creation : create new Odp from the splittable One and subtract QTY"), localMergeTarget.RootOdP);
                    hrError = string.Format(Traduction.TradWord("In Split In Merge: Split : Creation : failed to create new Odp from %s"), localMergeTarget.RootOdP);
                    bgwf.AddLogMessage(hrMess);
                    // Unlike ProcessSplitAndUseSAP, the nesting passed here is the string built at
                    // the start of this method from the method arguments.
                    if (sapRunner.RunSapCommandAndHandleError(() =>
                                        localSplitTarget.OdP = sapRunner.SapHelper.SpawnOdP(mergedOdpCluster.Werks,
                                                                                        mergedOdpCluster.Auart,
                                                                                        mergedOdpCluster.Plnbez,
                                                                                        qty,
                                                                                        mergedOdpCluster.Gltrp,
                                                                                        mergedOdpCluster.Kdauf,
                                                                                        mergedOdpCluster.Kdpos,
                                                                                        zzNesting,
                                                                                        localMergeTarget.RootOdP),
                                            () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr,
                                            (s, u) => { localSplitTarget.OdP = s; overrideingUser = u; }, true))
                    {
                        // The new order inherits the merge target's root. The merge target stays
                        // untagged and is returned so the caller can keep it and drop the other
                        // candidates.
                        localSplitTarget.RootOdP = localMergeTarget.RootOdP;
                        barDetailFromSplit = localSplitTarget;
                        barDetailFromMerge = localMergeTarget;

                        hrMess = string.Format(Traduction.TradWord("In Merge : merge successful : %s successfully merged into %s"), detailsString);
                        bgwf.AddLogMessage(hrMess);
                        return true;
                    }
                    else
                    {
                        bgwf.AddLogMessage(hrError);
                        hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                        bgwf.AddLogMessage(hrMess);
                        return false;
                    }
                }
                else
                {
                    bgwf.AddLogMessage(hrError);
                    hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                    bgwf.AddLogMessage(hrMess);
                    return false;
                }
            }
            else
            {
                hrMess = string.Format(Traduction.TradWord("In Merge : Merge attempt : Processing %s cumulated quantity of %s " +
                                        "(this requires the split to follow)"), localMergeTarget.OdP, localMergeTarget.Qty);
                hrError = string.Format(Traduction.TradWord("In Merge : Merge attempt : Failed Processing %s cumulated quantity of %s " +
                                        "(this requires the split to follow)"), localMergeTarget.OdP, localMergeTarget.Qty);
                bgwf.AddLogMessage(hrMess);
                // The summed quantity is written even when nothing was merged, which for a single
                // candidate rewrites its current quantity.
                if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.ChangeOdpQty(localMergeTarget.OdP, localMergeTarget.Qty), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    bgwf.AddLogMessage(hrError);
                    hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                    bgwf.AddLogMessage(hrMess);
                    return false;
                }

                hrMess = string.Format(Traduction.TradWord("Merging required allocation of ODP : %s then %s for %s"), localMergeTarget.OdP, zzNesting);
                hrError = string.Format(Traduction.TradWord("Failed to allocate odp of Merge : %s of %s"), localMergeTarget.OdP, zzNesting);
                bgwf.AddLogMessage(hrMess);
                // Here the merged order itself is tied to the nesting, because no carve-off is
                // needed.
                if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.SetOdpNesting(localMergeTarget.OdP, zzNesting), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    bgwf.AddLogMessage(hrError);
                    hrMess = string.Format(Traduction.TradWord("In Merge : %s failed merge then split"), detailsString);
                    bgwf.AddLogMessage(hrMess);
                    return false;
                }

                // Local nesting keys are copied only after both ERP writes succeeded, so the
                // returned detail matches the ERP tag.
                barDetailFromMerge = localMergeTarget;
                barDetailFromMerge.BarId = barId;
                barDetailFromMerge.NesBon = nesBon;
                barDetailFromMerge.NedId = nedId;
                barDetailFromMerge.BarIdt = barIdt;

                barDetailFromSplit = null;
                hrMess = string.Format(Traduction.TradWord("In Merge : merge successful : %s successfully merged into %s"), detailsString);
                bgwf.AddLogMessage(hrMess);
                return true;
            }
        }

        // Work center change
        internal CutOpeOdp ProcessChangeWcSAP(ExoBarData exo, string sapWc)
        {
            // Moves the cutting operation of one order to sapWc and returns its (Aufnr, Vornr)
            // pair for grouping. An order with a single operation uses that operation. Otherwise
            // the first operation whose Arbpl matches a known cutting-machine name is used. A read
            // failure, no match, an exception while choosing, or a failed relocation returns null.
            // No ERP write is made when the operation is already on sapWc.
            string hrMess, hrError;

            hrMess = string.Format(Traduction.TradWord("Writing OPE changes to the ODP : %s..."), exo.OdP);
            bgwf.AddLogMessage(hrMess);
            Odp odp = null;
            hrMess = string.Format(Traduction.TradWord("Reading operations of ODP %s"), exo.OdP);
            hrError = string.Format(Traduction.TradWord("Failed to read operations of ODP %s"), exo.OdP);
            bgwf.AddLogMessage(hrMess);
            if (!sapRunner.RunSapCommandAndHandleError(() => odp = sapRunner.SapHelper.GetOdpWithOperationsViaSimpleClient(exo.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                bgwf.AddLogMessage(hrError);
                hrMess = string.Format(Traduction.TradWord("The ODP \"%s\" may not exists anylonger. You will need to re-import it from SAP"), exo.OdP);
                bgwf.AddLogMessage(hrMess);
                return null;
            }
            else
            {
                Ope bestYetOpe = null;
                try
                {
                    // A lone operation is taken even if its work center is not a known cutting
                    // machine.
                    if (odp.OdpToOpeNav.Count == 1)
                    {
                        bestYetOpe = odp.OdpToOpeNav.First();
                    }
                    else
                    {
                        // cuttingMachines is filled in the constructor. Only the machine name is
                        // compared; the id is not.
                        bestYetOpe = odp.OdpToOpeNav.Where(op => cuttingMachines.Any(cm => cm.Item1 == op.Arbpl)).FirstOrDefault();
                    }

                    if (bestYetOpe == null)
                    {
                        return null;
                    }
                }
                catch
                {
                    // Any exception while choosing an operation, for example from an empty or
                    // missing operation list, is turned into a null result like the no-match case.
                    return null;
                }
                // The pair identifies the operation for both RelocateOpe and GroupOdPsInNest.
                CutOpeOdp coo = new CutOpeOdp()
                {
                    Aufnr = odp.Aufnr,
                    Vornr = bestYetOpe.Vornr
                };
                // Skips the ERP write when the operation already sits on the target work center,
                // yet still returns the pair.
                if (bestYetOpe.Arbpl != sapWc)
                {
                    hrMess = string.Format(Traduction.TradWord("Operation %s changing in %s from %s to %s"), exo.OdP, bestYetOpe.Arbpl, sapWc);
                    hrError = string.Format(Traduction.TradWord("Could not change Operation %s in %s from %s to %s"), exo.OdP, bestYetOpe.Arbpl, sapWc);
                    bgwf.AddLogMessage(hrMess);
                    if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.RelocateOpe(coo.Aufnr, coo.Vornr, sapWc), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        bgwf.AddLogMessage(hrError);
                        hrMess = string.Format(Traduction.TradWord("The ODP \"%s\" may not exists anylonger. You will need to re-import it from SAP"), exo.OdP);
                        bgwf.AddLogMessage(hrMess);
                        return null;
                    }
                }
                hrMess = string.Format(Traduction.TradWord("OPE writing successful for %s"), exo.OdP);
                bgwf.AddLogMessage(hrMess);

                return coo;
            }
        }

        /// <summary>
        /// Reads the nest of a combined order (by its OdP and ZzNesting) and moves the chosen
        /// operation of each child order to sapWc. A read failure is logged and ends the method.
        /// Results of the per-child moves are not checked, so one failed child does not stop the
        /// others.
        /// </summary>
        internal void ProcessChangeChildrenWcSAP(ExoBarData exo, string sapWc)
        {
            string hrMess, hrError;

            Nest combinedOdp = null;
            hrMess = string.Format(Traduction.TradWord("Processing children for %s"), exo.OdP);
            hrError = string.Format(Traduction.TradWord("Failed to process children for %s"), exo.OdP);
            bgwf.AddLogMessage(hrMess);
            if (!sapRunner.RunSapCommandAndHandleError(() => combinedOdp = sapRunner.SapHelper.GetNestForCutSheetAndBar(exo.OdP, exo.ZzNesting), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                bgwf.AddLogMessage(hrError);
                return;
            }

            // The null-conditional makes a missing child list compare false, so nothing is
            // processed.
            if (combinedOdp != null && combinedOdp.NestToNestOdpNav?.Count > 0)
            {
                foreach (NestOdp n in combinedOdp.NestToNestOdpNav)
                {
                    // A bare record with only OdP set is enough, because ProcessChangeWcSAP reads
                    // nothing else from it.
                    ProcessChangeWcSAP(new ExoBarData() { OdP = n.Aufnr }, sapWc);
                }
            }
        }
        /// <summary>
        /// Moves the operation whose Ltxa1 equals opeName to newWc. A read failure is only logged.
        /// An unknown operation name returns silently, and so does one already on newWc. Nothing is
        /// returned to the caller.
        /// </summary>
        internal void ProcessChangeWcSAP(string odpId, string opeName, string newWc)
        {
            Odp odp = null;
            string hrMess, hrError;

            hrMess = string.Format(Traduction.TradWord("Writing OPE changes to the ODP : %s..."), odpId);
            bgwf.AddLogMessage(hrMess);
            hrMess = string.Format(Traduction.TradWord("Reading operations of ODP %s"), odpId);
            hrError = string.Format(Traduction.TradWord("Failed to read operations of ODP %s"), odpId);
            bgwf.AddLogMessage(hrMess);
            if (!sapRunner.RunSapCommandAndHandleError(() => odp = sapRunner.SapHelper.GetOdpWithOperationsViaSimpleClient(odpId), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
            {
                bgwf.AddLogMessage(hrError);
                hrMess = string.Format(Traduction.TradWord("The ODP %s might not be totally intact. You will need to re-import it from SAP"), odpId);
                bgwf.AddLogMessage(hrMess);
            }
            else
            {
                // The first operation with a matching Ltxa1 is used when several share the name.
                Ope ope = odp.OdpToOpeNav.Where(o => o.Ltxa1 == opeName).FirstOrDefault();
                if (ope == null)
                {
                    return;
                }
                else if (ope.Arbpl != newWc)
                {
                    hrMess = string.Format(Traduction.TradWord("Operation %s %s changing from %s to %s"), odpId, ope.Arbpl, newWc, opeName);
                    hrError = string.Format(Traduction.TradWord("Could not change Operation %s %s from %s to %s"), odpId, ope.Arbpl, newWc, opeName);
                    bgwf.AddLogMessage(hrMess);

                    if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.RelocateOpe(ope.Aufnr, ope.Vornr, newWc), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        bgwf.AddLogMessage(hrError);

                        hrMess = string.Format(Traduction.TradWord("The ODP %s might not be totally intact. You will need to re-import it from SAP"), odpId);
                        bgwf.AddLogMessage(hrMess);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the stock component for the nest order and creates it in the ERP. Werks is key
        /// characters 1 to 4 and Matnr is characters 5 to 8, so a key laid out as XWWWWMMMM gives
        /// Werks WWWW and Matnr MMMM. The unit is fixed to PCE and the needed quantity equals the
        /// bar count. Returns the new component position, or an empty string on failure.
        /// </summary>
        private string ProcessComponentSAP(string odp, string stockImportKey, decimal remnantLength1D, int barQty)
        {
            string werks = stockImportKey.Substring(1, 4);
            string matnr = stockImportKey.Substring(5, 4);
            Com com = new Com()
            {
                Aufnr = odp,
                Matnr = matnr,
                Werks = werks,
                Meins = "PCE",
                Bdmng = barQty
            };

            // The metadata lookup uses the key without its first character and is expected to find
            // at least one row. That row's MDT_X text is XML parsed below as the characteristics
            // list.
            string classifInUse = MetaData_Factory.GetForColumnLike("MDT_X", stockImportKey.Remove(0, 1), new[] { "MDT_X_001" }).FirstOrDefault().MDT_X.ToString();
            // The explicit root name lets the serializer read XML whose root element is
            // StockToStockCharNav.
            XmlSerializer xts = new XmlSerializer(typeof(StockToStockCharNav), new XmlRootAttribute("StockToStockCharNav"));

            StockToStockCharNav stockCharNav = null;
            using (System.IO.StringReader reader = new System.IO.StringReader(classifInUse))
            {
                stockCharNav = (StockToStockCharNav)xts.Deserialize(reader);
            }
            // Each stored characteristic is copied field by field onto the component. A null or
            // empty list leaves the component without characteristics.
            if (stockCharNav != null && stockCharNav.Count > 0)
            {
                foreach (StockChar sk in stockCharNav)
                {
                    com.ComToComCharNav.Add(new Char
                    {
                        SymbolId = sk.SymbolId,
                        Dimen = sk.Dimen,
                        Atfor = sk.Atfor,
                        Atnam = sk.Atnam,
                        Atwrt = sk.Atwrt,
                        Atflv = sk.Atflv
                    });
                }
            }

            // The remnant is written before the component. A failure there is only logged, and
            // component creation follows either way.
            ProcessRemnantSAP(odp, remnantLength1D);

            return ProcessComponentSAP(odp, com);
        }

        /// <summary>
        /// Creates the given component on its order and returns the position the ERP assigned, or
        /// an empty string on failure. Process1AddedBar treats a blank result as a hard failure,
        /// and ProcessQuantityChangedBarDetails stores the result as ComPos as is.
        /// </summary>
        private string ProcessComponentSAP(string odp, Com component)
        {
            string hrError, hrMess;

            string componentPos = string.Empty;

            hrMess = string.Format(Traduction.TradWord("Creating Component for main Odp %s"), component.Aufnr);
            hrError = string.Format(Traduction.TradWord("Failed to create Component for main Odp %s"), component.Aufnr);
            bgwf.AddLogMessage(hrMess);
            // The additional callback also writes its first argument into componentPos, so the
            // position is captured through either path.
            if (!sapRunner.RunSapCommandAndHandleError(
                () => componentPos = sapRunner.SapHelper.SetOdpComp(component),
                () => hrMess,
                saperr => hrError = hrError + Environment.NewLine + saperr,
                (s, u) => componentPos = s,
                true))
            {
                bgwf.AddLogMessage(hrError);
                return string.Empty;
            }

            return componentPos;
        }
        /// <summary>
        /// Writes the remnant length onto the order. A zero length makes no ERP call and returns
        /// true, although the "Writing remnant" message is still logged.
        /// </summary>
        private bool ProcessRemnantSAP(string odp, decimal remnantLength1D)
        {
            string hrError, hrMess;

            hrMess = string.Format(Traduction.TradWord("Writing remnant for %s"), odp);
            hrError = string.Format(Traduction.TradWord("Writing remnant Error for %s"), odp);
            bgwf.AddLogMessage(hrMess);

            if (remnantLength1D != 0)
            {
                if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.SetOdpRemnant(odp, remnantLength1D), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    bgwf.AddLogMessage(hrError);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Asks the ERP to group the listed order operations under one order for the given plant
        /// slice and nesting string. It returns the combined order id, or an empty string on
        /// failure, which Process1AddedBar treats as fatal.
        /// </summary>
        private string ProcessGroupOdpInNest(string werks, string zZNesting, List<CutOpeOdp> oopList)
        {
            string hrMess, hrError;

            // Semicolon-joined order numbers used in the log lines.
            string odpsString = oopList.Aggregate("", (string s, CutOpeOdp e) => s + (s.Length > 0 ? ";" : "") + e.Aufnr);
            string combinedOdP = string.Empty;
            hrMess = string.Format(Traduction.TradWord("Merging ODPs %s with the same nesting %s"), odpsString, zZNesting);
            hrError = string.Format(Traduction.TradWord("ODPs %s failed to be grouped into Part Nesting/%s"), odpsString, zZNesting);
            bgwf.AddLogMessage(hrMess);

            if (!this.SapRunner.RunSapCommandAndHandleError(() => combinedOdP = sapRunner.SapHelper.GroupOdPsInNest(werks, zZNesting, oopList), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr, (s, u) => combinedOdP = s, true))
            {
                bgwf.AddLogMessage(hrError);
                return string.Empty;
            }

            hrMess = string.Format(Traduction.TradWord("ODPs %s of Part Nesting/%s are now held by %s"), odpsString, zZNesting, combinedOdP);
            return combinedOdP;
        }
        #endregion

        /// <summary>
        /// Reacts to bar quantity changes by comparing each bar's former BarQty with its current
        /// BarQty from the synthesis. When a bar's count grew, all its former details are released
        /// through ProcessDeletedBarDetails. When a bar's count shrank, the component is removed,
        /// every part order is scaled down to the new bar count, the leftover is spawned as a free
        /// order, and the component is recreated for the new count. An ERP failure returns at once,
        /// leaving earlier steps in place.
        /// </summary>
        internal void ProcessQuantityChangedBarDetails(
            List<ExoBarData> quantityChangedBarsFormerState,
            List<ExoBarData> indexChangedBarsFormerState,
            List<ExoBarData> currentNestingSynthesis)
        {
            // Distinct on anonymous types compares by value, giving one (BarId, former quantity)
            // pair per bar even though each bar has several detail rows.
            var formerBarIdAndQuantities = quantityChangedBarsFormerState.Select(d => new { d.BarId, BarFormerQty = d.BarQty }).Distinct().ToList();
            // Joining on BarId pairs each changed bar with its current quantity. Repeated
            // synthesis rows for one bar collapse after Distinct when they share the same BarQty.
            var barIdImpactingQuantities = currentNestingSynthesis.Join(
                formerBarIdAndQuantities,
                d => d.BarId,
                i => i.BarId,
                (o, i) => new { i.BarId, i.BarFormerQty, BarCurrentQty = o.BarQty }
            ).Distinct().ToList();


            // handle case where a barIndex is lost to another bar entraining this bar being lost
            List<ExoBarData> barsWithLostIndexes = new List<ExoBarData>();
            foreach (var bq in barIdImpactingQuantities.Where(e => e.BarCurrentQty > e.BarFormerQty))
            {
                // Ordering by NedId puts the combined record (NedId -1) before the part records,
                // which ProcessDeletedBarDetails needs so that its reinit flag is set before the
                // children are handled.
                barsWithLostIndexes.AddRange(quantityChangedBarsFormerState.Where(e => e.BarId == bq.BarId).OrderBy(e => e.NedId).ToList());
                // The caller's list is changed in place, so a later ProcessIndexChangedBarDetails
                // call on the same list skips these bars.
                indexChangedBarsFormerState.Where(e => e.BarId == bq.BarId).ToList().ForEach(e => indexChangedBarsFormerState.Remove(e)); // We don't treat them twice
            }

            // handle case where a bar too many will be deleted because of a quantityChange also
            if (barsWithLostIndexes.Count > 0) ProcessDeletedBarDetails(barsWithLostIndexes);

            //process new arrangement with merge
            foreach (var bq in barIdImpactingQuantities.Where(e => e.BarCurrentQty < e.BarFormerQty))
            {
                string hrMess;
                string hrError;

                // The main order holds the bar's component. Its ComPos locates the component to
                // delete, and its OdP is where the new one is created.
                ExoBarData mainOdP = BarExoManager.GetMainOdP(bq.BarId);

                hrMess = string.Format(Traduction.TradWord("Collecting components for Nested ODP %s"), mainOdP.OdP);
                bgwf.AddLogMessage(hrMess);
                List<Com> originalMainOdpComponents = null;
                hrMess = string.Format(Traduction.TradWord("Reading components of %s"), mainOdP.OdP);
                hrError = string.Format(Traduction.TradWord("Failed to read components of %s"), mainOdP.OdP);
                bgwf.AddLogMessage(hrMess);
                // Components are read before deletion, so the last one can be recreated with the
                // new quantity at the end.
                if (!sapRunner.RunSapCommandAndHandleError(() => originalMainOdpComponents = sapRunner.SapHelper.GetCom(mainOdP.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    bgwf.AddLogMessage(hrError);
                    hrMess = string.Format(Traduction.TradWord("Quantity change : Processing failed"), mainOdP.OdP);
                    bgwf.AddLogMessage(hrMess);
                    return;
                }

                hrMess = string.Format(Traduction.TradWord("Deleting main odp %s remaining Component"), mainOdP.OdP);
                hrError = string.Format(Traduction.TradWord("Failed to delete main odp remaining Component"), mainOdP.OdP);
                bgwf.AddLogMessage(hrMess);


                if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.DeleteCom(mainOdP.OdP, mainOdP.ComPos), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    //let sub odp share the work
                    IEnumerable<ExoBarData> subOdps = quantityChangedBarsFormerState.Where(e => e.BarId == bq.BarId).OrderBy(e => e.NedId);

                    // ToList fixes the sequence before the loop changes the details' BarQty and
                    // Qty.
                    foreach (ExoBarData det in subOdps.ToList())
                    {
                        decimal originalQty = (decimal)det.Qty;
                        // Each part keeps its share per bar. Qty 6 on a former bar count of 3
                        // gives a ratio of 2; with a current count of 2 the new quantity is 4, and
                        // 2 is spawned off below.
                        decimal subRatio = originalQty / det.BarQty;
                        decimal nq = subRatio * bq.BarCurrentQty;

                        // The combined record has no part quantity of its own, so only its bar
                        // count is updated.
                        if (det.NedId < 0)
                        {
                            det.BarQty = bq.BarCurrentQty;
                            BarExoManager.UpdateFrom(det);
                        }
                        else
                        {
                            ExoBarData target = null;

                            string overrideingUser = null;
                            hrMess = string.Format(Traduction.TradWord("Detaching %s from nested odp (%s)"), det.OdP, nq);
                            hrError = string.Format(Traduction.TradWord("Failed to detach %s from nested odp (%s)"), det.OdP, nq);
                            bgwf.AddLogMessage(hrMess);
                            if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.ChangeOdpQty(det.OdP, nq), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                            {
                                det.BarQty = bq.BarCurrentQty;
                                // The ERP receives the decimal nq, while the local Qty keeps its
                                // integer part.
                                det.Qty = (int)nq;
                                if (mainOdP.IsSameDetailSAPWise(det) )
                                {
                                    // When the main order is this same detail, its in-memory Qty
                                    // follows, so the later UpdateFrom(mainOdP) does not write
                                    // back the old quantity.
                                    mainOdP.Qty = det.Qty;
                                }

                                BarExoManager.UpdateFrom(det);

                            }
                            else
                            {
                                bgwf.AddLogMessage(hrError);
                                hrMess = string.Format(Traduction.TradWord("Quantity change : Processing failed"), mainOdP.OdP);
                                bgwf.AddLogMessage(hrMess);
                                return;
                            }

                            PpExoManager.UpdateFrom(det);

                            Odp originalDetOdpCluster = null;
                            hrMess = string.Format(Traduction.TradWord("Reading %s from SAP"), det.OdP);
                            hrError = string.Format(Traduction.TradWord("Failed to read %s from SAP"), det.OdP);
                            bgwf.AddLogMessage(hrMess);
                            if (!sapRunner.RunSapCommandAndHandleError(() => originalDetOdpCluster = sapRunner.SapHelper.GetOdP(det.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                            {
                                bgwf.AddLogMessage(hrError);
                                hrMess = string.Format(Traduction.TradWord("Quantity change : Processing failed"), mainOdP.OdP);
                                bgwf.AddLogMessage(hrMess);
                                return;
                            }


                            // The leftover order belongs to no bar: BarId and NesBon are -1, it
                            // keeps the part identity and root, and it is stored only in
                            // PpExoManager.
                            target = new ExoBarData() { BarId = -1, NesBon = -1, NedId = det.NedId, ComNam = det.ComNam, PceNam = det.PceNam, Qty = (int)(originalQty - nq), RootOdP = det.RootOdP };
                            hrMess = string.Format(Traduction.TradWord("Spawning remaining QTY from %s (Qty is not maching move)"), det.RootOdP);
                            hrError = string.Format(Traduction.TradWord("Failed to spawn remaining QTY from %s (Qty is not maching move)"), det.RootOdP);
                            bgwf.AddLogMessage(hrMess);
                            // The leftover quantity, for example 6 - 4 = 2, is spawned from the
                            // original order's header with the nesting string "_sp".
                            if (sapRunner.RunSapCommandAndHandleError(() => target.OdP = sapRunner.SapHelper.SpawnOdP(originalDetOdpCluster.Werks,
                                                                                                                        originalDetOdpCluster.Auart,
                                                                                                                        originalDetOdpCluster.Plnbez,
                                                                                                                        originalQty - nq,
                                                                                                                        originalDetOdpCluster.Gltrp,
                                                                                                                        originalDetOdpCluster.Kdauf,
                                                                                                                        originalDetOdpCluster.Kdpos,
                                                                                                                        "_sp",
                                                                                                                        det.RootOdP),
                                                                                        () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr,
                                                                                        (s, u) => { target.OdP = s; overrideingUser = u; }, true))
                            {
                                PpExoManager.UpdateFrom(target);
                            }
                            else
                            {
                                bgwf.AddLogMessage(hrError);
                                hrMess = string.Format(Traduction.TradWord("Quantity change : Processing failed"), mainOdP.OdP);
                                bgwf.AddLogMessage(hrMess);
                                return;
                            }
                        }
                    }

                    // The last component read before deletion serves as the template; only its
                    // required quantity is replaced with the new bar count.
                    Com latestComponent = originalMainOdpComponents.Last();
                    latestComponent.Bdmng = bq.BarCurrentQty;

                    // The new position replaces ComPos, so a later deletion targets the recreated
                    // component.
                    mainOdP.ComPos = ProcessComponentSAP(mainOdP.OdP, latestComponent);
                    mainOdP.BarQty = bq.BarCurrentQty;
                    BarExoManager.UpdateFrom(mainOdP);
                }
                else
                {
                    bgwf.AddLogMessage(hrError);
                    hrMess = string.Format(Traduction.TradWord("Quantity change : Processing failed"), mainOdP.OdP);
                    bgwf.AddLogMessage(hrMess);
                    return;
                }
            }
        }



        /// <summary>
        /// Retags orders whose bar moved to a new BarIdt. Each former detail is cloned with the
        /// bar's current BarIdt, the ERP nesting string is rewritten, and only the clone is stored,
        /// so the input objects keep their former values. A failed retag is logged and the loop
        /// goes on with the other orders.
        /// </summary>
        internal void ProcessIndexChangedBarDetails(List<ExoBarData> indexChangedBarsFormerState,
            List<ExoBarData> currentNestingSynthesis)
        {

            //Step 1 : Process the SAP change
            var barIdImpactingQuantities = currentNestingSynthesis
            .Select(e => new { e.BarId, e.BarIdt })
            .Distinct().ToList();

            // A bar that appears with two BarIdt values in the synthesis produces two clones per
            // former detail, and both are retagged in turn.
            var newFashionAffectingOdps = indexChangedBarsFormerState.Join(barIdImpactingQuantities,
                                                                           e => e.BarId,
                                                                           i => i.BarId,
                                                                           (o, i) =>
                                                                           {
                                                                               ExoBarData clone = o.Clone();
                                                                               int barFormerIdt = clone.BarIdt;
                                                                               clone.BarIdt = i.BarIdt;
                                                                               return new
                                                                               {
                                                                                   BarFormerIdt = barFormerIdt,
                                                                                   BarFormerNesting = ExoBarData.GetZzNestingString(clone.NesBon, barFormerIdt, clone.BarId),
                                                                                   Exo = clone
                                                                               };
                                                                           }).ToList();

            foreach (var r in newFashionAffectingOdps)
            {
                string hrMess, hrError;

                hrMess = string.Format(Traduction.TradWord("Changing nesting of %s from %s to %s"), r.Exo.OdP, r.BarFormerNesting, r.Exo.ZzNesting);
                hrError = string.Format(Traduction.TradWord("Failed to change nesting of %s from %s to %s"), r.Exo.OdP, r.BarFormerNesting, r.Exo.ZzNesting);
                bgwf.AddLogMessage(hrMess);
                if (!this.SapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.SetOdpNesting(r.Exo.OdP, r.Exo.ZzNesting), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    bgwf.AddLogMessage(hrError);
                }
                else
                {
                    BarExoManager.UpdateFrom(r.Exo);
                }
            }
        }



        /// <summary>
        /// Releases the orders of deleted bar details and returns false at the first ERP failure.
        /// The list must be grouped by BarId, because the progress step and the reinit flag reset
        /// only when BarId changes from one element to the next. Within a bar, the combined record
        /// (NedId &lt;= 0) must come first: its component is deleted, its order reinitialised and
        /// its row removed, which sets the flag. Part records then get a reinit (only when the flag
        /// is set), a component deletion if they have ComPos, and a remnant/nest clear before being
        /// freed locally.
        /// </summary>
        internal bool ProcessDeletedBarDetails(List<ExoBarData> deletedBarDetails)
        {
            string hrMess = string.Empty;
            string hrError = string.Empty;


            int progress = 0;
            // With 4 distinct bars the reports are 0, 25, 50 and 75, one per bar, then 100 at the
            // end.
            int barCount = deletedBarDetails.Select(d => d.BarId).Distinct().Count();
            int barIdPrevious = -1;
            bool deleted = false;
            foreach (ExoBarData deletedBarDetail in deletedBarDetails)
            {
                if (barIdPrevious != deletedBarDetail.BarId)
                {
                    barIdPrevious = deletedBarDetail.BarId;
                    deleted = false;
                    bgwf.ReportProgress(100 * progress++ / barCount);
                    hrMess = string.Format(Traduction.TradWord("Deleting %s(s) from nested odp"), deletedBarDetail.ZzNesting);
                    bgwf.AddLogMessage(hrMess);
                }
                // The combined record is handled entirely in this branch. It never reaches the
                // part steps below.
                if (deletedBarDetail.NedId <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(deletedBarDetail.ComPos))
                    {
                        hrMess = string.Format(Traduction.TradWord("Deleting component from %s"), deletedBarDetail.OdP);
                        hrError = string.Format(Traduction.TradWord("Failed to delete %s component"), deletedBarDetail.OdP);
                        bgwf.AddLogMessage(hrMess);
                        if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.DeleteCom(deletedBarDetail.OdP, deletedBarDetail.ComPos), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                        {
                        }
                        else
                        {
                            bgwf.AddLogMessage(hrError);
                            return false;
                        }
                    }


                    hrMess = string.Format(Traduction.TradWord("Reinitialising %s from Nested QTY"), deletedBarDetail.OdP);
                    hrError = string.Format(Traduction.TradWord("Failed to reinitialising Nested QTY for %s"), deletedBarDetail.OdP);
                    bgwf.AddLogMessage(hrMess);
                    if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.FunctionOdpReInit(deletedBarDetail.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        BarExoManager.Remove(deletedBarDetail);
                        deleted = true;
                        // After a successful reinit of the combined record, the remaining steps
                        // are for part records only, so the loop moves to the next element.
                        if (deleted) continue;
                    }


                    // Reached only when the reinit of the combined record failed.
                    bgwf.AddLogMessage(hrError);
                    return false;
                }
                else if (deleted)
                {
                    hrMess = string.Format(Traduction.TradWord("Reinitialising %s from Nest QTY"), deletedBarDetail.OdP);
                    hrError = string.Format(Traduction.TradWord("Failed to reinitialise %s from QTY"), deletedBarDetail.OdP);
                    bgwf.AddLogMessage(hrMess);
                    if (!sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.FunctionOdpReInit(deletedBarDetail.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                        bgwf.AddLogMessage(hrError);
                        return false;
                    }
                }

                if (!string.IsNullOrWhiteSpace(deletedBarDetail.ComPos))
                {
                    hrMess = string.Format(Traduction.TradWord("Deleting component from %s"), deletedBarDetail.OdP);
                    hrError = string.Format(Traduction.TradWord("Failed to delete %s component"), deletedBarDetail.OdP);
                    bgwf.AddLogMessage(hrMess);
                    if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.DeleteCom(deletedBarDetail.OdP, deletedBarDetail.ComPos), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                    {
                    }
                    else
                    {
                        bgwf.AddLogMessage(hrError);

                        return false;
                    }

                }

                hrMess = string.Format(Traduction.TradWord("Clearing remnant and Nest for %s"), deletedBarDetail.OdP);
                hrError = string.Format(Traduction.TradWord("Failed to clear %s Nested & Remnant Qty"), deletedBarDetail.OdP);
                bgwf.AddLogMessage(hrMess);
                // Local rows are freed and removed only after the ERP clear succeeded, so a failed
                // element stays recorded for a later attempt.
                if (sapRunner.RunSapCommandAndHandleError(() => sapRunner.SapHelper.ClearOdpRemnantAndNest(deletedBarDetail.OdP), () => hrMess, saperr => hrError = hrError + Environment.NewLine + saperr))
                {
                    PpExoManager.FreeFrom(deletedBarDetail);
                    BarExoManager.Remove(deletedBarDetail);

                }
                else
                {
                    bgwf.AddLogMessage(hrError);
                    return false;
                }
            }

            bgwf.ReportProgress(100);
            return true;
        }

        #region IDisposable Support
        /// <summary>
        /// Only flips the flag. No collaborator passed to the constructor is disposed here, since
        /// they are owned by the caller.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Calls Dispose(true).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
