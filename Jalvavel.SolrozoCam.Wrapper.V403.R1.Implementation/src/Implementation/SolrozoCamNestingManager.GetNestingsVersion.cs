/*
 * Reads and updates the CAM nesting records tied to a named material (agiName), matching them to
 * plate nestings by name and saving each changed entity on its own. Most methods fetch entities
 * with GetNestingEntities, filter them on DefaultValue or on the nesting name field, set fields,
 * then call Save on each entity. AddNesting instead builds a new nesting with a nesting engine set
 * up from the material, the machine and its default condition. It saves the engine in a
 * transaction, then tags the new entity with the material and plate name and hands a .tif path to
 * its picture field. The shared encoder is passed to the field setters and to the ASCII
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Actcut.ResourceManager;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static ValvoNia.Base.Parameters;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Extensions;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INesting = Actcut.NestingManager.INesting;
using ICutMachine = Actcut.ResourceManager.ICutMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Maps each nesting's DefaultValue to its version field. A comma-separated name is split
        /// and each part is handled by a recursive call; when a key repeats across parts, the first
        /// one is kept. For example, with "A,B" where both contain N1, N1 keeps A's version. The
        /// single-name branch uses Dictionary.Add, so two nestings with the same DefaultValue under
        /// one material raise an ArgumentException.
        /// </summary>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            if (agiName.Contains(','))
            {
                foreach(var iAgiName in agiName.Split(',').ToList())
                {
                    foreach (var kpv in GetNestingsVersion(iAgiName))
                    {
                        if (!result.ContainsKey(kpv.Key))
                        {
                            result.Add(kpv.Key, kpv.Value);
                        }
                    }
                }
            }
            else
            {
                // Count() walks the sequence once before the loop walks it again; an empty or null
                // result leaves the dictionary empty.
                var nestings = GetNestingEntities(agiName).ToEntityEnumerable();
                if (nestings != null && nestings.Count() > 0)
                {
                    foreach (var nesting in nestings)
                    {
                        result.Add(nesting.DefaultValue, nesting.GetFieldValueAsInt(CAMFieldsConstants.NestingV2VersionField));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each material, nestings are looked up by the material id field equal to the
        /// material's file base name, and their ids are sent to the preview export. Materials with
        /// no nesting are skipped.
        /// </summary>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            foreach (MaterialData materialData in bradavanMaterialData)
            {
                IEntityList nestingsEntityList = this.GetNestingEntities(CAMFieldsConstants.MaterialIdField, materialData.GetFileBaseName());
                if (nestingsEntityList != null && nestingsEntityList.Count > 0)
                {
                    this.ExportPreviewNestingList(nestingsEntityList.Select(entity => entity.Id32));
                }
            }
        }

        /// <summary>
        /// Only nestings whose current name field is a key of renamedNestings change. Each of them
        /// gets the mapped name and is moved to newAgiName through the material field, then saved.
        /// Other nestings of oldAgiName are left untouched.
        /// </summary>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var nestings = GetNestingEntities(oldAgiName).ToEntityEnumerable();
            if (nestings != null && nestings.Count() > 0)
            {
                foreach (var nesting in nestings)
                {
                    string oldName = nesting.GetFieldValueAsString(CAMFieldsConstants.NestingNameField);
                    if (renamedNestings.TryGetValue(oldName, out string newName))
                    {
                        nesting.SetFieldValue(CAMFieldsConstants.NestingNameField, newName);
                        nesting.SetFieldValue(CAMFieldsConstants.NestingV2MaterialField, newAgiName);
                        nesting.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the nesting definition name, the nesting custom field list and fixError to
        /// CreateCustomFields, and returns its result.
        /// </summary>
        public bool CheckCustomFields(bool fixError)
        {
            var context = this.SolrozoCamContext.Context;
            return this.CreateCustomFields(context, CAMFieldsDefintionsConstants.NestingDefinitionName, this.GetNestingCustomFieldList(), fixError);
        }

        /// <summary>
        /// Returns true whether or not any nesting matched.
        /// </summary>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool result = true;
            var nestings = GetNestingEntities(agiName).ToEntityEnumerable();
            if (nestings != null && nestings.Count() > 0)
            {
                foreach(var nesting in nestings)
                {
                    // Every nesting whose DefaultValue equals the plate nesting name is updated
                    // and saved, not only the first one.
                    if (nesting.DefaultValue == plateNesting.Name)
                    {
                        SetNesting(nesting, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                        nesting.Save();
                    }
                }
            }
            return result;
        }

        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool result = true;

            var nestings = GetNestingEntities(agiName).ToEntityEnumerable();
            if (nestings != null && nestings.Count() > 0)
            {
                foreach (var nesting in nestings)
                {
                    // Keys of barIdts are nesting DefaultValues; the value is converted to ASCII
                    // with the encoder before it is stored.
                    if (barIdts.TryGetValue(nesting.DefaultValue, out string barIdt))
                    {
                        nesting.SetFieldValue(CAMFieldsConstants.NestingBarIdField, barIdt.ToASCII(encoder));
                        nesting.Save();
                    }
                }
            }
            return result;
        }

        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            bool result = true;
            // Unlike the other methods, this one looks nestings up through the material field and
            // matches them on the name field, not on DefaultValue.
            IEnumerable<IEntity> nestingEntityList = GetNestingEntities(CAMFieldsConstants.NestingV2MaterialField, agiName);
            if (nestingEntityList != null && nestingEntityList.Count() > 0)
            {
                foreach (var nestingEntity in nestingEntityList)
                {

                    string nestingEntityName = nestingEntity.GetFieldValue(CAMFieldsConstants.NestingNameField)?.ToString();
                    // Nestings with an empty or missing name field are skipped.
                    if (!string.IsNullOrEmpty(nestingEntityName))
                    {
                        var stocksPlatesCurrent = stockPlates.Where(pl => pl.Name.Equals(nestingEntityName)).ToList();
                        if (stocksPlatesCurrent.Any())
                        {
                            // When several stock plates share the name, the first one supplies the
                            // casting production written as the partition index.
                            SetPartitionIndex(nestingEntity, stocksPlatesCurrent.First().CastingProduction, encoder);
                            nestingEntity.Save();
                        }
                    }
                }
            }
            return result;
        }

        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            bool result = true;
            INestingEngine nestingEngine = null;
            // One engine reference is shared through ref across three lookups: by name field, by
            // V2 material field and by the other material field. The first nesting found whose
            // name matches the plate is the one used.
            List<INesting> nesting = this.GetNestings(ref nestingEngine, CAMFieldsConstants.NestingNameField, agiName, out _);
            nesting.AddRange(this.GetNestings(ref nestingEngine, CAMFieldsConstants.NestingV2MaterialField, agiName, out _));
            nesting.AddRange(this.GetNestings(ref nestingEngine, CAMFieldsConstants.NestingApacsMaterialField, agiName, out _));
            INesting nestingData = nesting?.FirstOrDefault(item => item.Name == plateNesting.Name);
            if (nestingData != null)
            {
                // The engine is set up again on the chosen entity, and the nesting is taken back
                // from the engine's own list by name, so the fields are written on the engine's
                // instance.
                nestingEngine.Init(this.SolrozoCamContext.Context.ToContext(), nestingData.NestingEntity);
                INesting wpm77Nesting = nestingEngine.NestingList.FirstOrDefault(item => item.Name == plateNesting.Name);
                int bundleId = 0;
                // The bundle id stays 0 when no plate nesting is given.
                if (plateNesting != null)
                {
                    bundleId = plateNesting.BundleId;
                }
                // When materialData has stock plates, the plate is matched by id. Otherwise it is
                // taken from the plate nesting with the same name as the engine's nesting.
                if (materialData.StockPlates != null)
                {
                    var stockPlate = materialData.StockPlates?.FirstOrDefault(pl => pl.Id == plateNesting.StockPlate?.Id);
                    SetPartitionFields(wpm77Nesting.NestingEntity, stockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                else
                {
                    var stockPlate = materialData.PlateNestings?.FirstOrDefault(pl => pl.Name == wpm77Nesting.Name)?.StockPlate;
                    SetPartitionFields(wpm77Nesting.NestingEntity, stockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                wpm77Nesting.NestingEntity.Save();
            }
            return result;
        }

        /// <summary>
        /// Returns false without creating anything in these cases: a nesting with the plate name
        /// already exists under agiName, the machine id gives no machine, or no material matches
        /// the grade and thickness. Otherwise it returns the engine's save result.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, System.Drawing.Color color)
        {
            bool result = true;
            var nestingEntityList = GetNestingEntities(agiName).ToEntityEnumerable();
            if (nestingEntityList != null && nestingEntityList.FirstOrDefault(nest => nest.DefaultValue.Equals(plateNesting.Name)) != null)
            {
                return false;
            }

            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(this.SolrozoCamContext.Context.ToContext(), solrozoCamCuttingMachine.Id);
            IEntity machineEntity = (cutMachine != null) ? cutMachine.MachineEntity : null;

            var solrozoMaterialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            IEntity materialEntity = solrozoMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false).ToEntity();
            if (materialEntity == null || cutMachine == null)
            {
                return false;
            }

            // The machine's default condition for this material is the third input of the engine
            // set-up below.
            IEntity machineCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);

            INestingEngine nestingEngine = null;
            INesting nesting = null;
            List<IEntity> partEntityList = null;

            var solrozoPartManager = new SolrozoCamPartManager(this.SolrozoCamContext, solrozoCamCuttingMachine);
            // The part ids are turned into part entities for the machine, and these are placed on
            // the new nesting.
            partEntityList = solrozoPartManager.GetEntityListFromGuid(partToProduceRefList);

            nestingEngine = NestingEngine.Create();
            nestingEngine.Init(this.SolrozoCamContext.Context.ToContext(), materialEntity, machineEntity, machineCondition);
            nesting = this.AddNestingToFormat(nestingEngine, materialData, plateNesting, partEntityList, color);

            // A null nesting from AddNestingToFormat skips saving and still returns true.
            if (nesting != null)
            {
                // The engine is saved inside a transaction first. Material, name and partition
                // fields are set afterwards and stored with a separate entity Save.
                var transaction = this.SolrozoCamContext.Context.ToContext().CreateTransaction();
                result &= nestingEngine.Save(transaction);
                transaction.Save();
                IEntity nestingEntity = nesting.NestingEntity;
                if (nestingEntity != null)
                {
                    nestingEntity.SetFieldValue(CAMFieldsConstants.NestingV2MaterialField, agiName);
                    nestingEntity.SetFieldValue(CAMFieldsConstants.NestingNameField, plateNesting.Name);
                    // A new nesting always gets bundle id 0, unlike SetNestingCustomInfosValues,
                    // which uses the plate nesting's bundle id.
                    SetPartitionFields(nestingEntity, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);
                    nestingEntity.Save();
                    // The picture path is the result folder plus the plate nesting name and
                    // ".tif", passed by ref together with the picture field.
                    string picturePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".tif");
                    nestingEntity.GetFieldValueInFile(CAMFieldsConstants.NestingPictureField, ref picturePath);
                }
            }
            return result;
        }
    }
}
