/*
 * Reads and updates nesting records in the cutting database, keyed by an AGI name or, in
 * GetNestingsVersion, a comma-separated list of them. Most methods fetch entities with
 * GetNestingEntities, wrap them with SolrozoCamHelper.ToEntityEnumerable, select them by default
 * value or a name field, write fields and save each matched entity on its own. Text written to
 * fields goes through the shared encoder. AddNesting builds a new plan in a fixed order: it checks
 * for an existing plan, resolves the material, machine and condition, lays out the plate,
 * initialises and saves the engine in a transaction, then fills the plan's own fields.
 */
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Maps each nesting's default value to its version field for one AGI name, or merges the
        /// maps for a comma-separated list.
        /// </summary>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            // A comma means several AGI names. Each part is resolved by a recursive call on that
            // single name.
            if (agiName.Contains(','))
            {
                foreach (var agiPartName in agiName.Split(',').ToList())
                {
                    foreach (var r in GetNestingsVersion(agiPartName))
                    {
                        // The first name that yields a key keeps it. For "A,B", if both return
                        // nesting "N1", the version from "A" is kept and the one from "B" is
                        // dropped.
                        if (!result.ContainsKey(r.Key))
                            result.Add(r.Key, r.Value);
                    }
                }
            }
            else
            {
                var resultEntityEnumerable = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
                if (resultEntityEnumerable != null && resultEntityEnumerable.Count() > 0)
                {
                    foreach (var entity in resultEntityEnumerable)
                    {
                        // The default value of the entity is the key, and its version field is
                        // read as an int.
                        result.Add(entity.DefaultValue, entity.GetFieldValueAsInt(SolrozoCamConstants.FIELD_VERSION));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Material entries that have no nestings in the nesting class, looked up by their file
        /// base name, are skipped and export nothing.
        /// </summary>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            foreach (var materialData in bradavanMaterialData)
            {
                var materialNestList = GetNestingEntities(SolrozoCamConstants.ECLASS_NESTING, materialData.GetFileBaseName());
                if (materialNestList != null && materialNestList.Count > 0)
                {
                    // All nestings of one material are exported in a single call, passed by their
                    // Id32 values.
                    ExportPreviewNestingList(materialNestList.Select(entity => entity.Id32));
                }
            }
        }

        /// <summary>
        /// Only nestings whose current name is a key in renamedNestings are touched. All other
        /// nestings of oldAgiName keep their name and AGI reference.
        /// </summary>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var resultEntityEnumerable = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(oldAgiName));
            if (resultEntityEnumerable != null && resultEntityEnumerable.Count() > 0)
            {
                foreach (var entity in resultEntityEnumerable)
                {
                    var oldName = entity.GetFieldValueAsString(SolrozoCamConstants.NESTING_NAME);

                    if (renamedNestings.TryGetValue(oldName, out string newName))
                    {
                        // The new name and the new AGI reference are both set before the single
                        // Save, so they are stored together.
                        entity.SetFieldValue(SolrozoCamConstants.NESTING_NAME, newName);
                        entity.SetFieldValue(SolrozoCamConstants.AGI_REF, newAgiName);

                        entity.Save();
                    }
                }
            }
        }

        public bool CheckCustomFields(bool fixError)
        {
            var resultContext = _solrozoCamContext.Context;

            // Checks, and when fixError is true creates, the plate custom fields on the
            // specification class. The bool comes from CreateCustomFields.
            return CreateCustomFields(resultContext, SolrozoCamConstants.ECLASS_SPECIFICATION, _GetCustomFieldForObjectPlate(), fixError);
        }

        /// <summary>
        /// result is never changed, so this returns true whether or not any nesting matched.
        /// </summary>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool result = true;

            var resultEntityEnumerable = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            if (resultEntityEnumerable != null && resultEntityEnumerable.Count() > 0)
            {
                foreach (var entity in resultEntityEnumerable)
                {
                    // The match is on the entity's default value, not on a name field. Every
                    // entity that matches is filled and saved.
                    if (entity.DefaultValue == plateNesting.Name)
                    {
                        _FillPlateInfos(entity, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);

                        entity.Save();
                    }
                }
            }

            return result;
        }

        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool result = true;

            var resultEntityEnumerable = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            if (resultEntityEnumerable != null && resultEntityEnumerable.Count() > 0)
            {
                foreach (var entity in resultEntityEnumerable)
                {
                    // Nestings with no entry in barIdts are left unchanged.
                    if (barIdts.TryGetValue(entity.DefaultValue, out string content))
                    {
                        // The bar identifier is converted with ToASCII using the shared encoder
                        // before it is stored.
                        entity.SetFieldValue(SolrozoCamConstants.BAR_IDT, content.ToASCII(encoder));

                        entity.Save();
                    }
                }
            }

            return result;
        }

        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            bool result = true;

            // Reads casting production records instead of nestings. Each record points to its
            // nesting through NESTING_REF_NAME.
            var distinctResult = GetNestingEntities("ActcTube.Casting_Production", agiName);

            if (distinctResult != null && distinctResult.Count() > 0)
            {
                foreach (var entity in distinctResult)
                {
                    var nestingName = entity.GetFieldValue(SolrozoCamConstants.NESTING_REF_NAME)?.ToString();
                    if (!string.IsNullOrEmpty(nestingName))
                    {
                        // Finds the stock plates that carry a plate nesting with this name. Only
                        // the first one supplies the casting data.
                        var stockPlate = stockPlates.Where(sp => sp.PlateNestings.Any(p => p.Name == nestingName)).ToList();
                        if (stockPlate.Any())
                        {
                            FillGeneralField(entity, stockPlate.First().CastingProduction, encoder);

                            entity.Save();
                        }
                    }
                }
            }
            return result;
        }

        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            bool result = true;
            // Starts as null and is filled through the ref calls, so Init below works on whichever
            // engine those calls leave.
            INestingEngine nestingEngine = null;
            // nestingEngine is passed by reference, so after these calls it holds the engine left
            // by the last GetNestingListFromEntity call, and that engine is the one initialised below.
            var nestings = GetNestingListFromEntity(ref nestingEngine, SolrozoCamConstants.ACTCUT_MACHINE_ROSA, agiName, out bool _);
            nestings.AddRange(GetNestingListFromEntity(ref nestingEngine, SolrozoCamConstants.WORLDSUR_ROSA_R600E, agiName, out var _));
            nestings.AddRange(GetNestingListFromEntity(ref nestingEngine, SolrozoCamConstants.AUTOCUT_ROSA, agiName, out var _));
            // The nestings of the three machines are searched together, and the first one whose
            // stamp nesting reference equals the plate name is taken.
            var nesting = nestings?.FirstOrDefault(n => n.NestingEntity.GetFieldValueAsString("iStampNestingRef") == plateNesting.Name);
            if (nesting != null)
            {
                nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nesting.NestingEntity);

                // After Init, the plan to update is chosen by the reference GUID of the main
                // nesting (the one found above, as 4.1.1 takes the main nesting first), not by name;
                // nestingFinal is used without a null check.
                var nestingFinal = nestingEngine.NestingList.FirstOrDefault(n => n.NestingEntity.GetFieldValueAsString("iStampGuidRef") == nesting.NestingEntity.GetFieldValueAsString(SchemaConstant.FieldGUID));
                // The bundle id is 0 unless a plate nesting is given, in which case its BundleId
                // is used.
                var bundleId = 0;
                if (plateNesting != null)
                {
                    bundleId = plateNesting.BundleId;
                }
                // When the material has stock plates, the plate is looked up there by name, and a
                // missing match passes null. Otherwise the plate nesting is looked up by name and
                // its StockPlate is used.
                if (materialData.StockPlates != null)
                {
                    var stockPlate = materialData.StockPlates?.FirstOrDefault(sp => sp.Name == plateNesting.Name);

                    FillPlateFieldsFromPlate(nestingFinal.NestingEntity, stockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                else
                {
                    var platenesting = materialData.PlateNestings?.FirstOrDefault(sp => sp.Name == plateNesting.Name);

                    FillPlateFieldsFromPlate(nestingFinal.NestingEntity, platenesting?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);

                }
                // Only the chosen final plan is saved. The entity found by name is not saved here.
                nestingFinal.NestingEntity.Save();
            }
            return result;
        }

        /// <summary>
        /// Returns false when a plan for this plate already exists, when no material matches grade
        /// and thickness, when the cutting machine cannot be resolved, or when no layer can be
        /// built; otherwise returns the engine save status.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting,
            SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            var context = _solrozoCamContext;

            // On verifie si on a pas deja le calepin
            var result = GetNestingEntities(agiName);
            // A plan already exists when any nesting of this AGI name has a reference name equal
            // to the plate name.
            var nesting = SolrozoCamHelper.ToEntityEnumerable(result)
                .FirstOrDefault(n => n.GetFieldValueAsString(SolrozoCamConstants.NESTING_REF_NAME) == plateNesting.Name);

            if (nesting != null)
            {
                return false;
            }

            // Matière
            var resultMaterial = new SolrozoCamMaterialManager(context)
                .FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness);
            var material = SolrozoCamHelper.ToEntity(resultMaterial);

            if (material == null) return false;

            // Machine
            var cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(context.Context), solrozoCamCuttingMachine.Id);
            var machine = cutMachine?.MachineEntity;
            // An unresolved cutting machine ends the call like a missing material does.
            if (cutMachine == null) return false;
            // The cut condition is the machine's default for the resolved material, so the
            // material and the machine must both be known first.
            var condition = cutMachine.CutMachineInfo.GetDefaultCondition(material);
            // Starts true and is ANDed with the engine's save result, so it becomes false only if
            // that save fails.
            bool saveStatus = true;


            INestingEngine nestingEngine = NestingEngine.Create();

            // The layer is built on the fresh engine before Init. Passing null for the fourth
            // argument creates nothing beyond what AddNests builds from the plate.
            var nestingLayer = AddNests(nestingEngine, materialData, plateNesting, null, color);

            if (nestingLayer == null) return false;

            // Init receives the material, machine and condition resolved above.
            nestingEngine.Init(SolrozoCamHelper.ToContext(context.Context), material, machine, condition);
            SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(context, solrozoCamCuttingMachine);
            var partList = solrozoCamPartManager.GetEntityListFromGuid(partToProduceRefList);

            if (nestingLayer != null)
            {
                // The engine writes into this transaction, and transaction.Save commits it. Only
                // after that are the plan fields set, on the layer's own entity.
                var transaction = SolrozoCamHelper.ToContext(context.Context).CreateTransaction();

                saveStatus &= nestingEngine.Save(transaction);

                transaction.Save();

                // Ajout des informations
                IEntity nestingEntity = nestingLayer.NestingEntity;

                nestingEntity.SetFieldValue(SolrozoCamConstants.NESTING_AGI_NAME, agiName);

                // Plate fields are filled from the stock plate with bundle id 0.
                // SetNestingCustomInfosValues later writes them again with the real bundle id.
                FillPlateFieldsFromPlate(nestingEntity, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);

                // The file path is the met result folder plus the plate name and the NC extension.
                // For a plate "P01" this gives "P01" followed by that extension inside that
                // folder.
                string materialFactors = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + SolrozoCamConstants.NC_EXTENSION);
                // The path is passed by ref, so the call can read the file into the material
                // factors field or change the path.
                nestingEntity.GetFieldValueInFile(SolrozoCamConstants.MATERIALFACTORS, ref materialFactors);

                nestingEntity.SetFieldValue(SolrozoCamConstants.NESTING_NAME, plateNesting.Name);

                // This second save stores the fields set after the transaction, separately from
                // the engine save. Its outcome does not affect saveStatus.
                nestingEntity.Save();
            }

            return saveStatus;
        }
    }
}
