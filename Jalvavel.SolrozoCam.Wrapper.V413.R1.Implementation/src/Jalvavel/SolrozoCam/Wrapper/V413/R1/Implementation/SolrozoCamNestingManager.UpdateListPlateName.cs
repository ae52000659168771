/*
 * Implements the nesting operations of the CAM wrapper: renaming nestings, writing job, bar,
 * casting and plate fields onto stored nesting entities, creating a new nesting from a plate, and
 * reading nestings back as PlateNesting objects. Most setters fetch the entities of one list name,
 * match each one against caller data by its default value or a name field, then write fields and
 * save each matched entity on its own. AddNesting instead sets up a nesting engine from the
 * machine, the material and the machine's default cutting condition, and saves it in a
 * transaction. After that it stamps the list and nesting names and exports an image.
 * ReadNestingList splits a plate with multiplicity above one into separate single plates.
 */
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region ISolrozoCamNestingManager

        /// <summary>
        /// Renames the nestings of list oldAgiName whose name field is a key in renamedNestings,
        /// and sets their list field to newAgiName. Entities whose name is not a key are not
        /// touched. Example: with {"N1":"N7"}, entity N1 gets name N7 and list newAgiName, while N2
        /// keeps its name and its old list value.
        /// </summary>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var nestingEntities = GetNestingEntities(oldAgiName);
            var entities = nestingEntities.ToEntityEnumerable();
            if (entities != null && entities.Count() > 0)
            {
                foreach (var ent in entities)
                {
                    // The lookup key is the name field, not the entity default value that the
                    // other setters match on. A null name would make Dictionary.TryGetValue throw.
                    var oldNestingName = ent.GetFieldValueAsString(ConstStr.NameFieldName899);
                    if (renamedNestings.TryGetValue(oldNestingName, out string newNestingName))
                    {
                        ent.SetFieldValue(ConstStr.NameFieldName899, newNestingName);
                        ent.SetFieldValue(ConstStr.NestingListFieldName902, newAgiName);
                        // Each entity is saved separately, so if a later save fails, the earlier
                        // renames stay saved.
                        ent.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Checks the nesting entity type against the field set from GetCustomFields. The returned
        /// flag and the effect of fixError both come from CreateCustomFields.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = solrozoCamContext.Context;
            return CreateCustomFields(context, ConstStr.NestingEntityName103, GetCustomFields(), fixError);
        }

        /// <summary>
        /// Writes contract, project, bar and user data onto the nesting of list agiName whose
        /// default value equals plateNesting.Name.
        /// </summary>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool result = true;
            var planEntities = GetNestingEntities(agiName);

            var entities = planEntities.ToEntityEnumerable();
            if (entities != null && entities.Count() > 0)
            {
                foreach (var ent in entities)
                {
                    if (ent.DefaultValue == plateNesting.Name)
                    {
                        // The order value is taken from the plate's stock plate. The
                        // null-conditional chain passes null when there is no stock plate.
                        FillNestingFields(ent, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                        ent.Save();
                    }
                }
            }
            // result is never changed, so the method returns true even when no entity matched.
            return result;
        }

        /// <summary>
        /// barIdts maps a nesting default value to its bar identifier. Each matched value is
        /// converted with ToASCII using the shared encoder before it is stored, and entities absent
        /// from the map are left as they are.
        /// </summary>
        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool result = true;
            var planEntities = GetNestingEntities(agiName);

            var entities = planEntities.ToEntityEnumerable();
            if (entities != null && entities.Count() > 0)
            {
                foreach (var ent in entities)
                {
                    if (barIdts.TryGetValue(ent.DefaultValue, out string barIdt))
                    {
                        ent.SetFieldValue(ConstStr.BarIdtFieldName911, barIdt.ToASCII(encoder));
                        ent.Save();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each entity under agiName, finds the stock plates whose lowest-index plate nesting
        /// carries the entity's nesting name, as current or initial name. It then writes the
        /// casting production text of the first such stock. Example: a stock with nesting A at
        /// index 0 and B at index 1 matches an entity with nesting A but not one with nesting B.
        /// </summary>
        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            bool result = true;
            var entities = FindEntities(ConstStr.EntityName35, agiName);
            if (entities != null && entities.Count() > 0)
            {
                foreach (var ent in entities)
                {
                    var nestName = ent.GetFieldValue(ConstStr.NestingFieldName901)?.ToString();
                    // Entities without a nesting name are skipped.
                    if (!string.IsNullOrEmpty(nestName))
                    {
                        // On an empty PlateNestings, Any returns false before Min is evaluated, so
                        // such stocks are skipped rather than throwing.
                        var nestStocks = stockPlates.Where(x => x.PlateNestings.Any(p => (p.Name == nestName || p.InitialNestName == nestName) && p.Index == x.PlateNestings.Min(pn => pn.Index))).ToList();
                        if (nestStocks.Any())
                        {
                            // When several stocks qualify, only the first in list order is used.
                            WriteTextField(ent, nestStocks.First().CastingProduction, encoder);
                            ent.Save();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects nestings of three entity types for agiName and picks the one whose default
        /// value equals plateNesting.Name. It then initialises the engine on that nesting and
        /// writes plate details onto the engine's list entry whose default value contains
        /// ConstStr.NestingList.
        /// </summary>
        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            var result = true;
            INestingEngine IEngine = null;
            // IEngine is passed by reference, so after the three calls it holds whatever engine
            // the calls leave in it.
            var ientity = CreateNestings(ref IEngine, ConstStr.NestingEntityName103, agiName, out _);
            ientity.AddRange(CreateNestings(ref IEngine, ConstStr.NestingListEntityName687, agiName, out _));
            ientity.AddRange(CreateNestings(ref IEngine, ConstStr.NestingDebiteuseEntityName781, agiName, out _));
            var iNesting = ientity?.FirstOrDefault(ent => ent.NestingEntity.DefaultValue == plateNesting.Name);
            if (iNesting != null)
            {
                IEngine.Init(solrozoCamContext.Context.ToContext(), iNesting.NestingEntity);
                var moveToRemainEntity = IEngine.NestingList.FirstOrDefault(ent => ent.NestingEntity.DefaultValue.Contains(ConstStr.NestingList));
                // The bundle count written is plateNesting.BundleId, or 0 when plateNesting is
                // null.
                var moveToRemainNbBundles = 0;
                if (plateNesting != null)
                {
                    moveToRemainNbBundles = plateNesting.BundleId;
                }
                // With stock plates, the stock is the first one holding a nesting with this
                // plate's name. Otherwise it is the stock plate of the material's plate nesting
                // with that name. Either path can pass null to FillPlateDetails when nothing
                // matches.
                if (materialData.StockPlates != null)
                {
                    var stock = materialData.StockPlates?.FirstOrDefault(st => plateNesting != null && st.PlateNestings != null && st.PlateNestings.Any(pn => pn.Name == plateNesting.Name));
                    FillPlateDetails(moveToRemainEntity.NestingEntity, stock, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, moveToRemainNbBundles, encoder);
                }
                else
                {
                    var plate = materialData.PlateNestings?.FirstOrDefault(pn => pn.Name == plateNesting.Name);
                    FillPlateDetails(moveToRemainEntity.NestingEntity, plate != null ? plate.StockPlate : null, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, moveToRemainNbBundles, encoder);
                }
                moveToRemainEntity.NestingEntity.Save();
            }
            return result;
        }

        /// <summary>
        /// Creates a nesting for plateNesting in list agiName. It returns false with no change when
        /// a nesting of that name already exists, or when the machine or material cannot be found.
        /// Otherwise the result is the outcome of IEngine.Save.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            bool result = true;
            var nestings = GetNestingEntities(agiName);
            var nestingEnt = nestings.ToEntityEnumerable()?.FirstOrDefault(ent => ent.DefaultValue == plateNesting.Name);
            if (nestingEnt != null)
            {
                return false;
            }

            var machineManager = Actcut.ResourceManager.MachineManager.Create();
            var machine = machineManager.GetCutMachine(solrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            var machineEnt = machine?.MachineEntity;

            var mgr = new SolrozoCamMaterialManager(solrozoCamContext);
            // The material is looked up by grade and thickness.
            var mat = mgr.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false);
            var materialEnt = mat.ToEntity();
            if (materialEnt == null || machine == null)
            {
                // no material (!? very strange)
                return false;
            }

            // The cutting condition is the machine's default for the material.
            var condition = machine.CutMachineInfo.GetDefaultCondition(materialEnt);

            var machineMcr = new SolrozoCamPartManager(solrozoCamContext, solrozoCamCuttingMachine);
            var partEntities = machineMcr.GetEntityListFromGuid(partToProduceRefList);
            // The engine must be initialised with material, machine entity and condition before
            // CreateNestingFromPlate fills it with the parts listed by partToProduceRefList.
            INestingEngine IEngine = Actcut.NestingManager.NestingEngine.Create();
            IEngine.Init(solrozoCamContext.Context.ToContext(), materialEnt, machineEnt, condition);
            var nestingList = CreateNestingFromPlate(IEngine, materialData, plateNesting, partEntities, color);
            if (nestingList != null)
            {
                var ctx = solrozoCamContext.Context.ToContext();
                // The transaction is committed even when IEngine.Save returns false. The &= keeps
                // that false in result, and the field writes below still run.
                var t = ctx.CreateTransaction();
                result &= IEngine.Save(t);
                t.Save();
                var ent = nestingList.NestingEntity;
                if (ent != null)
                {
                    // These fields go onto the nesting entity after the transaction is committed
                    // and are saved with their own Save call.
                    ent.SetFieldValue(ConstStr.NestingListFieldName902, agiName);

                    ent.SetFieldValue(ConstStr.NestingFieldName901, plateNesting.Name);

                    // The bundle count is always 0 for a newly added nesting.
                    FillPlateDetails(ent, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);

                    ent.Save();

                    // The image is named after the plate, e.g. plate P12 gives P12.met in the
                    // folder from GetMetResulPath.
                    var fileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".met");
                    ExportEntityImage(ent, fileName);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads each nesting found for nestingName into a PlateNesting. Without forceExplode, a
        /// plate is expanded only when its multiplicity is above 1 and at least one nest result is
        /// a part set. With forceExplode every plate is expanded, and at multiplicity 1 that only
        /// rebuilds its positions from a fresh copy.
        /// </summary>
        public List<PlateNesting> ReadNestingList(string nestingName, MaterialData materialData, bool forceExplode)
        {
            var plates = new List<PlateNesting>();
            var nestings = FindNestingList(nestingName);
            if (nestings != null && nestings.Count > 0)
            {
                var stockTypeCollection = SolrozoCamWrapperHelper.GetStockTypeCollection();
                foreach (var nest in nestings)
                {
                    var plate = ReadPlateNesting(nest, materialData, stockTypeCollection);
                    if (plate != null)
                    {
                        plates.Add(plate);
                        if (!forceExplode)
                        {
                            if (plate.Multiplicity <= 1)
                            {
                                continue;
                            }

                            if (plate.NestResults == null)
                            {
                                continue;
                            }

                            if (!plate.NestResults.Any(res => res.IsPartSet))
                            {
                                continue;
                            }
                        }

                        // Example: multiplicity 3 leaves the original at multiplicity 1, with
                        // stock TotalUsedQuantity 3 and UsedQuantity 1, then adds copies with
                        // Index 1 and 2.
                        var multiplicity = plate.Multiplicity;
                        List<PnNestResult> nestResults = null;
                        List<PnPosition> newPositions = null;
                        int index = 0;
                        plate.Multiplicity = 1;
                        // The results are captured before plate.NestResults is replaced, so the
                        // original and every copy are built from the same original results.
                        nestResults = plate.NestResults?.ToList() ?? new List<PnNestResult>();
                        plate.Positions = CopyPositions(plate.Positions, nestResults);
                        plate.NestResults = SolrozoHelper.PositionsToNestResults(plate.Positions);
                        plate.StockPlate.TotalUsedQuantity = multiplicity;
                        plate.StockPlate.UsedQuantity = 1;
                        for (index = 1; index < multiplicity; index++)
                        {
                            newPositions = CopyPositions(plate.Positions, nestResults);
                            // A copy is skipped when CopyPositions yields no positions, so fewer
                            // than multiplicity plates can be returned.
                            if (newPositions != null && newPositions.Count > 0)
                            {
                                var newPlate = new PlateNesting(plate);
                                newPlate.Positions = newPositions;
                                newPlate.NestResults = SolrozoHelper.PositionsToNestResults(newPositions);
                                newPlate.Index = index;
                                plates.Add(newPlate);
                            }
                        }
                    }
                }
            }
            // Nestings that ReadPlateNesting cannot read are left out, and the list is empty when
            // no nesting is found.
            return plates;
        }

        #endregion ISolrozoCamNestingManager
    }
}
