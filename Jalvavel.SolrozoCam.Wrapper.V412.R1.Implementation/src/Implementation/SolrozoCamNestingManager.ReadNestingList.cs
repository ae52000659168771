/*
 * Turns stored nestings into PlateNesting objects and drives workshop release, PDF export,
 * auto-sequencing and batch nesting runs against the Actcut and Wpm entity model. ReadNestingList
 * converts each nesting found under a name and, where needed, expands one nesting with a
 * multiplicity into one PlateNesting per sheet. SendToWorkShop books the AGI nestings matching
 * each name, then hands them with the matching GPH entities to exportNestingWorkShop, which writes
 * PDFs and reports them through RaiseDocViewerCompletedEvent. Every lookup by name goes through
 * findNestingWorkshop, which matches with a LIKE pattern. The cancellation token is checked
 * between steps, so a cancel prevents the next step rather than stopping one already running.
 */
using Actcut.CommonModelManager;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using INesting = Actcut.NestingManager.INesting;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Model;
using System.Threading;
using Jalvavel.SolrozoCam.Wrapper.V412.R1;
using ValvoNia.Base.TradCombos;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ActcutModelHelper;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns an empty list when no nesting matches nestingName. With forceExplode false, a
        /// nesting is expanded only when its multiplicity is above 1 and at least one nest result
        /// is a part set; otherwise it is added once as converted. Expansion turns a nesting of
        /// multiplicity 3 into the original plus two copies with Index 1 and 2, each with
        /// multiplicity 1.
        /// </summary>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            // Set on the first pass of each expansion and reused for the later copies of that same
            // nesting.
            List<PnPosition> list_of_copied_positions = null;
            List<PnNestResult> list_of_copied_results = null;

            List<PlateNesting> list = new List<PlateNesting>();
            var nestinglist = this.FindNestingList(nestingName);
            if (nestinglist != null && nestinglist.Count > 0)
            {
                StockTypeCollection stockTypes = SolrozoCamWrapperHelper.GetStockTypeCollection();
                // Entries for which SolrozoNestingToSolrozo returns null are dropped, so the result can be
                // shorter than the list of nestings found.
                foreach (var nesting in nestinglist)
                {
                    PlateNesting plateNesting = SolrozoNestingToSolrozo(nesting, materialData, stockTypes);
                    if (plateNesting != null)
                    {
                        list.Add(plateNesting);
                        if (!forceExplode)
                        {
                            if (plateNesting.Multiplicity <= 1 || plateNesting.NestResults == null || !plateNesting.NestResults.Any(res => res.IsPartSet))
                            {
                                continue;
                            }
                        }
                        // Captured before the loop because Multiplicity is set to 1 inside it; the
                        // do-while runs at least once, so with forceExplode a nesting of
                        // multiplicity 1 or 0 is still normalised but gets no copies.
                        int nesting_multiplicity = plateNesting.Multiplicity;
                        int i = 0;
                        do
                        {
                            // The original keeps the total sheet count while its UsedQuantity
                            // becomes 1, e.g. multiplicity 3 gives TotalUsedQuantity 3 and
                            // UsedQuantity 1.
                            plateNesting.StockPlate.TotalUsedQuantity = nesting_multiplicity;
                            // Rebuilt from the positions on every pass, so the original's results
                            // follow its own positions after expansion.
                            plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                            plateNesting.Multiplicity = 1;
                            if (i == 0)
                            {
                                // Snapshot of the original's results, passed to CopyPositions for
                                // this pass and for every later copy of the same nesting.
                                list_of_copied_results = plateNesting.NestResults.ToList();
                                list_of_copied_positions = CopyPositions(plateNesting.Positions, list_of_copied_results);
                                plateNesting.StockPlate.UsedQuantity = 1;
                                i++;
                            }
                            else
                            {
                                list_of_copied_positions = CopyPositions(plateNesting.Positions, list_of_copied_results);
                                // A copy is added only when CopyPositions yields positions; i
                                // still advances, so a skipped copy leaves a gap in the Index
                                // values.
                                if (list_of_copied_positions != null && list_of_copied_positions.Count > 0)
                                {
                                    // Each copy starts from the already updated original and then
                                    // gets its own index, positions and results.
                                    PlateNesting copied_plate_nesting = new PlateNesting(plateNesting);
                                    copied_plate_nesting.Index = i;
                                    copied_plate_nesting.Positions = list_of_copied_positions;
                                    copied_plate_nesting.NestResults = SolrozoHelper.PositionsToNestResults(list_of_copied_positions);
                                    list.Add(copied_plate_nesting);
                                }
                                i++;
                            }
                        }
                        while (i < nesting_multiplicity);
                    } 
                }
            }

            return list;
        }

        /// <summary>
        /// agiNameList is comma-separated and each entry is matched as a name pattern by
        /// findNestingWorkshop; messageList is shared by ref across all entries.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            IErrorMessageList messageList = null;
            foreach (var agiName in agiNameList.Split(',').ToList())
            {
                IEnumerable<IEntity> nestingList = this.findNestingWorkshop("AGI", agiName);
                if (nestingList != null && nestingList.Count() > 0)
                {
                    if (!ct.IsCancellationRequested)
                    {
                        // Booking and sending share one transaction per name, saved after
                        // SendNestingToWorkshop returns.
                        IActcutWorkshopManager actcutWorkshopMgr = ActcutWorkshopManager.Create();
                        BookNestingSheetData sheetData = new BookNestingSheetData(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingList, false);
                        Wpm.Implement.Manager.ITransaction transaction = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).CreateTransaction();
                        actcutWorkshopMgr.SendNestingToWorkshop(transaction, nestingList, sheetData, null, ref messageList);
                        transaction.Save();
                    }
                }
                // Export runs even when no AGI nesting matched, so GPH entities alone can still
                // produce PDFs.
                if (!ct.IsCancellationRequested)
                {
                    IEnumerable<IEntity> gphList = this.findNestingWorkshop("GPH", agiName);
                    if (!ct.IsCancellationRequested)
                    {
                        this.exportNestingWorkShop(nestingList, gphList, ct);
                    }
                }
            }
        }

        /// <summary>
        /// Returns early only when both lists are non-null and both are empty.
        /// </summary>
        private void exportNestingWorkShop(IEnumerable<IEntity> nestingList, IEnumerable<IEntity> gphList, CancellationToken ct)
        {
            if (nestingList != null && nestingList.Count() == 0 && gphList != null && gphList.Count() == 0)
            {
                return;
            }

            IActcutWorkshopDocumentManager actcutWorkshopDocumentManager = ActcutWorkshopDocumentManager.Create();

            if (nestingList != null && nestingList.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    // The workshop document is generated for the nestings only; GPH entities go
                    // straight to extraction.
                    actcutWorkshopDocumentManager.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingList);
                }
            }

            List<string> documentName = new List<string>();

            // Union skips entities that compare equal, and the loop stops at the first item
            // reached after cancellation.
            foreach (var item in nestingList.Union(gphList))
            {
                if (ct.IsCancellationRequested)
                    break;

                // The PDF name comes from the entity's default value, e.g. N12.xml becomes
                // N12.pdf.
                string fileName = item.DefaultValue.Replace(".xml", ".pdf");

                try
                {
                    if (actcutWorkshopDocumentManager.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context),
                                                                                          item, SolrozoPathHelper.GetMetWorkDocPath(), fileName))
                    {
                        RaiseDocViewerCompletedEvent(fileName);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // An IOException is logged and reported as a message, and the loop goes on
                    // with the next entity.
                    Log.WriteLog(ex, "Impossible to export pdf for : " + fileName, "", false);

                    RaiseDocViewerCompletedEvent("Impossible to export pdf for : " + fileName);
                }

                // The path is listed whether extraction succeeded or failed.
                documentName.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), fileName));
            }

            if (documentName.Count > 0)
            {
                // The header goes first, so the final event carries the header followed by one
                // full path per line.
                documentName.Insert(0, "Generated pdf files are listed below.");
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, documentName));
            }
        }

        /// <summary>
        /// Auto-sequences the AGI nestings matching the name synchronously, then exports documents
        /// by their ids; messageList from task creation is carried into execution.
        /// </summary>
        private void sendNestingWorkShop(string nestingGlobalName)
        {
            IList<IEntity> nestingList = this.findNestingWorkshop("AGI", nestingGlobalName).ToList();
            IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();
            IErrorMessageList messageList;
            IEnumerable<ITask> nestingTaskList = actcutNestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingList, false, out messageList);
            actcutNestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingTaskList.ToList(), false, ref messageList);
            ExportDocumentList(nestingList.Select(item => item.Id).ToList());
        }


        /// <summary>
        /// Runs one nesting batch for a machine and material and renames the nestings it creates to
        /// nestingName. Nothing runs when the machine, or the material for data's grade and
        /// thickness, is not found.
        /// </summary>
        private void applyBatchList(SolrozoCamCuttingMachine machine, int nestingTime, MaterialData data, string nestingName)
        {
            SolrozoCamMaterialManager materialManager;
            IMachineManager machineManager = MachineManager.Create();
            ICutMachine cutMachine = machineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), machine.Id);
            if (cutMachine == null)
                return;

            Wpm.Implement.Manager.IEntity machineEntity = cutMachine != null ? cutMachine.MachineEntity : null;
            Wpm.Implement.Manager.IEntity materialEntity;

            materialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            materialEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(data.MaterialCode, data.Thickness, true, false));


            if (materialEntity == null)
                return;

            /* Create batch order */
            Wpm.Implement.Manager.IEntity defaultCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            IList<IBatchOrder> batchList = new List<IBatchOrder>();
            // The batch uses the machine's default cutting condition for the material, and each
            // part to produce is added with that same condition.
            IBatchOrder batch = BatchOrder.Create(SolrozoCamHelper.ToContext(solrozoCamContext.Context), CamObjectType.CamNesting, materialEntity, machineEntity, defaultCondition);
            {
                var partManager = new SolrozoCamPartManager(solrozoCamContext, machine);
                var listPartGuid = partManager.GetListFromNestPart(data.NestParts);

                foreach (var partEntity in partManager.GetEntityListFromGuid(listPartGuid))
                {
                    batch.AddBatchToProduceReference(partEntity, machineEntity, defaultCondition);
                }

                // Each stock plate whose grade and thickness resolve to a material adds the sheet
                // entities whose INT32 equals the plate's Id and whose nesting material is that
                // material, each with the plate's quantity; plates with no material are skipped.
                foreach (var stockPlate in data.StockPlates)
                {
                    var matStockEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false));
                    if (matStockEntity != null)
                    {
                        var wpmEntityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList
                                             ("STEP_TASK_SHEET", Wpm.Schema.Kernel.LogicOperator.And, "INT32", Wpm.Schema.Kernel.ConditionOperator.Equal, stockPlate.Id.ToString(),
                                               "REL_VIRTUAL_MATERIAL__Nesting", Wpm.Schema.Kernel.ConditionOperator.Equal, matStockEntity.Id);
                        if (wpmEntityList != null)
                        {
                            wpmEntityList.Fill(false);

                            foreach (var item in wpmEntityList)
                            {
                                batch.AddBatchFormat(item).Quantity = stockPlate.Quantity;
                            }
                        }
                    }
                }
                batchList.Add(batch);
            }


            IBatchSetting batchSetting = BatchSetting.Create();
            batchSetting.NestingTime = nestingTime;
            // The batch stops at the SolrozoNest input step.
            batchSetting.StepStop = BatchStep.SolrozoNestInput;
            IBatchRunnerData data_to_run = BatchRunnerData.Create(CamObjectType.CamNesting, batchList, batchSetting);
            IErrorMessageList il = null;
            IList<IEntity> nestingcreatelist = null;
            // Runs out of process and waits; the created nestings come back through
            // nestingcreatelist and are renamed by their Id32 values.
            BatchRunner.Create(SolrozoCamHelper.ToContext(solrozoCamContext.Context), CamObjectType.CamNesting, data_to_run, null).ExecuteOutProcessSynchrone(null, ref nestingcreatelist, ref il);

            RenameNestingList(nestingcreatelist.Select(item => item.Id32).ToList(), nestingName);
        }

        /// <summary>
        /// A name containing % is used as the LIKE pattern as given; otherwise % is appended, so
        /// N12 matches every name starting with N12. propertyName selects the entity type, such as
        /// AGI or GPH, and the list is filled before return so callers can count and enumerate it.
        /// </summary>
        private IEntityList findNestingWorkshop(string propertyName, string agiName)
        {
            IEntityList nestingList;
            if (agiName.Contains("%"))
            {
                nestingList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                  propertyName, "NAM", Wpm.Schema.Kernel.ConditionOperator.Like, (object)agiName
                );
            }
            else
            {
                if (!agiName.EndsWith("%"))
                {
                    agiName = agiName + "%";
                }
                nestingList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                  propertyName, "NAM", Wpm.Schema.Kernel.ConditionOperator.Like, (object)agiName
                );
            }
            nestingList.Fill(false);
            return nestingList;
        }
    }
}
