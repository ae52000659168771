/*
 * Reads the nestings of a project into PlateNesting objects, splitting a nesting used on several
 * sheets into one object per sheet. It also drives the Actcut side of nesting work: sending
 * nestings to the workshop, generating and extracting workshop PDF documents, running
 * auto-sequencing, and building and running an out-of-process batch order. Nesting and workshop
 * entities are looked up through GetNestingResultEntityListFromNestingName, either by a name
 * pattern or by comma-separated Id32 values. SendToWorkShop sends each nesting and then calls
 * GenerateNestingWorkshopDocuments, which reports results through RaiseDocViewerCompletedEvent. In
 * the workshop path the cancellation token is only checked between steps and is never handed to
 * the Actcut calls.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.TradCombos;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using System.Threading;
using Wpm.Implement.Manager;
using Actcut.NestingManager;
using Actcut.ResourceModel;
using Actcut.ResourceManager;
using Actcut.ActcutModelManager;
using Actcut.ActcutModelHelper;
using Solrozo.BaseUI.ErrorMessage;
using System.IO;
using System;
using ValvoNia.Base;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Model;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using Actcut.CommonModelManager;


namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The Solrozo Cam Nesting class. Wrapper for accessing nestings from Solrozo Cam
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region public method

        /// <summary>
        /// Read all nestings
        /// </summary>
        /// <param name="nestingName">nesting project name</param>
        /// <param name="materialData">material data to apply to nesting</param>
        /// <param name="forceExplode">Optionally force nesting decoration without checking for Part content</param>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            // resList, index and unplacedParts are shared by every exploded nesting, and each is
            // reset before it is used for the current one.
            List<PnNestResult> resList = null;
            var index = 0;
            List<PnPosition> unplacedParts = null;
            var plateNestingList = new List<PlateNesting>();

            // Only a non-null, non-empty list is processed; otherwise the method returns an empty
            // list, never null.
            var nestingList = FindNestingList(nestingName);
            if (nestingList != null && nestingList.Count > 0)
            {
                // Fetched once and shared by every GetPlateNestingData call below.
                var stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();

                foreach (INesting nesting in nestingList)
                {
                    // Nestings whose data comes back null are dropped. The rest are added before
                    // any splitting, so each first sheet sits in the list ahead of its extra
                    // sheets.
                    var plateNesting = GetPlateNestingData(nesting, materialData, stockTypeCollection);
                    if (plateNesting != null)
                    {
                        plateNestingList.Add(plateNesting);

                        #region nest explode management
                        // Without forceExplode, only nestings used on more than one sheet, with
                        // results and at least one part set, are split; with it, every nesting
                        // found with results is split.
                        if (plateNesting.NestResults == null) continue;
                        if (!forceExplode)
                        {
                            // Looking for no naming or batch NestingManager
                            if (plateNesting.Multiplicity <= 1) continue;
                            // Only nestings holding part sets are exploded
                            if (!plateNesting.NestResults.Any(res => res.IsPartSet)) continue;
                        }
                        #endregion nest explode management

                        // If Nesting has more than one sheet, manage others
                        var firstSheetUsedCount = plateNesting.Multiplicity;
                        // The original multiplicity becomes the sheet count before the first sheet
                        // is reduced to a single use. For example, Multiplicity 3 gives
                        // TotalUsedQuantity 3 and UsedQuantity 1, and allows up to two extra
                        // sheets below.
                        plateNesting.Multiplicity = 1;
                        // A separate list of the original results; the same list is passed to
                        // every CopyPositions call for this nesting, including those in the loop.
                        resList = plateNesting.NestResults.ToList();
                        plateNesting.Positions = CopyPositions(plateNesting.Positions, resList);
                        // The results are rebuilt from the new positions so they match what the
                        // first sheet now holds.
                        plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                        plateNesting.StockPlate.TotalUsedQuantity = firstSheetUsedCount;
                        plateNesting.StockPlate.UsedQuantity = 1;

                        // Iterate on all sheets
                        index = 1;
                        // Runs firstSheetUsedCount - 1 times. With forceExplode and a multiplicity
                        // of 1 it does not run, so only the first sheet is rebuilt.
                        while (index < firstSheetUsedCount)
                        {
                            // Each pass starts from the first sheet's positions, not from the
                            // previous extra sheet's.
                            unplacedParts = CopyPositions(plateNesting.Positions, resList);
                            // An extra sheet is only added when CopyPositions returns positions,
                            // so the list can hold fewer sheets than the original multiplicity.
                            if (unplacedParts != null && unplacedParts.Count > 0)
                            {
                                var othersPlateNesting = new PlateNesting(plateNesting);
                                othersPlateNesting.Positions = unplacedParts;
                                othersPlateNesting.NestResults = SolrozoHelper.PositionsToNestResults(unplacedParts);
                                // Index is the loop counter, 1 for the first extra sheet. A
                                // skipped sheet leaves a gap in the numbering.
                                othersPlateNesting.Index = index;

                                plateNestingList.Add(othersPlateNesting);
                            }

                            index++;
                        }
                    }
                }
            }
            return plateNestingList;
        }

        /// <summary>
        /// Send a list of nesting(separated by ",") to the workshop.
        /// </summary>
        /// <param name="agiNameList"></param>
        /// <param name="ct"></param>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            IErrorMessageList listError = null;
            // Each comma-separated token is handled on its own. A token containing '*' is matched
            // by name; otherwise it is matched by Id32.
            foreach (string nestingName in agiNameList.Split(',').ToList())
            {
                IEntityList nestingResultList = GetNestingResultEntityListFromNestingName(GlobalCache.CNestingResultTableEntityName, nestingName);
                // Nothing is sent for a token that finds no nesting results, but document
                // generation below still runs for it.
                if (nestingResultList != null && nestingResultList.Count() > 0)
                {
                    if (!ct.IsCancellationRequested)
                    {
                        // A new workshop manager, booking data and transaction are created for
                        // each nesting. The transaction is saved right after the send, so each
                        // nesting is committed separately.
                        IActcutWorkshopManager actcutWorkshopManager = ActcutWorkshopManager.Create();
                        BookNestingSheetData bookNestingSheetData = new BookNestingSheetData(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingResultList, false);
                        ITransaction trans = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                        // listError is passed by ref and shared by every send in the loop.
                        actcutWorkshopManager.SendNestingToWorkshop(trans, nestingResultList, bookNestingSheetData, null, ref listError);
                        trans.Save();
                    }
                }

                // Génération du document de l'atelier
                if (!ct.IsCancellationRequested)
                {
                    // Workshop entities are fetched with the same token, so both lists describe
                    // the same nesting.
                    IEntityList nestingWorkshopList = GetNestingResultEntityListFromNestingName(GlobalCache.CNestingWorkshopTableEntityName, nestingName);
                    if (!ct.IsCancellationRequested)
                    {
                        // Cancellation is checked again after the lookup, so a cancel that arrives
                        // during the lookup skips generation.
                        GenerateNestingWorkshopDocuments(nestingResultList, nestingWorkshopList, ct);
                    }
                }
            }
        }

        #endregion public method

        #region private method

        /// <summary>
        /// Generate nesting workshop documents.
        /// </summary>
        /// <param name="listAgiEntityData">The list nesting results entities.</param>
        /// <param name="listProxiEntityData">>The list nesting workshop entities.</param>
        /// <param name="ct"></param>
        private void GenerateNestingWorkshopDocuments(IEnumerable<IEntity> listAgiEntityData, IEnumerable<IEntity> listProxiEntityData, CancellationToken ct)
        {
            // Returns early only when both lists are non-null and empty; a null list does not stop
            // the method.
            if (listAgiEntityData != null && listAgiEntityData.Count() == 0)
            {
                if (listProxiEntityData != null && listProxiEntityData.Count() == 0)
                {
                    return;
                }
            }

            IActcutWorkshopDocumentManager workshopDocumentManager = ActcutWorkshopDocumentManager.Create();


            // Library document generation runs only for nesting results, but both kinds of entity
            // are extracted as PDF below.
            if (listAgiEntityData != null && listAgiEntityData.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    workshopDocumentManager.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), listAgiEntityData);

                }
            }

            List<string> pdfFiles = new List<string>();

            //  For each nesting found, list all document we need to create
            foreach (var itemToConvert in listAgiEntityData.Union(listProxiEntityData))
            {
                // Union drops duplicates using the default equality of IEntity. A cancel stops the
                // loop, but the paths gathered so far are still reported below.
                if (ct.IsCancellationRequested) break;

                // The entity's DefaultValue becomes the file name, with '>' replaced by '_'; for
                // example, A>B becomes A_B.
                string fileName = itemToConvert.DefaultValue.Replace(">", "_");
                try
                {
                    // The completion event is raised only when extraction returns true. A false
                    // result raises nothing, but the path is still listed.
                    if (workshopDocumentManager.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), itemToConvert, SolrozoPathHelper.GetMetWorkDocPath(), fileName))
                    {
                        RaiseDocViewerCompletedEvent(fileName);
                    }
                }
                catch (IOException ex)
                {
                    // Only IOException is caught. The error is logged and reported through the
                    // same event with a not-generated prefix, and the loop moves on to the next
                    // item.
                    Log.WriteLog(ex, @"IO Error : Generation échouée : " + fileName);
                    RaiseDocViewerCompletedEvent(@"DOCUMENT NON GENERE : " + fileName);
                }

                // The path is added whether or not extraction succeeded.
                pdfFiles.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), fileName));
            }

            //  Add Explanations if any
            if (pdfFiles.Count > 0)
            {
                // A header line is put first, and the whole list goes out as one newline-joined
                // message after the per-file events.
                pdfFiles.Insert(0, @"Documents produits automatiquement à partir des noms de fichiers listés...");

                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, pdfFiles));
            }

        }

        /// <summary>
        /// Send Nesting to SolrozoCut
        /// </summary>
        /// <param name="nestingName"></param>
        private void SendNestingToSolrozoCut(string nestingName)
        {
            // The entities are copied into a list so the same items feed both task creation and
            // the export.
            IList<IEntity> entityList = (GetNestingResultEntityListFromNestingName(GlobalCache.CNestingResultTableEntityName, nestingName)).ToList();

            IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();
            IEnumerable<ITask> nestingAutoSequenceTaskList;
            IErrorMessageList listError;
            // Task creation fills listError, which is then passed by ref into execution, so both
            // steps share one error list.
            nestingAutoSequenceTaskList = actcutNestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), entityList, false, out listError);
            // Runs synchronously, so the documents are exported only after sequencing has
            // finished.
            actcutNestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingAutoSequenceTaskList.ToList(), false, ref listError);

            // Génération du document de l'atelier
            ExportDocumentList(entityList.Select(item => item.Id).ToList());
        }


        /// <summary>
        /// Run SolrozoCut batch for the selected machine
        /// </summary>
        /// <param name="selectedMachine"></param>
        /// <param name="nestingTime"></param>
        /// <param name="materialData"></param>
        /// <param name="nameSetting"></param>
        private void CreateBatchOrder(SolrozoCamCuttingMachine selectedMachine, int nestingTime, MaterialData materialData, string nameSetting)
        {
            // A missing machine leaves cutMachineEntity and the default condition null rather than
            // stopping the order.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), selectedMachine.Id);
            IEntity cutMachineEntity = cutMachine != null ? cutMachine.MachineEntity : null;

            #region check material

            SolrozoCamMaterialManager matManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            // The order's material comes from materialData's grade and thickness. If no material
            // is found, no order is built or run.
            IEntity matEntity = SolrozoCamHelper.ToEntity(matManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            if (matEntity == null) return;

            #endregion check material

            #region Create BatchOrder

            // The machine's default condition for this material, passed along with every part
            // added below.
            IEntity machineEntity = cutMachine != null ? cutMachine.CutMachineInfo.GetDefaultCondition(matEntity) : null;
            IBatchOrder batchOrder = BatchOrder.Create(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), CamObjectType.Detail, matEntity, cutMachineEntity, machineEntity);

            SolrozoCamPartManager PartManager = new SolrozoCamPartManager(SolrozoCamContext, selectedMachine);

            // Nest parts are resolved to ids and then to entities, and each entity is added as a
            // reference to produce.
            var guidList = PartManager.GetListFromNestPart(materialData.NestParts);
            foreach (var partEntity in PartManager.GetEntityListFromGuid(guidList))
            {
                batchOrder.AddBatchToProduceReference(partEntity, cutMachineEntity, machineEntity);

            }

            foreach (var plate in materialData.StockPlates)
            {
                #region SolrozoCamMaterial
                // Each stock plate is matched against its own material. A plate whose material is
                // not found adds no formats.
                IEntity sheetMaterialEntity = SolrozoCamHelper.ToEntity(matManager.FindMaterialFromGradeAndThickness(plate.MaterialCode, plate.Thickness, true, false));
                if (sheetMaterialEntity != null)
                {
                    // A format is selected only if it both references the plate id and uses the
                    // plate's material.
                    IEntityList formatList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(GlobalCache.CECFormatTableEntityName, LogicOperator.And, GlobalCache.CCEFARSC_Referenced, ConditionOperator.IsEqual, plate.Id.ToString(), GlobalCache.CCEFFMT_Material, ConditionOperator.IsEqual, sheetMaterialEntity.Id);

                    if (formatList != null)
                    {
                        // Loads the matching formats before they are enumerated.
                        formatList.Fill();

                        //  récupère tous les formats correpsondants à la matière
                        foreach (IEntity formatEntity in formatList)
                        {
                            IBatchFormat formatplanche = batchOrder.AddBatchFormat(formatEntity);
                            // Every matching format gets the full plate quantity; for example, two
                            // formats for a plate of quantity 5 each get 5.
                            formatplanche.Quantity = plate.Quantity;
                        }
                    }
                }

                #endregion SolrozoCamMaterial
            }
                #endregion Create BatchOrder
                // The runner takes a list of orders; this one holds only the single order built
                // above.
                List<IBatchOrder> listOrder = new List<IBatchOrder>();
            listOrder.Add(batchOrder);

            #region Create BatchSetting
            IBatchSetting batchSetting = BatchSetting.Create();
            batchSetting.NestingTime = nestingTime;
            batchSetting.StepStop = (BatchStep)1;
            #endregion Create BatchSetting

            #region Create BatchRunData

            IBatchRunnerData batchRunnerData = BatchRunnerData.Create(CamObjectType.Detail, listOrder, batchSetting);

            #endregion Create BatchRunData

            #region Create BatchRunner
            IList<IEntity> machineAutoList = null;
            IErrorMessageList messageOut = null;
            BatchRunner bRunner = BatchRunner.Create(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), CamObjectType.Detail, batchRunnerData, null);
            // machineAutoList starts null and is filled through ref by this run. The run must
            // therefore happen before the rename below.
            bRunner.ExecuteOutProcessSynchrone(null, ref machineAutoList, ref messageOut);
            #endregion Create BatchRunner

            // The nestings produced by the run are renamed by their Id32 using nameSetting.
            RenameNestingList(machineAutoList.Select(item => item.Id32).ToList(), nameSetting);

        }


        /// <summary>
        /// Get the entities of a table, by name pattern or by a list of ids
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        private IEntityList GetNestingResultEntityListFromNestingName(string tableName, string idList)
        {
            IEntityList returnNestingResultEntityList;

            // A value containing '*' is matched against the name column; any other value is
            // treated as an Id32 list.
            if (idList.Contains(@"*"))
            {
                returnNestingResultEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(tableName, GlobalCache.CCEFName, ConditionOperator.IsIn, idList);
            }
            else
            {
                // A trailing comma is added when missing before the IsIn query on Id32; for
                // example, 1234 becomes 1234, and 12,34, is left as is.
                if (!idList.EndsWith(@",")) idList = idList + @",";
                returnNestingResultEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(tableName, GlobalCache.CCEFId32, ConditionOperator.IsIn, idList);
            }

            // Loads the entities so callers can count and enumerate the list directly.
            returnNestingResultEntityList.Fill();

            return returnNestingResultEntityList;
        }


        #endregion private method
    }
}
