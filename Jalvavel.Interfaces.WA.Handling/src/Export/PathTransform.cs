/*
 * Rebuilds the processing rows of one fabrication job from the paths a user selected, and reports
 * which processing ids on one workstation were replaced. OnRun loads the job's production data,
 * narrowed to the bars the paths name, flags the matching transforms as Chosen in the paths'
 * result project and lets PathHelper update the entity paths. It then reads the deleted and added
 * rows out of the processing table, records deleted bar rows as ProcessingTransform entries,
 * stamps some new rows as exported, and saves. After saving it links each recorded bar to its new
 * processing row, and a static handling flag stays set for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    internal class PathTransform :
        ApplicationProcess<PathTransformArgs, PathTransformResult>
    {
        public override string Name { get { return ""; } }

        public override string Text { get { return Lumberjack.Import + Name; } }

        public PathTransform()
        {
            TradStatus = false;
        }

        void ResetProcessedCount()
        {
            NbProcessed = 0;
        }

        /// <summary>
        /// Keeps the run parameters for the whole run; the result is built on it, and
        /// m_param.Result is only created when the update deleted at least one processing row.
        /// </summary>
        RunParam<PathTransformArgs, PathTransformResult> m_param;

        protected override void OnRun(RunParam<PathTransformArgs, PathTransformResult> param)
        {
            Processing_Row[] rows;
            ProcessingTransform toAdd;

            // This check comes before OnStarted and outside the try, so a missing argument throws
            // without a start event or the abort logging below.
            if (param.Args == null)
                throw new ArgumentNullException("");

            bool changesWasMadeOnCncParameters = false;
            this.m_param = param;
            OnLog(LogEventType.Trace, Text + Lumberjack.Start, "");
            OnStarted(Traduction.TradWord(""));

            try
            {
                // The selection must be non-empty and carry a result project; otherwise the else
                // branch throws, and that exception passes through the catch below, so the abort
                // is logged.
                if (this.m_param != null && m_param.Args.SelectedPathes is { Count: > 0 } && m_param.Args.SelectedPathes.Result != null)
                {
                    // Set before any production data is loaded and cleared in the finally block,
                    // so it is reset even when the run fails.
                    Variables.NewProductionTreeHelperForHandling = true;
                    WsHandlingPathList pathsToUpdate = m_param.Args.SelectedPathes;
                    using (SP_Database db = new())
                    {
                        db.DataSetMode = true;
                        OnInitializing(Traduction.TradWord(Voc.PreparingQuery));

                        ResetProcessedCount();

                        // Every selected path must belong to one fabrication job: job ids 7, 7
                        // give [7] and the run goes on, while 7, 9 give two entries and throw. The
                        // Count > 0 check above guarantees that list[0] exists.
                        List<int> list = pathsToUpdate.Select(sp => sp.FabjobId).Distinct().ToList();

                        if (list.Count > 1)
                        {
                            throw new ArgumentOutOfRangeException("" + Traductor.ImpossibleOperation);
                        }

                        int fjbId = list[0];
                        ProcessProductionManager pcsMgr = new(fjbId, db, new HanchAutoMarkManager());

                        pcsMgr.ProcessProductionData.Load(fjbId, true, false);

                        // Read right after loading and before the loop below removes CNC rows, so
                        // it tells whether the job had any CNC parameter rows at all.
                        changesWasMadeOnCncParameters = pcsMgr.ProcessProductionData.ProcessingCncTable != null && pcsMgr.ProcessProductionData.ProcessingCncTable.Count > 0;

                        List<int> barIds = new List<int>();

                        // A positive BarId wins; only paths without one contribute their BarIds
                        // list. Duplicates collapse in the HashSet below, and when no path names a
                        // bar the filter is left unset.
                        foreach (WsHandlingPath wsHandlingPath in pathsToUpdate)
                        {
                            if (wsHandlingPath.BarId > 0)
                            {
                                barIds.Add(wsHandlingPath.BarId);
                            }
                            else
                            {
                                var barIds1 = wsHandlingPath.BarIds;
                                if (barIds1 is { Count: > 0 })
                                {
                                    barIds.AddRange(wsHandlingPath.BarIds);
                                }
                            }
                        }

                        if (barIds != null && barIds.Count > 0)
                            pcsMgr.ProcessProductionData.FilterBarId = new HashSet<int>(barIds);

                        PathHelper pathHelper = new PathHelper(pcsMgr);
                        Project updatedPaths = pathsToUpdate.Result;

                        // Marks as Chosen each transform, in any batch of the project's first
                        // fabrication job, whose TrfId matches a transform of a selected path; a
                        // selected path holding TrfId 12 flags every batch transform with TrfId
                        // 12. Nothing here sets Chosen back to false.
                        foreach (WsHandlingPath path in pathsToUpdate)
                        {
                            if (path.Selected)
                            {
                                foreach (Transform transform in path.Transforms)
                                {
                                    foreach (Batch batch in updatedPaths.FabricationJobs.First().Batches)
                                    {
                                        foreach (Transform t in batch.Transforms)
                                        {
                                            if (t.TrfId == transform.TrfId)
                                            {
                                                //chosen was flagged in path selector, we want only this one
                                                t.Chosen = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        OnProgressChanged(-1, Traduction.TradWord(Lumberjack.Purge), null);
                        // Must run before the Select calls below, because the deleted and added
                        // processing rows read there are the ones this update produced.
                        pathHelper.UpdateEntitiesPaths(updatedPaths, false, false);

                        //inserting data into processing to export
                        OnProgressChanged(-1, Traduction.TradWord(Lumberjack.Saving), null);

                        // A deleted DataRow only exposes its values through
                        // DataRowVersion.Original, since reading its current version throws, which
                        // is why every column of these rows is read that way.
                        rows = pcsMgr.ProcessProductionData.ProcessingTable.Select("", "", DataViewRowState.Deleted);
                        if (rows.Length > 0)
                        {
                            m_param.Result = new PathTransformResult();

                            foreach (Processing_Row pcs in rows)
                            {
                                // Only deleted rows on the context workstation whose entity is a
                                // bar become ProcessingTransform entries, keyed by the bar's
                                // PDE_KEY_1; the CNC cleanup further down runs for every deleted
                                // row, whatever its workstation.
                                if (pcs.DataRow["WS_ID", DataRowVersion.Original].ToInt32() == m_param.Args.ContextWsId)
                                {
                                    int entId = pcs.DataRow[Processing_Row.NameTable.PDE_ID, DataRowVersion.Original].ToInt32();
                                    Production_Entity_Row[] ents = pcsMgr.ProcessProductionData.ProductionEntityTable.Select(Processing_Row.NameTable.PDE_ID + " = " + entId);

                                    if (ents.Length > 0 && ents[0].PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Bar)
                                    {
                                        int pcsId = pcs.DataRow["PCS_ID", DataRowVersion.Original].ToInt32();

                                        toAdd = new ProcessingTransform
                                        {
                                            BarId = ents[0].PDE_KEY_1.ToInt32(),
                                            OldPcsId = pcsId,
                                            WsId = m_param.Args.ContextWsId
                                        };
                                        m_param.Result.ProcessingTransforms.Add(toAdd);
                                    }
                                }

                                // For each CNC row tied to the deleted processing id, a reset
                                // command is queued to run before the first table on save, and the
                                // row is then removed from the CNC table.
                                if (changesWasMadeOnCncParameters)
                                {
                                    DataRow[] cncRows = pcsMgr.ProcessProductionData.ProcessingCncTable.SelectDataRows(string.Format("PCS_ID" + " = {0}", pcs.DataRow["PCS_ID", DataRowVersion.Original].ToInt32()));
                                    if (cncRows != null)
                                    {
                                        foreach (DataRow cnc in cncRows)
                                        {
                                            db.dbcExecBeforeFirstTable.Add(NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.CommandResetPcnId(cnc.ToSpRow<Processing_Cnc_Row>().PCN_ID.ToInt32()));
                                            pcsMgr.ProcessProductionData.ProcessingCncTable.Remove(cnc.ToSpRow<Processing_Cnc_Row>());
                                        }
                                    }
                                }
                            }
                        }

                        // New processing rows with a negative PCS_BSKID are stamped as exported at
                        // the current local time before saving.
                        Processing_Row[] rowE = pcsMgr.ProcessProductionData.ProcessingTable.Select(Processing_Row.NameTable.PCS_BSKID + " < 0", "", DataViewRowState.Added);
                        if (rowE.Length > 0)
                        {
                            foreach (Processing_Row rowy in rowE)
                            {
                                rowy.PCS_EXP = 1;
                                rowy.PCS_EXP_DATE = DateTime.Now;
                            }
                        }

                        // Captured before db.Save() so the matching after the save can tell the
                        // rows this run added from rows already present, whatever row states
                        // saving leaves behind.
                        HashSet<DataRow> addedPcsRows = new HashSet<DataRow>(pcsMgr.ProcessProductionData.ProcessingTable.Select("", "", DataViewRowState.Added).Select(r => r.DataRow));

                        //actually update
                        db.Save();

                        if (m_param.Result != null)
                        {
                            if (m_param.Result.ProcessingTransforms is { Count: > 0 })
                            {
                                Processing_Row[] pcsToRead = pcsMgr.ProcessProductionData.ProcessingTable.Select("" + m_param.Args.ContextWsId);

                                if (pcsToRead.Length > 0)
                                {
                                    foreach (Processing_Row pcs in pcsToRead)
                                    {
                                        // Only processing rows added by this run can be replacements.
                                        if (!addedPcsRows.Contains(pcs.DataRow))
                                            continue;

                                        // Walks the row's parent rows for a bar entity with a
                                        // positive key. The first recorded transform with that
                                        // BarId gets this row's PCS_ID, read after the save, as
                                        // NewPcsId. For example, a transform with BarId 42 and
                                        // OldPcsId 100 takes the id of the added row whose parent
                                        // bar has PDE_KEY_1 42. If several transforms share a bar,
                                        // only the first is filled, and a later added row for the
                                        // same bar overwrites it.
                                        DataRow[] prnt = pcs.DataRow.GetParentRows("");
                                        for (int j = 0; j < prnt.Length; j++)
                                        {
                                            DataRow row = prnt[j];

                                            if (row["PDE_TYP"].ToEnumType<ProductionEntityType>() == ProductionEntityType.Bar)
                                            {
                                                var item = new
                                                {
                                                    pdeBarId = row["PDE_KEY_1"].ToInt32()
                                                };

                                                if (item.pdeBarId > 0)
                                                {
                                                    ProcessingTransform trf = m_param.Result.ProcessingTransforms.FirstOrDefault(trf => trf.BarId == item.pdeBarId);

                                                    if (trf != null)
                                                    {
                                                        trf.NewPcsId = pcs.PCS_ID.ToInt32();
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new ArgumentNullException(Text + " - ");
                }

                OnLog(LogEventType.Trace, Text + Lumberjack.Complete, "");
                OnCompleted(Traduction.TradWord("Event_Process_Done"));
            }
            catch (Exception e)
            {
                // Failures are logged and reported through OnAborted, then rethrown so the caller
                // still sees the exception.
                OnLog(e, string.Format(Lumberjack.ProcessAbort, Text));
                OnAborted(e);

                throw;
            }
            finally
            {
                Variables.NewProductionTreeHelperForHandling = false;
            }
        }
    }
}
