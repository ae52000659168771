/*
 * Reads and updates the nesting entities that belong to one geometry file name (agiName), looking
 * them up through GetNestingEntities or GetEntityList and matching each one by its DefaultValue or
 * Name field against names the caller supplies. Matched entities get custom fields set and are
 * saved one at a time. AddNesting builds a new nesting with a NestingEngine set up with the
 * material, machine and default cutting condition, commits it in a transaction, then writes the
 * agi name, plate name and custom info onto the resulting entity. The methods share
 * solrozoCamContext for database access and encoder for converting text fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using Actcut.NestingManager;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Actcut.ResourceManager;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using System;
using ValvoNia.Base.Extensions;
using Jalvavel.Solrozo.Base.Model;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using INesting = Actcut.NestingManager.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Maps each nesting's DefaultValue to its Version field. A comma-separated agiName is
        /// split and each piece is handled by a recursive call, and the first value seen for a key
        /// wins. For example, "A,B" where A gives {N1:2} and B gives {N1:3, N2:1} returns {N1:2,
        /// N2:1}.
        /// </summary>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            Dictionary<string, int> dicNestingVersion = new Dictionary<string, int>();

            // Each piece from Split contains no comma, so the recursive call always takes the
            // single-name branch. Pieces are not trimmed, so "A, B" asks for " B" with its leading
            // space.
            if (agiName.Contains(','))
            {
                foreach(var splitPlateName in agiName.Split(',').ToList())
                {
                    foreach(var nestingVersion in GetNestingsVersion(splitPlateName))
                    {
                        if(!dicNestingVersion.ContainsKey(nestingVersion.Key))
                        {
                            dicNestingVersion.Add(nestingVersion.Key, nestingVersion.Value);
                        }
                    }
                }
            }
            else
            {
                // For a single name, Dictionary.Add throws if two entities share the same
                // DefaultValue. A null or empty result leaves the dictionary empty.
                var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

                if (nestingEntities != null && nestingEntities.Count() > 0)
                    foreach (var nesst in nestingEntities)
                        dicNestingVersion.Add(nesst.DefaultValue, nesst.GetFieldValueAsInt(DefaultCustomFields.Version));
            }

            return dicNestingVersion;
        }

        /// <summary>
        /// For each material, finds the AGI custom-field entities keyed by the material's file base
        /// name and exports previews for their Id32 ids. Materials with no entities are skipped.
        /// </summary>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            foreach (var materialData in bradavanMaterialData)
            {
                IEntityList nestings = GetEntityList(DefaultCustomFields.AgiCustomFieldsEntity, materialData.GetFileBaseName());
                if (nestings != null && nestings.Count > 0)
                {
                    ExportPreviewNestingList(nestings.Select(entity => entity.Id32));
                }
            }
        }

        /// <summary>
        /// renamedNestings maps an old plate Name to a new one. Only entities whose Name is a key
        /// in it are renamed and moved under newAgiName. All other entities stay under oldAgiName
        /// unchanged.
        /// </summary>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(oldAgiName));

            if (nestingEntities != null && nestingEntities.Count() > 0)
                foreach (var nestingEntity in nestingEntities)
                {
                    string oldPlateName = nestingEntity.GetFieldValueAsString(DefaultCustomFields.Name);
                    if (renamedNestings.TryGetValue(oldPlateName, out string newPlateName))
                    {
                        nestingEntity.SetFieldValue(DefaultCustomFields.Name, newPlateName);
                        // Name and AgiName are set together before the single Save, so the entity
                        // is stored under the new file name with its new plate name at once.
                        nestingEntity.SetFieldValue(DefaultCustomFields.AgiName, newAgiName);
                        nestingEntity.Save();
                    }
                }
        }

        /// <summary>
        /// Check si toutes les informations custom nécéssaires sont présentes dans Almacam, si elles n'existent pas elles sont recrées
        /// </summary>
        /// <param name="fixError">ON SOUHAITE FIXER SI POSSIBLE</param>
        public bool CheckCustomFields(bool fixError)
        {
            var context = solrozoCamContext.Context;
            // Returns the result of CreateCustomFields for the AGI custom-field entity. fixError
            // is passed on to decide whether missing fields are recreated.
            return CreateCustomFields(context, DefaultCustomFields.AgiCustomFieldsEntity, CreateListCustomMetField(), fixError);
        }
        
        /// <summary>
        /// Every entity under agiName whose DefaultValue equals plateNesting.Name gets the supplied
        /// fields, including the stock plate's Commande, which is null when there is no stock
        /// plate, and is saved. The method always returns true.
        /// </summary>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool bResult = true;
            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

            if (nestingEntities != null && nestingEntities.Count() > 0)
                foreach (var nestingEntity in nestingEntities)
                {
                    if (nestingEntity.DefaultValue == plateNesting.Name)
                    {
                        SetFields(nestingEntity, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                        nestingEntity.Save();
                    }
                }

            return bResult;
        }

        /// <summary>
        /// barIdts is keyed by entity DefaultValue. A matching value is converted with
        /// ToASCII(encoder) before it is stored in BarIDT. Entities with no key are left alone, and
        /// the method always returns true.
        /// </summary>
        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool bResult = true;
            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

            if (nestingEntities != null && nestingEntities.Count() > 0)
                foreach (var nestingEntity in nestingEntities)
                {
                    if (barIdts.TryGetValue(nestingEntity.DefaultValue, out string barIdt))
                    {
                        nestingEntity.SetFieldValue(DefaultCustomFields.BarIDT, barIdt.ToASCII(encoder));
                        nestingEntity.Save();
                    }
                }

            return bResult;
        }

        // Permet de mettre les champs du casting production sur les plaques de toutes les nestings du ficher Géo
        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            // Looks up entities of the nesting entity type by agiName through GetEntityList,
            // unlike the other methods, which use GetNestingEntities. The method always returns
            // true.
            bool bResult = true;
            
            //On récupère la liste des nestings avec le nom du fichier Geo
            var nestingEntities = GetEntityList(DefaultCustomFields.NestingEntity, agiName);

            if (nestingEntities != null && nestingEntities.Count() > 0)
                foreach (var nestingEntity in nestingEntities)
                {
                    //On test avec le nom de la nesting est bien renseignée
                    string nestingName = $"{nestingEntity.GetFieldValue(DefaultCustomFields.Name)}";
                    // The interpolated string turns a null Name into "", so entities without a
                    // name are skipped.
                    if (!string.IsNullOrEmpty(nestingName))
                    {
                        //On récupère la liste de tous les stockplates ayant le même nom que la nesting en cours
                        List<StockPlate> bradavanStockPlate = stockPlates.Where(x => x.Nesting == nestingName).ToList();
                        // When several stock plates share the nesting name, only the first one's
                        // CastingProduction is applied.
                        if (bradavanStockPlate.Any())
                        {
                            //C'est censé n'avoir qu'une valeur
                            SetCastingProductionFields(nestingEntity, bradavanStockPlate.First().CastingProduction, encoder);
                            nestingEntity.Save();
                        }
                    }
                }


            return bResult;
        }
        
        /// <summary>
        /// Collects nestings from the three sorter machine outputs, passing one engine by ref to
        /// each call. Each call overwrites found, so found ends up holding only the last call's
        /// value. The first nesting named plateNesting.Name is chosen, and the method always
        /// returns true.
        /// </summary>
        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            INestingEngine nestingEngine = null;
            bool bResult = true;
            List<INesting> nestings = GetNestingList(ref nestingEngine, SorterMachineNames.SourisInitiale_Out, agiName, out bool found);
            nestings.AddRange(GetNestingList(ref nestingEngine, SorterMachineNames.SourisInBis_Out, agiName, out found));
            nestings.AddRange(GetNestingList(ref nestingEngine, SorterMachineNames.SourisOut, agiName, out found));

            var nesting = nestings?.FirstOrDefault(n => n.Name == plateNesting.Name);

            if (nesting != null)
            {
                // The engine is initialised with the chosen nesting's entity. The fields are then
                // written and saved on the entity taken from the engine's NestingList, not on the
                // one from the earlier search.
                nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), nesting.NestingEntity);
                // Pour test j'ajoute la nesting que je recherche 
                var nestingToTest = nestingEngine.NestingList.FirstOrDefault(n => n.Name == plateNesting.Name);

                // bundleId stays 0 when plateNesting is null.
                int bundleId = 0;
                if (plateNesting != null)
                    bundleId = plateNesting.BundleId;

                // When the material has a StockPlates list, the stock plate is matched by its
                // Nesting name. Otherwise it comes from the matching PlateNesting's StockPlate.
                // Either way it may end up null.
                if (materialData.StockPlates != null)
                {
                    var stockPlate = materialData.StockPlates?.FirstOrDefault(sp => sp.Nesting == plateNesting.Name);
                    SetCustomInfoFields(nestingToTest.NestingEntity, stockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                else
                {
                    var plateNst = materialData.PlateNestings?.FirstOrDefault(pn => pn.Name == plateNesting.Name);
                    SetCustomInfoFields(nestingToTest.NestingEntity, plateNst?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }

                nestingToTest.NestingEntity.Save();
            }
            return bResult;
        }

        /// <summary>
        /// Returns false without creating anything when a nesting with the same plate name already
        /// exists under agiName, or when the material or machine cannot be found. Returns true
        /// without saving when CreateNesting gives null. Otherwise it returns the engine's save
        /// result.
        /// </summary>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            bool bResult = true;
            //On met juste ici une sécurité pour ne pas dupliquer la nesting
            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            //On test si une de nos nesting (surtout derniere) porte déjà le même nom de plaque
            var existingNesting = nestingEntities?.FirstOrDefault(e => e.DefaultValue == plateNesting.Name);

            if (existingNesting != null)
            {
                return false;
            }

            // The machine is resolved from the cutting machine Id, and the material from grade and
            // thickness.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            IEntity machineEntity = cutMachine?.MachineEntity;

            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            var entityMaterial = SolrozoCamHelper.ToEntity((solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false)));
            // Both checks must come before GetDefaultCondition, which dereferences cutMachine and
            // needs entityMaterial.
            if (entityMaterial == null || cutMachine == null) return false;

            // An unknown machine id returns false above, like a missing material.
            var conditionMaterial = cutMachine.CutMachineInfo.GetDefaultCondition(entityMaterial);

            SolrozoCamPartManager solrozoCamPartManager = new SolrozoCamPartManager(solrozoCamContext, solrozoCamCuttingMachine);
            // Part entities are resolved from the GUID list by a part manager bound to the same
            // cutting machine.
            var partEntities = solrozoCamPartManager.GetEntityListFromGuid(partToProduceRefList);

            INestingEngine nestingEngine = NestingEngine.Create();
            // The engine must be initialised with material, machine and condition before
            // CreateNesting places the parts.
            nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), entityMaterial, machineEntity, conditionMaterial);
            INesting nesting = CreateNesting(nestingEngine, materialData, plateNesting, partEntities, color);

            if (nesting != null)
            {
                var transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
                // The engine writes into the transaction before the transaction itself is saved.
                // bResult is combined with the engine's result, so a failed engine save gives
                // false.
                bResult &= nestingEngine.Save(transaction);
                transaction.Save();

                var nestingEntity = nesting.NestingEntity;
                if (nestingEntity != null)
                {
                    // The custom fields are set after the transaction commit, so the entity needs
                    // its own Save below.
                    nestingEntity.SetFieldValue(DefaultCustomFields.AgiName, agiName);
                    nestingEntity.SetFieldValue(DefaultCustomFields.Name, plateNesting.Name);

                    SetCustomInfoFields(nestingEntity, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);
                    nestingEntity.Save();

                    // Builds the default path in the result folder from the plate name. For
                    // example, plate "P12" gives "P12.dpr". The path is then passed by ref to
                    // GetFieldValueInFile with the AgiDprPath field.
                    string fileDprPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{plateNesting.Name}.dpr");

                    nestingEntity.GetFieldValueInFile(DefaultCustomFields.AgiDprPath, ref fileDprPath);
                }
            }
            return bResult;
        }
    }
}
