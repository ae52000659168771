/*
 * Links plate nestings held by the CAM model with the program's PlateNesting and stock data.
 * Nestings are found or created through a nesting engine, filled with stock plate values by
 * FillStockPlateValues and saved. They are also read back into PlateNesting objects, with
 * multiplied nestings expanded into indexed copies. Finally they are sent to the workshop, after
 * which workshop documents are generated and extracted as PDF files reported through
 * RaiseDocViewerCompletedEvent. All methods share solrozoCamContext, converted to a kernel context
 * at each use, and FillStockPlateValues also receives the encoder field.
 */
using Actcut.ActcutModelManager;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Wpm.Implement.Manager;


namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Set stock plate, grade profile and thickness sheet in nesting custom infos
        /// </summary>
        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            // returnValue is not changed anywhere in this method, so true is returned whether or
            // not a matching nesting was found and filled.
            bool returnValue = true;

            // The same variable goes by ref through all three CreateNestingList calls, for sheet,
            // section and solid material, so Init later uses whatever engine the last call left in
            // it.
            INestingEngine nestingEngine = null;
            var nestingList = CreateNestingList(ref nestingEngine, MaterialConstant.SheetMetal, agiName, out _);
                nestingList.AddRange(CreateNestingList(ref nestingEngine, MaterialConstant.SectionMetal, agiName, out _));
                nestingList.AddRange(CreateNestingList(ref nestingEngine, MaterialConstant.Solid, agiName, out _));

            // Matching is by name prefix, so the first nesting whose name begins with
            // plateNesting.Name wins, searched in sheet, section, solid order. A null plateNesting
            // matches nothing, and then nothing is filled or saved.
            var nesting = (nestingList == null) ? null : nestingList.FirstOrDefault(nest => (plateNesting != null) && nest.Name.StartsWith(plateNesting.Name));

            if (nesting != null)
            {
                nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nesting.NestingEntity);
                // After Init the engine's own NestingList is searched again with the same prefix,
                // and this n, not the nesting found above, is the one whose entity is filled and
                // saved.
                INesting n = nestingEngine.NestingList.FirstOrDefault(nesting1 => nesting1.Name.StartsWith(plateNesting.Name));

                var partIndex = 0;
                // partIndex is the bundle id of the plate nesting and is handed to
                // FillStockPlateValues; AddNesting passes 0 in the same position.
                if (plateNesting != null) partIndex = plateNesting.BundleId;

                // With stock plates present, the plate is looked up there by barcode. Otherwise it
                // comes from the PlateNesting in materialData.PlateNestings that has the same
                // stock barcode. If no barcode matches, null is passed on as the stock plate.
                if (materialData.StockPlates != null)
                {
                    StockPlate stockPlate = (materialData.StockPlates == null) ? null : materialData.StockPlates.FirstOrDefault(x => x.Barcode == plateNesting.StockPlate.Barcode);
                    FillStockPlateValues(n.NestingEntity, stockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, partIndex, encoder);
                }
                else
                {
                    PlateNesting plateNestingP = (materialData.PlateNestings == null) ? null : materialData.PlateNestings.FirstOrDefault(x => x.StockPlate.Barcode == plateNesting.StockPlate.Barcode);
                    FillStockPlateValues(n.NestingEntity, plateNestingP?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, partIndex, encoder);
                }

                // Saving the entity stores the custom info values just written on it.
                n.NestingEntity.Save();
            }

            return returnValue;
        }

        /// <summary>
        /// Creates a plate nesting for agiName only when no existing nesting entity has a default
        /// value starting with agiName. It returns false when such an entity exists, or when the
        /// cut machine or the material for the grade and thickness cannot be found.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            bool returnValue = true;

            var entityTaskListEx = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            var entityTaskCurrent = (entityTaskListEx != null) ? entityTaskListEx.FirstOrDefault(x => x.DefaultValue.StartsWith(agiName)) : null;

            if (entityTaskCurrent != null) return false;

            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            IEntity entityMachine = (cutMachine != null) ? cutMachine.MachineEntity : null;

            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            IEntity matField = SolrozoCamHelper.ToEntity(solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            if (matField == null || cutMachine == null) return false;

            // The machine's default condition for this material is used with the material and
            // machine entities to initialise the engine.
            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(matField);

            INestingEngine nestingEngine = NestingEngine.Create();

            SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(solrozoCamContext, solrozoCamCuttingMachine);
            IEnumerable<IEntity> partList = solrozoCamPartManager.GetEntityListFromGuid(partToProduceRefList);

            nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), matField, entityMachine, condition);

            // Nesting
            INesting nesting = CreatePlateNesting(nestingEngine, materialData, plateNesting, partList, color);
            if (nesting != null)
            {
                ITransaction transaction;
                transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();

                IEntity nestingEntity = nesting.NestingEntity;
                // The &= keeps returnValue false once the engine save fails, but the transaction
                // is still saved and the entity fields are still written.
                returnValue &= nestingEngine.Save(transaction);
                transaction.Save();

                if (nestingEntity != null)
                {
                    // These fields are written after the engine save, so the entity is saved again
                    // below before CreateStencilCopy receives it.
                    entityTaskCurrent = nestingEntity;
                    entityTaskCurrent.SetFieldValue(KernelConstants.NESTING_FIELD_DOCUMENT_LINK_ID, agiName);

                    FillStockPlateValues(entityTaskCurrent, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);

                    // Custom info 4 holds the plate nesting name.
                    entityTaskCurrent.SetFieldValue(KernelConstants.NESTING_FIELD_CUSTOM_INFO4, plateNesting.Name);

                    // The history file is named after the plate nesting, for example Plate1 gives
                    // Plate1.DataHistory.xml under the result path.
                    var metPartSetFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".DataHistory.xml");

                    entityTaskCurrent.Save();

                    CreateStencilCopy(entityTaskCurrent, metPartSetFilePath);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Without forceExplode, a nesting is expanded only when its multiplicity is above 1 and at
        /// least one nest result is a part set; with forceExplode every nesting found is expanded,
        /// even one with multiplicity 1.
        /// </summary>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            List<PlateNesting> plateNestingList = new List<PlateNesting>();

            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> nestingList = FindNestingList(nestingName);
            if (nestingList != null && nestingList.Count > 0)
            {
                StockTypeCollection stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();

                foreach (Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting nesting in nestingList)
                {
                    PlateNesting plateNesting = FillPlateNestingSolrozoCam(nesting, materialData, stockTypeCollection);

                    if (plateNesting != null)
                    {
                        plateNestingList.Add(plateNesting);

                        if (!forceExplode)
                        {
                            if (plateNesting.Multiplicity <= 1) continue;
                            if (plateNesting.NestResults == null) continue;
                            if (!plateNesting.NestResults.Any(res => res.IsPartSet)) continue;
                        }

                        // Example with multiplicity 3: at index 0 the original drops to
                        // multiplicity 1 and its stock gets TotalUsedQuantity 3 and UsedQuantity
                        // 1. Copies with Index 0, 1 and 2 are then added, so the list holds the
                        // original plus three copies. As a do-while, the loop runs at least once
                        // even when multiplicity is 0.
                        var multiplicity = plateNesting.Multiplicity;
                        var index = 0;
                        List<Jalvavel.Solrozo.Base.Model.PnNestResult> copy = null;

                        do
                        {
                            if (index == 0)
                            {
                                plateNesting.Multiplicity = 1;
                                plateNesting.StockPlate.TotalUsedQuantity = multiplicity; // le nombre de copie
                                plateNesting.StockPlate.UsedQuantity = 1;				  // la quantité utilisée pour 1 bobine
                                // This snapshot of the nest results is taken before NestResults is
                                // rebuilt, and both the original's positions and every copy's
                                // positions are built from it.
                                copy = plateNesting.NestResults?.ToList() ?? new List<Jalvavel.Solrozo.Base.Model.PnNestResult>();
                                plateNesting.Positions = CopyPositions(plateNesting.Positions, copy);
                                plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                            }

                            List<PnPosition> positionListCopy = CopyPositions(plateNesting.Positions, copy);
                            // A copy that ends up with no positions is not added, but the index
                            // still advances, so later copies keep their own index numbers.
                            if (positionListCopy != null && positionListCopy.Count > 0)
                            {
                                var plateNestingCopy = new PlateNesting(plateNesting)
                                {
                                    Positions = positionListCopy,
                                    Index = index,
                                    NestResults = SolrozoHelper.PositionsToNestResults(positionListCopy)
                                };

                                plateNestingList.Add(plateNestingCopy);
                            }

                            index++;
                        }
                        while (index < multiplicity); // boucle sur les bobines
                    }
                }
            }

            return plateNestingList;
        }

        /// <summary>
        /// agiNameList is split on commas. For each name, the nestings found by the macro are sent
        /// to the workshop in their own transaction, then the part sets are found and both lists go
        /// to Extract46AdnMove. Cancellation is checked before each step, but the loop still visits
        /// every name and runs the nesting macro. errorMessageList is shared by ref across names.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            IErrorMessageList errorMessageList = null;
            var agiNames = agiNameList.Split(',').ToList();
            foreach (var agiName in agiNames)
            {
                var nestingEntities = ExecuteMacro("Galvelix_Solrozo_DP_76_027_Solrozo_LaserDPR_v30_FindNestingFromNesting", agiName);
                if (nestingEntities != null && nestingEntities.Count() > 0)
                {
                    if (!ct.IsCancellationRequested)
                    {
                        // Envoi à l'atelier
                        IActcutWorkshopManager actcutWorkshopManager = ActcutWorkshopManager.Create();
                        BookNestingSheetData nestingSheetData = new BookNestingSheetData(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nestingEntities, false);

                        ITransaction transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
                        actcutWorkshopManager.SendNestingToWorkshop(transaction, nestingEntities, nestingSheetData, null, ref errorMessageList);
                        transaction.Save();
                    }
                }

                // This is reached even when no nesting was found, so nestingEntities may be null
                // or empty when passed on.
                if (!ct.IsCancellationRequested)
                {
                    var parts = ExecuteMacro("Galvelix_Solrozo_DP_76_027_Solrozo_LaserDPR_v30_FindActcutPartSetFromNesting", agiName);
                    if (!ct.IsCancellationRequested)
                    {
                        Extract46AdnMove(nestingEntities, parts, ct);
                    }
                }
            }
        }

        private void Extract46AdnMove(IEnumerable<IEntity> nestingEntities, IEnumerable<IEntity> parts, CancellationToken ct)
        {
            // The early return happens only when both lists are non-null and empty; a null list
            // falls through to the checks below.
            if (nestingEntities != null && nestingEntities.Count() == 0 && parts != null && parts.Count() == 0)
                return;

            var actcutWorkshopDocumentManager =
                Actcut.ActcutModelManager.ActcutWorkshopDocumentManager.Create();

            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    // Génération des feuilles d'atelier nesting
                    actcutWorkshopDocumentManager.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nestingEntities);
                }
            }

            List<string> messages = new List<string>();

            // The union drops duplicate entities, so a document shared by a nesting and a part set
            // is extracted only once. This union is reached even when either list is null, in
            // which case that list counts as empty.
            foreach (var entity in (nestingEntities ?? Enumerable.Empty<IEntity>()).Union(parts ?? Enumerable.Empty<IEntity>()))
            {
                if (ct.IsCancellationRequested)
                    break;

                // The PDF name is the entity's default value with the workshop document extension
                // replaced by the PDF extension.
                var pdf = entity.DefaultValue.Replace(SolrozoExtension.ActcutWorkshopDocument, SolrozoExtension.Pdf);
                try
                {
                    // A successful extraction raises the PDF name. An IOException is logged and
                    // raised as a message, while other exceptions propagate. In both handled cases
                    // the PDF path is added to messages.
                    if (actcutWorkshopDocumentManager.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(solrozoCamContext.Context), entity, SolrozoPathHelper.GetMetWorkDocPath(), pdf))
                    {
                        RaiseDocViewerCompletedEvent(pdf);
                    }
                }
                catch (IOException ex)
                {
                    Log.WriteLog(ex, Label.CantExtractATPDF + pdf, string.Empty, false);
                    RaiseDocViewerCompletedEvent(Label.CantDisplayPdf + pdf);
                }
                messages.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), pdf));
            }

            // All collected paths are sent as one newline-joined event, headed by the moved-files
            // label.
            if (messages.Count > 0)
            {
                messages.Insert(0, Label.LaserWorkshopFilesMoved);
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, messages));
            }
        }

        /// <summary>
        /// The macro result is materialised once with ToList, so the same entities feed the auto
        /// sequence task and the id list. The task is created and run synchronously with a shared
        /// errorMessageList, and the ids then go to the ExportDocumentList overload taking a list.
        /// </summary>
        private void ExportDocumentList(string nestingList)
        {
            IList<IEntity> nestingEntities = ExecuteMacro("Galvelix_Solrozo_DP_76_018_Solrozo_4_Profil_v32_FindNestingFromTask", nestingList).ToList();

            IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();
            IEnumerable<ITask> nestingSequenceTaskList = actcutNestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nestingEntities, false, out IErrorMessageList errorMessageList);
            actcutNestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nestingSequenceTaskList.ToList(), false, ref errorMessageList);
			ExportDocumentList(nestingEntities.Select(item => item.Id).ToList());
        }
    }
}
