using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Helpers;
using System.IO;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INesting = Actcut.NestingManager.INesting;
using ICutMachine = Actcut.ResourceManager.ICutMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// SpSolrozoCamWrapper.V402.R1 API that contains all methods to use for managing the nesting
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {
        /// <summary>
        /// Method that generate the preview of the Nesting file
        /// </summary>
        /// <param name="bradavanMaterialData"></param>
        public void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            foreach (MaterialData materialData in bradavanMaterialData)
            {
                // Nestings are searched by the FICHIER field using the material's file base name;
                // a material with no match is skipped without error.
                IEntityList listNesting = FindNestingEntities("FICHIER", materialData.GetFileBaseName());
                if (listNesting != null && listNesting.Count > 0)
                {
                    // To extract the preview, we need to pass the ID of a nesting
                    ExportPreviewNestingList(listNesting.Select(entity => entity.Id32));
                }
            }
        }

        /// <summary>
        /// Method that update the NAME custom field of the nesting list
        /// </summary>
        /// <param name="oldAgiName"></param>
        /// <param name="newAgiName"></param>
        /// <param name="renamedNestings"></param>
        public void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(oldAgiName));
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                foreach (IEntity nestingEntity in nestingEntities)
                {
                    // Only nestings whose current plate name is a key in renamedNestings are
                    // renamed and moved to the new AGI name; the rest keep their old file name.
                    string nestOldName = nestingEntity.GetFieldValueAsString("NOM_PLAQUE");
                    string nestNewName;
                    if (renamedNestings.TryGetValue(nestOldName, out nestNewName))
                    {
                        nestingEntity.SetFieldValue("NOM_PLAQUE", nestNewName);
                        nestingEntity.SetFieldValue("NOM_FICHIER", newAgiName);
                        nestingEntity.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Method to create the necessary custom fields if it doesn't exist already
        /// </summary>
        /// <param name="fixError">Boolean to indicate if we need to fix or not the error</param>
        /// <returns></returns>
        public bool CheckCustomFields(bool fixError)
        {
            bool returnValue = true;

            InterfaceSolrozoCam.IContext context = SolrozoCamContext.Context;
            // All fields named by the ERP mapping list are checked in one call; with fixError
            // false, missing fields are only reported through the return value.
            returnValue &= CreateCustomFields(context, "CUSTOM_FIELDS_NOM_CADRE_NEST", GetCustomFields(), fixError);

            return returnValue;
        }

        /// <summary>
        /// Method to set the informations of the Nesting
        /// </summary>
        /// <param name="agiName">Name of the Nesting</param>
        /// <param name="plateNesting">Plate Nesting object</param>
        /// <param name="contract">Contract</param>
        /// <param name="project">Project</param>
        /// <param name="barIdt">Bar Idt</param>
        /// <param name="barCode">Bar code</param>
        /// <param name="barPcsId">Bar piece id</param>
        /// <param name="userName">User name</param>
        /// <returns></returns>
        public bool SetNestingInfos(string agiName, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName)
        {
            bool returnValue = true;
            IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                foreach (IEntity nestingEntity in nestingEntities)
                {
                    // Several entities may share the plate name, and each one gets the same
                    // information and is saved.
                    if (nestingEntity.DefaultValue == plateNesting.Name)
                    {
                        // The order number comes from the stock plate, and is passed as null when
                        // the plate nesting or its stock plate is absent.
                        SetPlateNestingFields(nestingEntity, plateNesting, contract, project, barIdt, barCode, barPcsId, userName, plateNesting?.StockPlate?.Commande, encoder);
                        nestingEntity.Save();
                    }
                }
            }
            // Always true; failures show up only as exceptions.
            return returnValue;
        }

        /// <summary>
        /// Method to set the bar idt to the nestings
        /// </summary>
        /// <param name="agiName"></param>
        /// <param name="barIdts"></param>
        /// <returns></returns>
        public bool SetNestingBarIdt(string agiName, Dictionary<string, string> barIdts)
        {
            bool returnValue = true;
            IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                foreach (IEntity nestingEntity in nestingEntities)
                {
                    string barIdt;
                    // Keys are matched to the entity's DefaultValue, not to the NOM_PLAQUE field;
                    // entities without a key keep their bar id.
                    if (barIdts.TryGetValue(nestingEntity.DefaultValue, out barIdt))
                    {
                        // The bar id is converted with the shared encoder before it is stored.
                        nestingEntity.SetFieldValue("ID_BARRE", barIdt.ToASCII(encoder));
                        nestingEntity.Save();
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Method to set the casting information 
        /// </summary>
        /// <param name="agiName"></param>
        /// <param name="stockPlates"></param>
        /// <returns></returns>
        public bool SetNestingCastingInfos(string agiName, List<StockPlate> stockPlates)
        {
            bool returnValue = true;
            IEnumerable<IEntity> castingEntities = FindNestingEntities("NOM_FICHIER", agiName);
            if (castingEntities != null && castingEntities.Count() > 0)
            {
                foreach (IEntity castingEntity in castingEntities)
                {
                    // Entities with no plate name cannot be matched to a stock plate and are left
                    // unchanged.
                    string nestingName = castingEntity.GetFieldValue("NOM_PLAQUE")?.ToString();
                    if (!String.IsNullOrEmpty(nestingName))
                    {
                        // When several stock plates share the name, only the first one's casting
                        // production is used.
                        List<StockPlate> stockList = stockPlates.Where(st => st.Name == nestingName).ToList();
                        if (stockList.Any())
                        {
                            SetSolrozoBundle(castingEntity, stockList.First().CastingProduction, encoder);
                            castingEntity.Save();
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sets the custom infos values of an existing nesting entity with new values.
        /// </summary>
        /// <param name="agiName">The name of the AGI containing the existing nesting.</param>
        /// <param name="plateNesting">The PlateNesting object with the existing nesting information.</param>
        /// <param name="materialData">The information of the .DPR and the nesting in the fields of this object will be used to set the nesting's custom infos</param>
        /// <param name="dprGenerationMethod">The method that is used to generate the DPR which is sent to SolrozoCam, represented as an int.</param>
        /// <returns></returns>
        public bool SetNestingCustomInfosValues(string agiName, PlateNesting plateNesting, MaterialData materialData, int dprGenerationMethod)
        {
            bool returnValue = true;

            INestingEngine nec = null;
            bool found;
            // We need to have the NestingEngine whether the NestingList is empty or not, hence the use of a ref param for the NestingEngine
            List<INesting> nestings = Nesting(ref nec, "NOM_PLAQUE", agiName, out found);
            nestings.AddRange(Nesting(ref nec, "SECOND_SEARCH_FIELD", agiName, out found));
            nestings.AddRange(Nesting(ref nec, "THIRD_SEARCH_FIELD", agiName, out found));
            // Three searches with one engine may return the same nesting more than once;
            // FirstOrDefault keeps only the first whose DefaultValue equals the plate name, so
            // duplicates do no harm.
            INesting nesting = nestings?.FirstOrDefault(n => n.NestingEntity.DefaultValue == plateNesting.Name);

            if (nesting != null)
            {
                // The engine is initialised again around the nesting that was found, and the
                // entity written to is then taken from its NestingList, not from the search
                // result.
                nec.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nesting.NestingEntity);
                var nestingData = nec.NestingList.FirstOrDefault(n => n.NestingEntity.DefaultValue == plateNesting.Name);
                // A missing PlateNesting or bundle id gives 0, the same bundle id AddNesting
                // writes for a new nesting.
                int bundleId = plateNesting?.BundleId ?? 0;
                // When the material carries stock plates, the plate is matched by Name;
                // otherwise it comes from the PlateNestings entry with the same name. In both
                // branches a missing match passes a null plate on.
                if (materialData.StockPlates != null)
                {
                    StockPlate plate = materialData.StockPlates?.FirstOrDefault(st => st.Name == plateNesting.Name);
                    SetItemData(nestingData.NestingEntity, plate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                else
                {
                    PlateNesting plateInMaterialData = materialData.PlateNestings?.FirstOrDefault(pn => pn.Name == plateNesting.Name);
                    SetItemData(nestingData.NestingEntity, plateInMaterialData?.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, bundleId, encoder);
                }
                nestingData.NestingEntity.Save();
            }

            return returnValue;
        }

        /// <summary>
        /// Method to add a new nesting to the current list of nesting
        /// </summary>
        /// <param name="agiName">Name of the AGI file</param>
        /// <param name="materialData">MaterialData object</param>
        /// <param name="plateNesting">PlateNesting object</param>
        /// <param name="solrozoCamCuttingMachine">SolrozoCamCuttingMachine object</param>
        /// <param name="partToProduceRefList">List of GUIDs of the parts and bundle in the nesting</param>
        /// <param name="dprGenerationMethod"></param>
        /// <param name="color">Color of the nest on SolrozoCam, when it is produced or not</param>
        /// <returns></returns>
        public bool AddNesting(string agiName, MaterialData materialData, PlateNesting plateNesting, SolrozoCamCuttingMachine solrozoCamCuttingMachine,
                               List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            bool returnValue = true;

            // Do not add a nesting that already exists
            IEnumerable<IEntity> existingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            // A nesting counts as existing when its DefaultValue equals the plate name inside the
            // same AGI; returning false here keeps the same plate from being created twice.
            IEntity existingNesting = existingEntities?.FirstOrDefault(entity => entity.DefaultValue == plateNesting.Name);
            if (existingNesting != null)
            {
                return false;
            }

            // Initialize the object from SolrozoCam
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), solrozoCamCuttingMachine.Id);
            IEntity barMaterialEntity = cutMachine?.MachineEntity;
            IEntity grade = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(SolrozoCamContext)
                                                    .FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
            // Without a grade matching both material code and thickness there is no default cut
            // condition to look up, so the nesting is not created.
            if (grade == null || cutMachine == null)
            {
                return false;
            }
            // A machine id with no cut machine returns false above, like a missing grade.
            IEntity conditionEntity = cutMachine.CutMachineInfo.GetDefaultCondition(grade);
            INestingEngine nectEngine = NestingEngine.Create();
            nectEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), grade, barMaterialEntity, conditionEntity);
            INesting nesting = null;

            // Create the list of parts of the nesting
            IEnumerable<IEntity> partList = new SolrozoCamPartManager(SolrozoCamContext, solrozoCamCuttingMachine).GetEntityListFromGuid(partToProduceRefList);
            // WriteNesting may return null, for example with no parts; then nothing is saved and
            // the method still returns true.
            nesting = WriteNesting(nectEngine, materialData, plateNesting, partList, color);

            // Save the nesting and add it to the material
            if (nesting != null)
            {
                // The engine saves inside a transaction, and the transaction must be saved before
                // the entity fields below are set, so those later writes go onto a stored nesting.
                ITransaction transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                // The result reflects only the engine save; later field saves do not change it.
                returnValue &= nectEngine.Save(transaction);
                transaction.Save();

                IEntity nestingEntity = nesting.NestingEntity;
                if (nestingEntity != null)
                {
                    nestingEntity.SetFieldValue("NOM_FICHIER", agiName);
                    nestingEntity.SetFieldValue("NOM_PLAQUE", plateNesting.Name);
                    SetItemData(nestingEntity, plateNesting.StockPlate, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory, 0, encoder);
                    nestingEntity.Save();

                    // Create the NEST_MET in which to extract the .met file
                    string metFilePath = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), plateNesting.Name + ".met");
                    nestingEntity.GetFieldValueInFile("NEST_MET", ref metFilePath);
                }
            }
            return returnValue;
        }
    }
}
