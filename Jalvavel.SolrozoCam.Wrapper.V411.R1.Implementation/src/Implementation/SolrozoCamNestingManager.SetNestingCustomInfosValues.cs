/*
 * Moves plate-nesting data between the application model and the nesting engine. It creates a
 * nesting from a plate nesting, writes plate fields onto existing nestings, reads nestings back as
 * PlateNesting objects, and sends resulting nestings to the workshop with their documents.
 * SetNestingCustomInfosValues and AddNesting both write fields through SetPlateFields and pass the
 * shared encoder. ReadNestingList expands a nesting of multiplicity N into separate PlateNesting
 * entries. SendToWorkShop takes a comma-separated list of names and checks the cancellation token
 * between steps, then extractDrp builds PDFs and reports them through
 * RaiseDocViewerCompletedEvent.
 */
using IEntity = Wpm.Implement.Manager.IEntity;
using Actcut.NestingManager;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using System.Collections.Generic;
using System.IO;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using System.Linq;
using ValvoNia.Base;
using Actcut.ResourceModel;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Drawing;
using System.Threading;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using ValvoNia.Base.TradCombos;
using INesting = Actcut.NestingManager.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Looks up nestings named agiName in the Resulting, Remains and Scraps lists, in that
        /// order, and takes the first one with NestingIndex 0. It re-initialises the engine on that
        /// entity and writes the plate fields onto the entry with NestingIndex 1. Returns false
        /// only if SetPlateFields fails; when no nesting matches, nothing is written and true is
        /// returned.
        /// </summary>
        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData,int dprGenerationMethod)
        {
            bool retVal = true;
            INestingEngine nestingEngine = null;
            bool found;
            // nestingEngine is passed by ref, so the engine set by these lookups is the one
            // initialised below.
            List<INesting> nestingList = GetNestingOnAgiList(ref nestingEngine, "Resulting", agiName, out found);
            nestingList.AddRange(GetNestingOnAgiList(ref nestingEngine, "Remains", agiName, out found));
            nestingList.AddRange(GetNestingOnAgiList(ref nestingEngine, "Scraps", agiName, out found));
            INesting nesting = nestingList?.FirstOrDefault(n => n != null && n.NestingName == agiName && n.NestingIndex == 0);
            if (nesting != null)
            {
                nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nesting.NestingEntity);
                // After Init the engine's NestingList reflects the chosen entity. The index-1
                // entry is the one that receives the fields and is saved.
                var resNesting = nestingEngine.NestingList.FirstOrDefault(n => n.NestingIndex == 1);

                // bundleId stays 0 when no plate nesting is given.
                var bundleId = 0;
                if(plateNesting != null)
                    bundleId = plateNesting.BundleId;
                // With stock plates, the replaced plate whose ResultingPlateId matches this plate
                // nesting supplies the data; without a plate nesting no stock plate matches.
                if (materialData.StockPlates != null)
                {
                    var currentStockPlate = materialData.StockPlates?
                   .FirstOrDefault(sp => sp.IsReplacedPlate && plateNesting != null && sp.ResultingPlateId == (int)plateNesting.Id);
                    retVal &= SetPlateFields(resNesting.NestingEntity, currentStockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                else
                {
                    // Without stock plates, the stock plate of the PlateNesting with Index 0 is
                    // used. If there is no such entry, null is passed on to SetPlateFields.
                    var currentPlateNesting = materialData.PlateNestings?
                   .FirstOrDefault(sp => sp.Index == 0);
                    retVal &= SetPlateFields(resNesting.NestingEntity, currentPlateNesting?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                // Persists the fields written by SetPlateFields on the index-1 entity.
                resNesting.NestingEntity.Save();
            }
            return retVal;
        }

        /// <summary>
        /// Returns false before creating anything in three cases: a nesting entity whose
        /// DefaultValue equals agiName already exists, the cutting machine is not found, or no
        /// material matches the grade and thickness. Otherwise it builds an engine from the
        /// material, machine and default cut condition, then adds one nesting item built from the
        /// plate nesting and the parts. After saving, it writes code, name and plate fields onto
        /// the new nesting entity.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine,
            List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            bool retVal = true;
            var partList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName))?.FirstOrDefault(b => b.DefaultValue == agiName);
            if (partList != null)
                return false;
            var cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            IEntity machineEntity = cutMachine != null ? cutMachine.MachineEntity : null;
            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            IEntity materialEntity = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true));
            if (materialEntity == null || cutMachine == null)
                return false;
            // The machine's default condition for this material is used, so the caller cannot
            // choose the condition.
            IEntity conditionEntity = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
            INestingEngine nestingEngine = null;
            INesting nesting = null;
            IEntity nestingEntity = null;
            ITransaction transaction;
            string fileName;
            // The do/while(false) block lets break skip saving when no nesting item could be
            // added; in that case true is returned.
            do
            {
                SolrozoCamPartManager partManager = new SolrozoCamPartManager(_solrozoCamContext, solrozoCamCuttingMachine);
                

                var partEntities = partManager.GetEntityListFromGuid(partToProduceRefList);
               
                nestingEngine = NestingEngine.Create();
                nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), materialEntity, machineEntity, conditionEntity);

                nesting = AddNestingItemFromPlateNesting(nestingEngine, materialData, plateNesting, partEntities, color);
                if (nesting == null) break;

                // The engine is saved and the transaction committed first. The code, name and
                // plate fields are then set and saved on the entity with a separate Save call.
                transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                retVal &= nestingEngine.Save(transaction);
                transaction.Save();
                nestingEntity = nesting.NestingEntity;

                if (nestingEntity != null)
                {
                    nestingEntity.SetFieldValue(Constants.c_FIELD_NestingCode, agiName);
                    nestingEntity.SetFieldValue(Constants.c_FIELD_NestingName, plateNesting.Name);
                    // This path always passes bundleId 0, unlike SetNestingCustomInfosValues,
                    // which takes it from the plate nesting.
                    retVal &= SetPlateFields(nestingEntity, plateNesting.StockPlate, dprGenerationMethod,
                             materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);
                    nestingEntity.Save();
                    // The target path is the result folder plus the plate nesting name plus
                    // ".stp", passed by ref to GetFieldValueInFile for the Code field.
                    fileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".stp");
                    nestingEntity.GetFieldValueInFile(Constants.c_FIELD_Code, ref fileName);
                }
                
            } while (false);
            return retVal;
        }

        /// <summary>
        /// Each nesting found under nestingName becomes a PlateNesting. When forceExplode is false,
        /// only entries with Multiplicity above 1 and at least one IsPartSet result are expanded;
        /// the rest are added unchanged. Example: Multiplicity 3 leaves the original with
        /// Multiplicity 1, TotalUsedQuantity 3 and UsedQuantity 1, and adds copies with Index 1 and
        /// 2.
        /// </summary>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            var plateNestingList = new List<PlateNesting>();
            var nestingList = FindNestingList(nestingName);
            if (nestingList != null && nestingList.Count > 0)
            {
                StockTypeCollection stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();
                foreach (var nesting in nestingList)
                {
                    PlateNesting plateNesting = ExtractPlateNestingData(nesting, materialData, stockTypeCollection);
                    if (plateNesting == null)
                        continue;

                    plateNestingList.Add(plateNesting);
                    if (!forceExplode)
                    {
                        if (plateNesting.Multiplicity <= 1)
                            continue;
                        if (plateNesting.NestResults == null)
                            continue;
                        if (!plateNesting.NestResults.Any(res => res.IsPartSet))
                            continue;
                    }

                    // The count is captured before Multiplicity is reset to 1, because the loop
                    // below depends on it.
                    int multiplicity = plateNesting.Multiplicity;
                    plateNesting.Multiplicity = 1;
                    // A snapshot of the results is taken before Positions and NestResults are
                    // replaced, so every copy is built from the same original results.
                    List<PnNestResult> nestResults = plateNesting.NestResults?.ToList() ?? new List<PnNestResult>();
                    plateNesting.Positions = CopyPositions(plateNesting.Positions, nestResults);
                    // NestResults are rebuilt from the copied positions so the two stay consistent
                    // on the original entry too.
                    plateNesting.NestResults = SolrozoHelper.PositionsToNestResults(plateNesting.Positions);
                    plateNesting.StockPlate.TotalUsedQuantity = multiplicity;
                    plateNesting.StockPlate.UsedQuantity = 1;

                    // A copy whose CopyPositions result is null or empty is skipped. The list then
                    // holds fewer than multiplicity entries, with a gap in the Index values.
                    for (int index = 1; index < multiplicity; index++)
                    {
                        List<PnPosition> positions = CopyPositions(plateNesting.Positions, nestResults);
                        if (positions != null && positions.Count > 0)
                        {
                            // Each copy is built from the original after that entry has been
                            // reset.
                            PlateNesting explodedPlateNesting = new PlateNesting(plateNesting);
                            explodedPlateNesting.Positions = positions;
                            explodedPlateNesting.NestResults = SolrozoHelper.PositionsToNestResults(positions);
                            explodedPlateNesting.Index = index;
                            plateNestingList.Add(explodedPlateNesting);
                        }
                    }
                }
            }
            return plateNestingList;
        }

        /// <summary>
        /// Names are split on commas without trimming, so "A, B" yields " B". For each name,
        /// resulting nestings are sent to the workshop in their own committed transaction. The
        /// remains are then fetched and documents extracted. errorMessageList is passed by ref and
        /// carries over across names.
        /// </summary>
        internal void SendToWorkShop(string agiNameList, CancellationToken ct)
        {
            IErrorMessageList errorMessageList = null;
            foreach (string agiName in agiNameList.Split(',').ToList())
            {
                var resultings = GetNestingListFromActcutName("Resulting", agiName);
                if (resultings != null && resultings.Count() > 0)
                {
                    if (!ct.IsCancellationRequested)
                    {
                        IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
                        BookNestingSheetData bookNestingSheetData = new BookNestingSheetData(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), resultings, false);
                        ITransaction transaction = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                        workshopManager.SendNestingToWorkshop(transaction, resultings, bookNestingSheetData, null, ref errorMessageList);
                        transaction.Save();
                    }
                }

                // Document extraction runs even when a name has no resulting nestings, as long as
                // the token has not been cancelled.
                if (!ct.IsCancellationRequested)
                {
                    var remains = GetNestingListFromActcutName("Remains", agiName);
                    if (!ct.IsCancellationRequested)
                        extractDrp(resultings, remains, ct);
                }
            }
        }
        /// <summary>
        /// Returns early only when both sequences are non-null and empty. Otherwise it generates
        /// the workshop document for the resultings, then extracts one PDF per nesting into the
        /// work-document folder, named by DefaultValue with '*' removed.
        /// </summary>
        private void extractDrp(IEnumerable<IEntity> resultings, IEnumerable<IEntity> remains, CancellationToken ct )
        {
            if (resultings != null && resultings.Count() == 0 && remains != null && remains.Count() == 0)
                return;
            IActcutWorkshopDocumentManager wpDocManager = ActcutWorkshopDocumentManager.Create();
            if (resultings != null && resultings.Count() > 0)
            {
                if (!ct.IsCancellationRequested)
                {
                    wpDocManager.GenerateNestingWorkshopDocument(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), resultings);
                }
            }

            var fileNameList = new List<string>();
            // Union drops entities that appear in both resultings and remains, so each one is
            // extracted once.
            foreach (var nesting in resultings.Union(remains))
            {
                if (ct.IsCancellationRequested)
                    break;
                string filename = nesting.DefaultValue.Replace("*", string.Empty);
                try
                {
                    if (wpDocManager.ExtractNestingWorkshopDocumentAsPdf(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nesting, SolrozoPathHelper.GetMetWorkDocPath(), filename))
                    {
                        RaiseDocViewerCompletedEvent(filename);
                    }
                    
                }
                catch (IOException ex)
                {
                    Log.WriteLog(ex, "Error on Document move" + filename, "");
                    RaiseDocViewerCompletedEvent("Fichier Error" + filename);
                }
                // The path is listed whether extraction succeeded, returned false or threw an
                // IOException.
                fileNameList.Add(Path.Combine(SolrozoPathHelper.GetMetWorkDocPath(), filename));
            
            }

            
            // All paths are sent as one final event: a separator line followed by one path per
            // line. Nothing is sent if the loop broke on cancellation before its first item.
            if (fileNameList.Count > 0)
            {
                fileNameList.Insert(0, "===================================");
                RaiseDocViewerCompletedEvent(string.Join(Environment.NewLine, fileNameList));
            }
        }
        /// <summary>
        /// Builds auto-sequence tasks for every nesting entity under agiName and runs them
        /// synchronously, then exports documents for those entities by Id. The error list returned
        /// from task creation is passed on by ref to the execution.
        /// </summary>
        private void associateAutoSequence(string agiName)
        {
            IEnumerable<IEntity> resulting = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            var allNestings = resulting.ToList();

            IActcutNestingManager nestingManager = ActcutNestingManager.Create();
            IErrorMessageList errorMessageList;
            var taskList = nestingManager.CreateNestingAutoSequenceTask(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), allNestings, false, out errorMessageList);
            nestingManager.ExecuteNestingAutoSequenceTaskSync(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), taskList.ToList(), false, ref errorMessageList);
            
            ExportDocumentList(allNestings.Select(item => item.Id).ToList());
        }
    }
}
