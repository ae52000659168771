/*
 * Reads nestings into plate records, sends nestings to the workshop, regenerates workshop PDFs,
 * exports documents and runs nesting batches through the Actcut and Wpm managers, all against the
 * context held in solrozoCamContext. Every lookup by name goes through GetEntityList, which picks
 * the query field and pattern from the given name. ReadNestingList turns a plate used several
 * times into one record per physical sheet, each holding its own copy of the positions.
 * SendToWorkShop books each named set and then hands it, with the matching reference set, to
 * RegenerateDocument, checking the cancellation token between steps.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Actcut.ActcutModelHelper;
using Actcut.CommonModelManager;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using IEntity = Wpm.Implement.Manager.IEntity;
using ICutMachine = Actcut.ResourceManager.ICutMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {
        #region Nesting

        /// <param name="forceExplode"> apply explode for multiplicity == 1  </param>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            List<PnNestResult> nestingResults_Original;
            int index;
            List<PnPosition> positionsCopy;
            List<PlateNesting> plateNestingList;


            plateNestingList = new List<PlateNesting>();
            // The result stays empty when no nesting matches the name, and a nesting that
            // ReceiveNesting returns as null is left out.
            var nestingList = FindNestingList(nestingName);

            if (nestingList != null && nestingList.Count > 0)
            {
                // The stock type collection is fetched once and shared by every nesting in the
                // loop.
                StockTypeCollection stcollection = SolrozoCamWrapperHelper.GetStockTypeCollection();

                foreach (var nest in nestingList)
                {
                    PlateNesting processedNesting = ReceiveNesting(nest, materialData, stcollection);
                    if (processedNesting is null == false)
                    {
                        plateNestingList.Add(processedNesting);

                        // Without forceExplode, a nesting is expanded only if its multiplicity is
                        // above 1, it has results and at least one result is a part set. With
                        // forceExplode, even a multiplicity of 1 gets fresh position copies and
                        // rebuilt results, but no clones.
                        if (forceExplode == false)
                        {
                            if (processedNesting.Multiplicity <= 1)
                                continue;
                            if (processedNesting.NestResults is null)
                                continue;
                            if (!processedNesting.NestResults.Any(res => res.IsPartSet))
                                continue;
                        }

                        // The multiplicity is read before it is reset to 1, because it sets both
                        // the clone count and the stock plate's total quantity below.
                        int multiplicity = processedNesting.Multiplicity;

                        processedNesting.Multiplicity = 1;
                        // The original results are captured before NestResults is rebuilt from
                        // the copied Positions, because CopyPositions needs the original results
                        // for every copy made below.
                        nestingResults_Original = processedNesting.NestResults?.ToList() ?? new List<PnNestResult>();
                        processedNesting.Positions = CopyPositions(processedNesting.Positions, nestingResults_Original);
                        processedNesting.NestResults = SolrozoHelper.PositionsToNestResults(processedNesting.Positions);
                        // The stock plate now records the total sheet count, while each record
                        // stands for a single used sheet.
                        processedNesting.StockPlate.TotalUsedQuantity = multiplicity;
                        processedNesting.StockPlate.UsedQuantity = 1;

                        // Each pass adds one clone. For example, a multiplicity of 3 gives the
                        // first record with Index unchanged plus clones with Index 1 and 2, each
                        // built from its own position copy.
                        for (index = 1; index < multiplicity; index++)
                        {
                            positionsCopy = CopyPositions(processedNesting.Positions, nestingResults_Original);

                            // A clone is dropped when the copy is null or empty, so the list can
                            // then hold fewer records than the multiplicity.
                            if (positionsCopy != null && positionsCopy.Count > 0)
                            {
                                PlateNesting cloneplateNesting = new PlateNesting(processedNesting);
                                cloneplateNesting.Positions = positionsCopy;
                                cloneplateNesting.NestResults = SolrozoHelper.PositionsToNestResults(positionsCopy);
                                cloneplateNesting.Index = index;
                                plateNestingList.Add(cloneplateNesting);
                            }
                        }
                    }// if Processed nesting
                }// foreach nestingList
            }

            return plateNestingList;
        }

        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            // The error list is passed by ref to every send in the loop, so messages from all
            // names gather in one list.
            IErrorMessageList errorMessageList = default(IErrorMessageList);

            // Names are split on commas only and are not trimmed, so spaces around a comma stay
            // part of the name passed to GetEntityList.
            List<string> listAgi = agiNameList.Split(new char[] { ',' }).ToList();
            foreach (var agiName in listAgi)
            {
                IEntityList setOfUseEntity = GetEntityList("Set Of Use", agiName);

                if (setOfUseEntity != null && setOfUseEntity.Count() > 0)
                {
                    if (!ct.IsCancellationRequested)
                    {
                        IActcutWorkshopManager actcutWorkshopManager = ActcutWorkshopManager.Create();
                        BookNestingSheetData bookNestingSheetData = new BookNestingSheetData(solrozoCamContext.Context.ToContext(), setOfUseEntity, false);
                        // Each name is sent in its own transaction, which is saved right after the
                        // send.
                        ITransaction transaction = solrozoCamContext.Context.ToContext().CreateTransaction();
                        actcutWorkshopManager.SendNestingToWorkshop(transaction, setOfUseEntity, bookNestingSheetData, null, ref errorMessageList);
                        transaction.Save();
                    }
                }

                // Document regeneration still runs when no "Set Of Use" entity was found for the
                // name, as long as the token has not been cancelled.
                if (!ct.IsCancellationRequested)
                {
                    IEntityList setOfReferenceEntity = GetEntityList("Set Of Reference", agiName);
                    if (!ct.IsCancellationRequested)
                    {
                        RegenerateDocument(setOfUseEntity, setOfReferenceEntity, ct);
                    }
                }
            }
        }

        private void RegenerateDocument(IEntityList setOfUseEntity, IEntityList setOfReferenceEntity, CancellationToken ct)
        {

            // The early return applies only when both lists are non-null and both are empty.
            if (setOfUseEntity != null && setOfUseEntity.Count() == 0 && setOfReferenceEntity != null && setOfReferenceEntity.Count() == 0)
            {
                return;
            }

            IActcutWorkshopDocumentManager wdm = ActcutWorkshopDocumentManager.Create();
            // The workshop document is generated from the "Set Of Use" entities before any PDF is
            // extracted below.
            if (setOfUseEntity is null == false && setOfUseEntity.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    wdm.GenerateNestingWorkshopDocument(solrozoCamContext.Context.ToContext(), setOfUseEntity);
                }
            }

            List<string> listResultDoc = new List<string>();
            // Union drops duplicate entities, so an item found in both lists is extracted only
            // once.
            foreach (IEntity item in setOfUseEntity.Union(setOfReferenceEntity))
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                // The PDF name comes from the entity's default value with "Set Of Use" replaced by
                // "Fiche_Usine". A reference entity without that text keeps its name unchanged.
                var pdfName = item.DefaultValue.Replace("Set Of Use", "Fiche_Usine");


                try
                {
                    if (wdm.ExtractNestingWorkshopDocumentAsPdf(solrozoCamContext.Context.ToContext(), item, SolrozoPathHelper.GetMetWorkDocPath(), pdfName))
                    {
                        RaiseDocViewerCompletedEvent(pdfName);
                    }
                }
                catch (IOException ex)
                {
                    // Only IOException is caught here: it is logged, and a retry message is raised
                    // in place of the document. Any other exception leaves the method.
                    Log.WriteLog(ex, "Error file locked :" + pdfName, "", false);
                    RaiseDocViewerCompletedEvent("Tentez une nouvelle découpe d'un cycle automatique ou contactez le SAV " + pdfName);
                }

                // The path is added whether or not the extraction succeeded or threw, so the
                // summary lists every attempted document.
                listResultDoc.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), pdfName));
            }

            // Every doc regenerated, so check if there is any doc so we can show a global msg
            if (listResultDoc.Count > 0)
            {
                // Add header and messages
                listResultDoc.Insert(0, "Regenerate Workshop document");
                // One summary event is raised with the header and all paths, one per line.
                RaiseDocViewerCompletedEvent(String.Join(Environment.NewLine, listResultDoc));
            }

        }

        /// <summary>
        /// The whole agiNameList is passed as a single name without splitting. Auto sequencing runs
        /// synchronously for the matched sets, and then their ids go to ExportDocumentList.
        /// </summary>
        private void ExportDocument(string agiNameList)
        {

            IEntityList setOfUseEntity = GetEntityList("Set Of Use", agiNameList);
            IActcutNestingManager nestingManager = ActcutNestingManager.Create();
            IErrorMessageList errorMessageList = default;
            // The error list created here by the task creation is passed by ref into the
            // execution, so both steps share it.
            var taskManagerList = nestingManager.CreateNestingAutoSequenceTask(solrozoCamContext.Context.ToContext(), setOfUseEntity.ToList(), false, out errorMessageList);
            nestingManager.ExecuteNestingAutoSequenceTaskSync(solrozoCamContext.Context.ToContext(), taskManagerList.ToList(), false, ref errorMessageList);
            ExportDocumentList(setOfUseEntity.ToList().Select(item => item.Id).ToList());
        }

        /// <summary>
        /// Builds one nesting batch order for the material and machine, runs it out of process and
        /// then renames the resulting nestings after agiName.
        /// </summary>
        private void CreateProductionBatch(SolrozoCamCuttingMachine machine, int nestingTime, MaterialData materialData, String agiName)
        {

            SolrozoCamMaterialManager materialManager = default;
            IEntity getmat = default;


            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), machine.Id);

            IEntity wMachine = (cutMachine is null == false) ? cutMachine.MachineEntity : null;

            // Both locals start as default, so these checks always pass and the manager and
            // material are always created here.
            if (materialManager is null)
            {
                materialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            }

            if (getmat is null)
            {
                getmat = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false).ToEntity();
            }
            // The method quietly does nothing when either the material or the cutting machine
            // cannot be found.
            if (getmat is null || cutMachine is null)
            {
                return;
            }

            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(getmat);


            var batchOrderList = new List<IBatchOrder>();
            var batchOrder = BatchOrder.Create(solrozoCamContext.Context.ToContext(), CamObjectType.CamNesting, getmat, wMachine, condition);

            SolrozoCamPartManager partManager = new SolrozoCamPartManager(solrozoCamContext, machine);
            // Parts from materialData.NestParts are turned into ids and then entities, and each
            // becomes a reference to produce with the same machine and cutting condition.
            List<long> partIdList = partManager.GetListFromNestPart(materialData.NestParts);
            foreach (IEntity partEntity in partManager.GetEntityListFromGuid(partIdList))
            {
                batchOrder.AddBatchToProduceReference(partEntity, wMachine, condition);
            }

            foreach (var stockplate in materialData.StockPlates)
            {
                var stockMat = materialManager.FindMaterialFromGradeAndThickness(stockplate.MaterialCode, stockplate.Thickness, true, false).ToEntity();
                if (stockMat is null == false)
                {
                    // Reference formats are matched on USERID equal to the stock plate id as text
                    // and on MATERIAL_ID equal to that plate's own material. A plate whose
                    // material is not found adds no format.
                    var setOfReference = solrozoCamContext.Context.ToContext().EntityManager.GetEntityList("Set Of Reference", LogicOperator.None, "USERID", ConditionOperator.Equal, stockplate.Id.ToString(), "MATERIAL_ID", ConditionOperator.Equal, stockMat.Id);
                    if (setOfReference is null == false)
                    {
                        setOfReference.Fill(false);


                        foreach (var refEntity in setOfReference)
                        {
                            // Every matching format gets the stock plate's quantity.
                            batchOrder.AddBatchFormat(refEntity).Quantity = stockplate.Quantity;
                        }
                    }
                }
            }

            batchOrderList.Add(batchOrder);

            IBatchSetting batchSetting = BatchSetting.Create();

            batchSetting.StepStop = (BatchStep)1;
            batchSetting.NestingTime = nestingTime;

            IBatchRunnerData batchData = BatchRunnerData.Create(CamObjectType.CamNesting, batchOrderList, batchSetting);


            IList<IEntity> resultEntityList = default;
            IErrorMessageList errorMessageList = default;
            // The batch runs synchronously. Afterwards its result entities are renamed by their
            // 32-bit ids.
            BatchRunner.Create(solrozoCamContext.Context.ToContext(), CamObjectType.CamNesting, batchData, null).ExecuteOutProcessSynchrone(null, ref resultEntityList, ref errorMessageList);

            // Rename Sequence
            RenameNestingList(resultEntityList.Select(item => item.Id32).ToList(), agiName);

        }

        private IEntityList GetEntityList(string entityType, string agiName)
        {
            IEntityList entityList;
            // A name that contains "[marker]" is matched as given on "[field1]". Any other name is
            // matched on "[field2]", with "[suffix]" appended once when it is missing.
            if (agiName.Contains("[marker]"))
            {
                entityList = solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(entityType, "[field1]", ConditionOperator.Like, agiName);
            }
            else
            {
                if (!agiName.EndsWith("[suffix]"))
                {
                    agiName += "[suffix]";
                }
                entityList = solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(entityType, "[field2]", ConditionOperator.Like, agiName);
            }
            // The list is filled before it is returned, so callers get loaded entities and can
            // count or enumerate them directly.
            entityList.Fill(false);
            return entityList;
        }
    }

    #endregion Nesting

}
