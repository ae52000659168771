/*
 * Reads, updates and creates nesting records in the CAM workshop, keyed by an AGI name and by
 * nesting names. The update methods look up entities with GetNestingEntities or
 * findNestingWorkshop, keep those whose name matches the caller's data, set field values (text
 * goes through the shared encoder) and save each matching entity on its own. AddNesting resolves a
 * cutting machine, a material, a default cut condition and the parts to produce. It then
 * initializes a nesting engine, saves it in a transaction, writes the AGI name and offcut fields,
 * and exports a bitmap preview.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    using Actcut.NestingManager;
    using Actcut.ResourceManager;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
    using ValvoNia.Base.Extensions;
    using Wpm.Implement.Manager;

    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Generate the preview image for each nesting of the given material data
        /// </summary>
        /// <param name="bradavanMaterialData"></param>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            // Each material is looked up by its file base name among PlateNesting records, and
            // only a non-empty result is exported, passing the Id32 of every entity found.
            foreach (var materialData in bradavanMaterialData)
            {
                var result = findNestingWorkshop(nameof(PlateNesting), materialData.GetFileBaseName());
                if (result != null && result.Count > 0)
                    ExportPreviewNestingList(result.Select(entity => entity.Id32));
            }
        }

        /// <summary>
        /// Update plate name of every plates in Plate Nesting and Plate AGI file.
        /// </summary>
        /// <param name="renamedNestings">[Dictionary Key - Plate Name / OldValue of the plate, Value - NewValue of the plate]</param>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            // Only entities under the old AGI name whose Name is a key of renamedNestings are
            // changed and saved; for example with {"P1":"P1A"}, the entity named P1 gets Name P1A
            // and the new AGI name, while an entity named P2 is neither changed nor saved.
            var result = GetNestingEntities(oldAgiName).ToEntityEnumerable();
            if (result != null && result.Count() > 0)
            {
                foreach (var item in result)
                {
                    var plateNestingName = item.GetFieldValueAsString(nameof(PlateNesting.Name));
                    if (renamedNestings.TryGetValue(plateNestingName, out var nestingNewName))
                    {
                        //Regular fields
                        item.SetFieldValue(nameof(PlateNesting.Name), nestingNewName);

                        // The new AGI name is written only on renamed entities, so unrenamed
                        // nestings keep the old AGI name.
                        item.SetFieldValue(SolrozoCamHelper.FIELD_AGI_NAME, newAgiName);
                        item.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to CreateCustomFields for the PlateNesting entity type with the list from
        /// GetCustomFields; fixError is passed through unchanged.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = solrozoCamContext.Context;
            return CreateCustomFields(context, nameof(PlateNesting), GetCustomFields(), fixError);
        }

        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            var result = true;
            var entities = GetNestingEntities(agiName).ToEntityEnumerable();
            if (entities != null && entities.Count() > 0)
            {
                foreach (var entity in entities)
                {
                    // The entity's DefaultValue is compared with the nesting name, and each match
                    // gets the bundle fields and its own save; Commande is read through
                    // null-conditionals, so a missing stock plate passes null.
                    if (entity.DefaultValue == plateNesting.Name)
                    {
                        SetBundle(entity, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                        entity.Save();
                    }
                }
            }

            return result;
        }

        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            var result = true;
            var entities = GetNestingEntities(agiName).ToEntityEnumerable();
            if (entities != null && entities.Count() > 0)
            {
                foreach (var entity in entities)
                {
                    // barIdts is keyed by the entity's DefaultValue, and the value is converted to
                    // ASCII with the encoder before it is stored; entities with no key are left
                    // untouched.
                    if (barIdts.TryGetValue(entity.DefaultValue, out var barIdt))
                    {
                        entity.SetFieldValue(nameof(PlateNesting.BarIdt), barIdt.ToASCII(encoder));
                        entity.Save();
                    }
                }
            }

            return result;
        }

        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            var result = true;
            // Entities are found here by the PlateParameters type rather than through
            // GetNestingEntities, and their Plate field holds the nesting name that is matched
            // against StockPlate.FinalName.
            IEnumerable<IEntity> entities = findNestingWorkshop(nameof(PlateParameters), agiName);
            if (entities != null && entities.Count() > 0)
            {
                foreach (var entity in entities)
                {
                    var nestingName = entity.GetFieldValue(nameof(PlateParameters.Plate))?.ToString();
                    if (!string.IsNullOrEmpty(nestingName))
                    {
                        // When several stock plates share a FinalName, only the first one's
                        // CastingProduction is applied, and entities with an empty Plate field are
                        // skipped.
                        var matchedStockPlates = stockPlates.Where(sp => sp.FinalName == nestingName).ToList();
                        if (matchedStockPlates.Any())
                        {
                            SetColorPixel(entity, matchedStockPlates.First().CastingProduction, encoder);
                            entity.Save();
                        }
                    }
                }
            }

            return result;
        }

        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            var result = true;

            INestingEngine engine = null;
            INesting nesting;
            // The engine is passed by ref through the plate, tube and section lookups, and their
            // results are joined in that order, so the first loaded nesting found wins.
            var nestings = FindNesting(ref engine, nameof(PlateParameters), agiName, out _);
            nestings.AddRange(FindNesting(ref engine, nameof(TubeParameters), agiName, out _));
            nestings.AddRange(FindNesting(ref engine, nameof(SectionParameters), agiName, out _));
            nesting = nestings?.FirstOrDefault(n => n.IsNestingLoaded);
            if (nesting != null)
            {
                // The engine is re-initialized with the chosen nesting's entity, and the entity to
                // update is the first loaded entry of its NestingList.
                engine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nesting.NestingEntity);
                var entity = engine.NestingList.FirstOrDefault(e => e.IsNestingLoaded);
                // The bundle id stays 0 when no plateNesting is given.
                var plateNestingBarIdt = 0;
                if (plateNesting != null)
                    plateNestingBarIdt = plateNesting.BundleId;

                // The stock plate comes from materialData.StockPlates when that list exists,
                // matched by Name; otherwise it comes from the StockPlate of the PlateNesting with
                // the same name. Either lookup yields null when no name matches.
                if(materialData.StockPlates != null)
                    SetPlateOffcut(entity.NestingEntity, materialData.StockPlates.FirstOrDefault(m => m.Name == plateNesting?.Name), dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, plateNestingBarIdt, encoder);
                else
                    SetPlateOffcut(entity.NestingEntity, materialData.PlateNestings?.FirstOrDefault(m => m.Name == plateNesting?.Name)?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, plateNestingBarIdt, encoder);

                entity.NestingEntity.Save();
            }

            return result;
        }

        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            var result = true;
            var nestingEntities = GetNestingEntities(agiName).ToEntityEnumerable();
            // A nesting whose name already exists under this AGI name is not created again, and
            // the method returns false.
            var existingNestingEntity = nestingEntities?.FirstOrDefault(n => n.DefaultValue == plateNesting.Name);
            if (existingNestingEntity != null)
                return false;

            var cuttingMachineManager = MachineManager.Create();
            var cuttingMachine = cuttingMachineManager.GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            var cuttingMachineEntity = cuttingMachine?.MachineEntity;

            var materialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            var material = materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness).ToEntity();
            // The method also returns false when no material matches the grade and thickness or no
            // machine matches the id; both are checked only after the machine has been looked up.
            if (material == null || cuttingMachine == null)
                return false;

            // The default cut condition is taken from the machine's settings for this material and
            // is used to initialize the engine.
            var defaultCondition = cuttingMachine.CutMachineInfo.GetDefaultCondition(material);

            var partManager = new SolrozoCamPartManager(solrozoCamContext, solrozoCamCuttingMachine);
            var partEntities = partManager.GetEntityListFromGuid(partToProduceRefList);

            var nestingEngine = NestingEngine.Create();
            nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), material, cuttingMachineEntity, defaultCondition);
            // When CreateLoadNesting returns null, nothing is saved and the method still returns
            // true.
            INesting nestingOperation = CreateLoadNesting(nestingEngine, materialData, plateNesting, partEntities, color);

            if (nestingOperation != null)
            {
                var transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
                {
                    // Because of &=, a failed engine save makes the result false, but the
                    // transaction save and the field updates below still run.
                    result &= nestingEngine.Save(transaction);
                    // The transaction is saved before the fields are set, so the fields are
                    // written to the nesting entity the engine has just saved.
                    transaction.Save();
                    if (nestingOperation.NestingEntity is Wpm.Implement.Manager.IEntity nestingEntity)
                    {
                        nestingEntity.SetFieldValue(SolrozoCamHelper.FIELD_AGI_NAME, agiName);

                        nestingEntity.SetFieldValue(nameof(PlateNesting.SuperviseName), plateNesting.Name);

                        // A new nesting passes 0 as the bundle id, unlike
                        // SetNestingCustomInfosValues, which passes the nesting's BundleId.
                        SetPlateOffcut(nestingEntity, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);

                        nestingEntity.Save();

                        // The preview file is named after the plate nesting with a .bmp extension
                        // inside the path given by GetMetResulPath; for example, nesting N12 gives
                        // N12.bmp there.
                        string agiPreviewPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".bmp");

                        ExportMetResult(nestingEntity, agiPreviewPath);
                    }
                }
            }

            return result;
        }

    }
}
