/*
 * Turns stored nestings into PlateNesting objects, sends nestings to the workshop with their PDF
 * documents, auto-sequences nestings and exports their documents, and runs a batch job that
 * produces a new nesting list. Each workflow gets its entities through the host context held in
 * _solrozoCamContext. SendToWorkShop and RenderNestings both resolve their input text through
 * GetEntityList. SendToWorkShop books each group in a saved transaction before
 * SendNestingMeToWorkShopDocViewer builds and extracts its documents. ReadNestingList stands apart
 * and can expand one repeated nesting into one PlateNesting per repetition.
 */
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using Actcut.CommonModelManager;
using ProgressWorkerMessage = Actcut.TubeModelManager.ProgressWorkerMessage;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            // Declared outside the loop but reassigned for each exploded nesting, so each exploded
            // nesting copies from its own results.
            List<PnNestResult> srcNestResults = null;
            int posSetIndex = 0;
            List<PnPosition> currentPositions = null;
            List<PlateNesting> enviroNestings = new List<PlateNesting> { };

            // A null or empty result from the lookup leaves the list empty, so callers get an
            // empty list and never null.
            List<INesting> biNestings = this.FindNestingList(nestingName);
            if (biNestings != null && biNestings.Count > 0)
            {
                StockTypeCollection stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();

                foreach (INesting biNesting in biNestings)
                {
                    // A nesting that fails to convert is dropped and adds nothing to the output.
                    PlateNesting enviroNesting = ConvertPlateNesting(biNesting, materialData, stockTypeCollection);
                    if (enviroNesting != null)
                    {
                        #region Add Nesting Entity

                        // The nesting is added before it is exploded, so the original object ends
                        // up as the first entry of its own group.
                        enviroNestings.Add(enviroNesting);

                        #endregion

                        #region Force Explode
                        if (!forceExplode)
                        {
                            // Without forceExplode, a nesting is exploded only if it repeats and
                            // has at least one part-set result. Otherwise it stays as a single
                            // entry that keeps its original multiplicity.
                            if (enviroNesting.Multiplicity <= 1 || enviroNesting.NestResults == null || !enviroNesting.NestResults.Any(res => res.IsPartSet))
                            {
                                continue;
                            }
                        }
                        #endregion

                        #region Process Multiplicity
                        int orgMultiplicity = enviroNesting.Multiplicity;

                        #region Set Nesting to 1 since we are creating a list of them

                        // The total quantity is kept on the stock plate before the per-entry
                        // quantity and multiplicity are set to 1 below.
                        enviroNesting.StockPlate.TotalUsedQuantity = orgMultiplicity;
                        // The original results are captured before NestResults is rebuilt below,
                        // because every copy in the loop is built from them and not from the
                        // rebuilt single-plate results.
                        srcNestResults = enviroNesting.NestResults?.ToList() ?? new List<PnNestResult>();
                        enviroNesting.StockPlate.UsedQuantity = 1; //Force to 1 since we are creating a list Of Plateschedules. //
                        enviroNesting.Multiplicity = 1; // Force to 1 //
                        enviroNesting.Positions = this.CopyPositions(enviroNesting.Positions, srcNestResults);
                        enviroNesting.NestResults = SolrozoHelper.PositionsToNestResults(enviroNesting.Positions);

                        #endregion

                        // Indices start at 1 because the original object is the first repetition.
                        // For example, a multiplicity of 3 gives the original plus copies with
                        // Index 1 and 2, or three entries in all. With forceExplode and a
                        // multiplicity of 1, the loop does not run but the original is still reset
                        // as above.
                        for (posSetIndex = 1; posSetIndex < orgMultiplicity; posSetIndex++)
                        {
                            #region Process Others Nesting for multiplicity

                            currentPositions = this.CopyPositions(enviroNesting.Positions, srcNestResults);
                            // A repetition whose position copy comes back null or empty is
                            // skipped, so the output can hold fewer entries than the multiplicity.
                            if (currentPositions != null && currentPositions.Count > 0)
                            {
                                // The copy starts from the already-reset original, so it inherits
                                // a multiplicity and used quantity of 1. Its Index, results and
                                // positions are then replaced.
                                var plateNesting = new PlateNesting(enviroNesting);

                                plateNesting.Index = posSetIndex;

                                plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(currentPositions);
                                plateNesting.Positions = currentPositions;
                                enviroNestings.Add(plateNesting);
                            }

                            #endregion
                        }
                        #endregion
                    }

                }
            }

            return enviroNestings;
        }

        /// <summary>
        /// The input is a comma-separated list. Each item is resolved on its own, and one error
        /// list is shared by reference across all items.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            IErrorMessageList errorMessageList = null;
            var inputList = agiNameList.Split(new char[] { ',' }).ToList();
            foreach (var input in inputList)
            {
                IEnumerable<IEntity> agiList = GetEntityList(DocEditionConstant.agiEntityList, input);
                if (agiList != null && agiList.Count() > 0)
                {
                    // Cancellation is checked before booking and again before documents are made,
                    // so a cancelled run stops starting new work but does not undo groups already
                    // saved.
                    if (!ct.IsCancellationRequested)
                    {
                        IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();

                        BookNestingSheetData data = new BookNestingSheetData(_solrozoCamContext.Context.ToContext(), agiList, false);

                        // The booking goes through a transaction that is saved right after the
                        // send, one transaction per input item.
                        ITransaction transactionEntity = _solrozoCamContext.Context.ToContext().CreateTransaction();
                        {
                            workshopManager.SendNestingToWorkshop(transactionEntity, agiList, data, (ProgressWorkerMessage)null, ref errorMessageList);
                            transactionEntity.Save();
                        }
                    }
                }
                if (!ct.IsCancellationRequested)
                {
                    var mtaList = GetEntityList(DocEditionConstant.mtaEntityList, input);
                    if (!ct.IsCancellationRequested)
                    {
                        SendNestingMeToWorkShopDocViewer(agiList, mtaList, ct);
                    }
                }
            }
        }

        /// <summary>
        /// Text containing the separator is treated as a list of GUIDs. Any other text is treated
        /// as a single name and queried against the NAME field.
        /// </summary>
        private IEntityList GetEntityList(string model, string strGuidNames)
        {
            IEntityList entityList;

            if (strGuidNames.Contains(DocEditionConstant.entityListSeparator))
            {
                 entityList = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(model, SchemaConstant.FieldGUID, ConditionOperator.IN, strGuidNames);
            }
            else
            {
                if (!strGuidNames.EndsWith(DocEditionConstant.entityListSeparator))
                {
                    // A lone name gets a trailing separator so the IN condition receives it in
                    // list form.
                    strGuidNames += DocEditionConstant.entityListSeparator;
                }
                entityList = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(model, SchemaConstant.FieldNAME, ConditionOperator.IN, strGuidNames);
            }

            // The list is filled before it is returned, so callers can count and enumerate it
            // right away.
            entityList.Fill(false);

            return entityList;

        }

        private void SendNestingMeToWorkShopDocViewer(IEnumerable<IEntity> agiList, IEnumerable<IEntity> mtaList, CancellationToken ct)
        {
            // The early return happens only when both lists are non-null and empty. Any other mix
            // goes on to the steps below.
            if (agiList != null && agiList.Count() == 0)
            {
                if (mtaList != null && mtaList.Count() == 0)
                {
                    return;
                }
            }

            //Update NestWorkDoc table if needed
            IActcutWorkshopDocumentManager documentManager = ActcutWorkshopDocumentManager.Create();
            if (agiList != null && agiList.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    documentManager.GenerateNestingWorkshopDocument(_solrozoCamContext.Context.ToContext(), agiList);
                }
            }

            // Procees Printing and CumulativeText //
            List<string> cumulativeTextArray = new List<string>();

            // Union drops entities that appear in both lists, so each document is extracted once.
            foreach (var agiEntity in agiList.Union(mtaList))
            {
                if (ct.IsCancellationRequested)
                {
                    // On cancellation the loop stops, but a summary of the paths already handled
                    // is still raised below.
                    break;
                }
                // Backslashes in the entity's default value are replaced so it can be used as a
                // file name. For example, "N\12" becomes "N_12".
                string docNumber = agiEntity.DefaultValue.Replace(@"\", "_");
                try
                {
                    if (documentManager.ExtractNestingWorkshopDocumentAsPdf(_solrozoCamContext.Context.ToContext(), agiEntity, SolrozoPathHelper.GetMetWorkDocPath(), docNumber))
                    {
                        RaiseDocViewerCompletedEvent(docNumber);
                    }
                }
                catch (IOException ex)
                {
                    Log.WriteLog(ex, Resources.ErrorGenerateNestingWorkshopPdf + docNumber, string.Empty, false);
                    // An I/O failure on one document is logged and reported through the same
                    // event, and the loop goes on to the next entity.
                    RaiseDocViewerCompletedEvent(Resources.ErrorGenerateNestingWorkshopPdfFileError + docNumber);
                }
                // The path is added whether or not extraction succeeded, so the summary lists
                // every entity attempted.
                cumulativeTextArray.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), docNumber));
            }

            if (cumulativeTextArray.Count > 0)
            {
                // A header line is put first, and the whole list is raised as one newline-joined
                // message.
                cumulativeTextArray.Insert(0, Resources.ErrorSendToWorkshop);
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, cumulativeTextArray));
            }
        }

        private void RenderNestings(string strGuidNames)
        {
            IList<IEntity> entityList = GetEntityList(DocEditionConstant.nestingEntityList, strGuidNames).ToList();

            // Retrieve FilterSetting //
            IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();

            // The error list from task creation is passed by reference into execution, so both
            // steps report into one list.
            IEnumerable<ITask> tasks = actcutNestingManager.CreateNestingAutoSequenceTask(_solrozoCamContext.Context.ToContext(), entityList, false, out IErrorMessageList errorMessages);
            actcutNestingManager.ExecuteNestingAutoSequenceTaskSync(_solrozoCamContext.Context.ToContext(), tasks.ToList(), false, ref errorMessages);

            // Documents are exported only after the synchronous sequencing has finished, using the
            // ids of the same entities.
            ExportDocumentList(entityList.Select(item => item.Id).ToList());
        }

        private void StartMacroProcess(SolrozoCamCuttingMachine machine, int nestingTime, MaterialData materialData, string outputListName)
        {
            SolrozoCamMaterialManager materialManager;
            IEntity materialEntity = null;
            IList<IBatchOrder> orders;
            IBatchOrder order;
            IBatchSetting setting;
            IBatchRunnerData data;
            IList<IEntity> entityOutList = null;
            IErrorMessageList errorMessageList = null;

            // The machine entity is taken from the cut machine when it exists, but the method
            // returns with no batch run if either the machine or the material cannot be found.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), machine.Id);
            IEntity machineEntity = cutMachine != null ? cutMachine.MachineEntity : null;
            materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            materialEntity = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false).ToEntity();
            if (materialEntity == null || cutMachine == null) { return; }
            // The work condition is the machine's default for the chosen material, and it is used
            // for the order and for every part reference added to it.
            IEntity workConditionEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            order = BatchOrder.Create(_solrozoCamContext.Context.ToContext(), CamObjectType.Initialize, materialEntity, machineEntity, workConditionEntity);
            orders = new List<IBatchOrder>();
            SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(_solrozoCamContext, machine);
            List<long> listGuid = solrozoCamPartManager.GetListFromNestPart(materialData.NestParts);
            foreach (var item in solrozoCamPartManager.GetEntityListFromGuid(listGuid))
            {
                order.AddBatchToProduceReference(item, machineEntity, workConditionEntity);
            }
            foreach (var item in materialData.StockPlates)
            {
                // Each stock plate is matched by its own grade and thickness. A plate whose
                // material cannot be found adds no format to the order.
                IEntity materialReference = materialManager.FindMaterialFromGradeAndThickness(item.MaterialCode, item.Thickness, true, false).ToEntity();
                if (materialReference != null)
                {
                    // Formats are matched on both the plate's ID and the material found for it.
                    // Each match becomes a batch format carrying the plate's quantity.
                    IEntityList formatEntityList = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(FmFormatData.FmFormatDataEntityName, LogicOperator.And, SchemaConstant.FieldID, ConditionOperator.EqualTo, item.Id.ToString(), SchemaConstant.FieldMATERIAL, ConditionOperator.EqualTo, materialReference.Id);
                    if (formatEntityList != null)
                    {
                        formatEntityList.Fill(false);
                        foreach (var format in formatEntityList)
                        {
                            var formatBatch = order.AddBatchFormat(format);
                            formatBatch.Quantity = item.Quantity;
                        }
                    }
                }
            }

            orders.Add(order);

            setting = BatchSetting.Create();
            // The batch stops after the Assemblage step and uses the given nesting time.
            setting.StepStop = BatchStep.Assemblage;
            setting.NestingTime = nestingTime;

            data = BatchRunnerData.Create(CamObjectType.Initialize, orders, setting);

            BatchRunner runner = BatchRunner.Create(_solrozoCamContext.Context.ToContext(), CamObjectType.Initialize, data, (ProgressWorkerMessage)null);
            // The run executes out of process and blocks until done. Output entities come back
            // through entityOutList and errors through errorMessageList.
            runner.ExecuteOutProcessSynchrone((ITask)null, ref entityOutList, ref errorMessageList);

            // The produced nestings are renamed into the requested output list by their Id32
            // values.
            RenameNestingList(entityOutList.Select(item => item.Id32).ToList(), outputListName);
        }
    }
}
