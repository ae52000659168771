/*
 * Reads stored nestings into PlateNesting objects, sends named nestings to the workshop and
 * exports their documents as PDF, and builds nestings from a material's parts and stock plates
 * through a batch run. ReadNestingList turns each found nesting into a PlateNesting and can split
 * a multi-quantity nesting into one entry per plate. SendToWorkShop sends each name through a
 * saved transaction, then hands the entities to ExportNesting, which reports results through doc
 * viewer events. CreateNestingCadFile runs a batch and passes its output to RenameNestingList,
 * whose overload taking only a filter sequences nestings and exports their documents. Every method
 * reaches the model through SolrozoCamContext.Context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;

using Actcut.ResourceManager;
using Actcut.NestingManager;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.ResourceModel;
using Actcut.CommonModelManager;

using Jalvavel.Solrozo.Base.Model;


using Interface = Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;
using ValvoNia.Base.TradCombos;
using System.ComponentModel;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Helpers;
using Wpm.Schema.Kernel;
using ValvoNia.Base;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {

        #region PlateNesting

        /// <summary>
        /// Returns each converted nesting followed by its exploded copies. Without forceExplode, a
        /// nesting is exploded only when Multiplicity is above 1, NestResults is not null and at
        /// least one result is a part set. With forceExplode, every converted nesting is rebuilt,
        /// even one with Multiplicity 1, where no copies are added. Example: Multiplicity 3 with a
        /// part set gives the original with Multiplicity 1 plus copies with Index 1 and 2, so three
        /// entries.
        /// </summary>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {

            var nestResults = default(List<PnNestResult>);
            var count = 0;
            var positions = default(List<PnPosition>);
            var nestingList = new List<PlateNesting>();
            // When no nesting matches, the loop is skipped and an empty list is returned.
            var nestings = FindNestingList(nestingName);
            if (nestings != null && nestings.Count > 0)
            {
                // The stock type collection is fetched once and shared by every ConvertPlateNesting call
                // in the loop.
                var stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();
                foreach (var nesting in nestings)
                {
                    var plateNesting = ConvertPlateNesting(nesting, materialData, stockTypeCollection);
                    // Nestings that fail conversion are dropped without an entry.
                    if (plateNesting != null)
                    {
                        // The original is added before exploding, so it stays ahead of its copies
                        // in the list.
                        nestingList.Add(plateNesting);
                        // ss pas de demande d'explosion
                        if (forceExplode == false)
                        {
                            // ss on a pas de quantité multiple
                            if (plateNesting.Multiplicity <= 1)
                            {
                                continue;
                            }

                            if (plateNesting.NestResults == null)
                            {
                                continue;
                            }

                            // ss l'empilement totale ou partiel
                            if (plateNesting.NestResults.Any(res => res.IsPartSet == true) == false)
                            {
                                continue;
                            }

                        }

                        // ss on va créer un calepinage avec la quantité en 1
                        var qte = plateNesting.Multiplicity;

                        // ss on change la position qte pour 1 on lui enlève le bloc de multiplicités
                        plateNesting.Multiplicity = 1;

                        // The old nest results are saved before they are replaced, because
                        // CopyPositions below needs them; a null set becomes an empty list.
                        nestResults = plateNesting.NestResults?.ToList() ?? new List<PnNestResult>();

                        //  ss on met à jour les nestsResults
                        plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);

                        //  ss on met à jour les positions du plateNesting
                        plateNesting.Positions = CopyPositions(plateNesting.Positions, nestResults);

                        // The stock plate keeps the full quantity as its total, while each
                        // exploded entry uses one plate.
                        plateNesting.StockPlate.TotalUsedQuantity = qte;
                        plateNesting.StockPlate.UsedQuantity = 1;

                        // Runs qte - 1 times, so with the original there are qte entries; the loop
                        // counter becomes each copy's Index.
                        for (count = 1; count < qte; count++)
                        {
                            // ss on fait une copie des positions qui sont unique
                            positions = CopyPositions(plateNesting.Positions, nestResults);

                            // ss on ajoute le calepinage
                            if (positions != null && positions.Count > 0)
                            {
                                // The copy is built from the already changed nesting, so it
                                // inherits Multiplicity 1 and the updated stock plate quantities.
                                var readNesting = new PlateNesting(plateNesting);
                                readNesting.Positions = positions;
                                readNesting.NestResults = SolrozoHelper.PositionsToNestResults(positions);
                                readNesting.Index = count;
                                nestingList.Add(readNesting);
                            }
                        }
                    }
                }
            }

            return nestingList;
        }

        /// <summary>
        /// agiNameList is split on commas with no trimming, so "A,B" gives the filters "A" and "B".
        /// Each name is sent and exported on its own. A cancellation skips the remaining work but
        /// does not leave the loop.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            // The same error list is passed by ref to every send in the loop.
            IErrorMessageList errorMessageList = null;
            var agiNameListSplited = agiNameList.Split(',').ToList();
            foreach (var splitedNesting in agiNameListSplited)
            {
                var nestings = FindNestingEntities(SolrozoCamModelType.ProfileAGI, splitedNesting);
                if (nestings != null && nestings.Count() > 0 && ct.IsCancellationRequested == false)
                {
                    var nestingWorkshopManager = ActcutWorkshopManager.Create();
                    var nestingSheetData = new BookNestingSheetData(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestings, false);

                    // Each name gets its own transaction, which is saved right after the send.
                    var workshopTransaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                    nestingWorkshopManager.SendNestingToWorkshop(workshopTransaction, nestings, nestingSheetData, null, ref errorMessageList);
                    workshopTransaction.Save();
                }

                if (ct.IsCancellationRequested == false)
                {
                    // The entities are fetched again after the send and passed to ExportNesting as
                    // the second list.
                    var piecesInNesting = FindNestingEntities(SolrozoCamModelType.ProfileAGI, splitedNesting);
                    if (ct.IsCancellationRequested == false)
                    {
                        // Runs even when the first lookup found nothing; ExportNesting then
                        // decides whether there is work.
                        ExportNesting(nestings, piecesInNesting, ct);
                    }
                }
            }
        }


        private void ExportNesting(IEnumerable<IEntity> bookNestingList, IEnumerable<IEntity> piecesInNesting, CancellationToken ct)
        {

            // Returns early only when both lists are non-null and empty.
            if (bookNestingList != null && bookNestingList.Count() == 0 && piecesInNesting != null && piecesInNesting.Count() == 0)
            {
                return;
            }

            var nestingWorkshopDocumentManager = ActcutWorkshopDocumentManager.Create();

            if (bookNestingList != null && bookNestingList.Count() > 0)
            {
                if (ct.IsCancellationRequested == false)
                {
                    // The workshop documents for the nestings are generated here, before the PDF
                    // extraction loop.
                    nestingWorkshopDocumentManager.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), bookNestingList);
                }
            }

            var pdfFileNames = new List<string>();
            // Union drops entities that are equal under default equality and appear in both lists,
            // so each one is extracted once.
            foreach (var item in bookNestingList.Union(piecesInNesting))
            {
                if (ct.IsCancellationRequested == true)
                {
                    break;
                }
                // The PDF name comes from the entity's DefaultValue, e.g. "N1.pdf" becomes
                // "N1.met_work.pdf".
                var exportPdfFileName = item.DefaultValue.Replace(".pdf", ".met_work.pdf");
                try
                {
                    // Only a successful extraction is announced and added to the summary, with its
                    // full path in the MetWork document folder.
                    if (nestingWorkshopDocumentManager.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), item, SolrozoPathHelper.GetMetWorkDocPath(), exportPdfFileName))
                    {
                        RaiseDocViewerCompletedEvent(exportPdfFileName);
                        pdfFileNames.Add(System.IO.Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), exportPdfFileName));
                    }

                }
                catch (IOException ex)
                {
                    Log.WriteLog(ex, "Error ExportDocumentList while converting Word in Pdf to FileName: " + exportPdfFileName, "", false);
                    RaiseDocViewerCompletedEvent("An error occured while trying to generate PDF : " + exportPdfFileName);
                }
            }

            // The summary is a header line followed by one path per line.
            if (pdfFileNames.Count > 0)
            {
                pdfFileNames.Insert(0, "File(s) correctly generated :");
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, pdfFileNames));
            }
        }

        /// <summary>
        /// guids is used as the name filter for the lookup. The auto-sequence tasks run
        /// synchronously and take the error list from their creation. The documents are then
        /// exported by entity Id.
        /// </summary>
        private void RenameNestingList(string guids)
        {
            var nestingsRsc = FindNestingEntities(SolrozoCamModelType.ProfileAGI, guids).ToList();

            var nestingManager = ActcutNestingManager.Create();
            var nestingTasks = nestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingsRsc, false, out var errorMessageList);
            nestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestingTasks.ToList(), false, ref errorMessageList);

            ExportDocumentList(nestingsRsc.Select(item => item.Id).ToList());
        }

        private void CreateNestingCadFile(SolrozoCamCuttingMachine machine, int nestingTime, MaterialData materialData, string cadFile)
        {

            // A missing cut machine leaves machineEntity null, and the method returns after the
            // material lookup.
            var cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machine.Id);
            var machineEntity = cutMachine != null ? cutMachine.MachineEntity : null;

            var partManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            var material = SolrozoCamHelper.ToEntity(partManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            // Returns without building anything when either the material or the machine cannot be
            // found.
            if (material == null || cutMachine == null)
            {
                return;
            }

            // The machine's default condition for this material is used both for the batch order
            // and for every part added to it.
            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(material);
            var batchOrderList = new List<IBatchOrder>();

            // ss on ajoute une pièce il ne le traitera pas
            var partManager2 = new SolrozoCamPartManager(SolrozoCamContext, machine);

            // The material's nest parts are resolved to part entities, which become the references
            // the batch must produce.
            var contourNestPart = partManager2.GetListFromNestPart(materialData.NestParts);
            var piecesList = partManager2.GetEntityListFromGuid(contourNestPart);

            var batchOrder = BatchOrder.Create(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), CamObjectType.ProductionBill, material, machineEntity, condition);
            foreach (var piece in piecesList)
            {
                batchOrder.AddBatchToProduceReference(piece, machineEntity, condition);
            }

            // Each stock plate adds its matching nest formats. Plates whose material cannot be
            // found are skipped.
            foreach (var stockPlate in materialData.StockPlates)
            {
                var material1 = SolrozoCamHelper.ToEntity(partManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false));
                if (material1 == null)
                {
                    continue;
                }

                // Selects ProfileAGI entities whose nest format id equals the stock plate Id and
                // whose material reference equals that plate's material entity Id.
                var nestFormatList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamModelType.ProfileAGI,
                                                                 LogicOperator.And,
                                                                 SolrozoCamAttributeTypeValue.SolrozoCamNestFormatId.ToString(),
                                                                 ConditionOperator.Equal,
                                                                 stockPlate.Id.ToString(),
                                                                 SolrozoCamAttributeTypeValue.SolrozoCamNestMaterialRef.ToString(),
                                                                 ConditionOperator.Equal,
                                                                 material1.Id);

                if (nestFormatList != null)
                {
                    nestFormatList.Fill(false);
                    foreach (var nestFormat in nestFormatList)
                    {
                        // Each matching format gets the stock plate's Quantity.
                        batchOrder.AddBatchFormat(nestFormat).Quantity = stockPlate.Quantity;
                    }
                }
            }

            batchOrderList.Add(batchOrder);

            var batchSetting = BatchSetting.Create();
            batchSetting.NestingTime = nestingTime;
            batchSetting.StepStop = (BatchStep)1;
            var pBatchRunnerData = BatchRunnerData.Create(CamObjectType.ProductionBill, batchOrderList, batchSetting);
            IList<IEntity> outEntities = null;
            IErrorMessageList errorMessageList = null;


            // Runs the production bill batch out of process and waits for it to finish; the
            // produced entities come back in outEntities.
            BatchRunner.Create(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), CamObjectType.ProductionBill, pBatchRunnerData, null)
                       .ExecuteOutProcessSynchrone(null, ref outEntities, ref errorMessageList);

            // The Id32 values of the produced entities go to RenameNestingList together with
            // cadFile.
            RenameNestingList(outEntities.Select(item => item.Id32).ToList(), cadFile);
        }

        /// <summary>
        /// Looks up entities of the given model type with a Like condition on nestingName. The list
        /// is filled before it is returned, so callers can count and enumerate it.
        /// </summary>
        private IEntityList FindNestingEntities(string modelType, string nestingName)
        {
            IEntityList entities;
            if (nestingName.Contains(""))
            {
                entities = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(modelType, "", ConditionOperator.Like, nestingName);
            }
            else
            {
                if (nestingName.EndsWith("") == false)
                {
                    nestingName += "";
                }

                entities = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(modelType, "", ConditionOperator.Like, nestingName);
            }

            entities.Fill(false);
            return entities;
        }

        #endregion

    }
}
