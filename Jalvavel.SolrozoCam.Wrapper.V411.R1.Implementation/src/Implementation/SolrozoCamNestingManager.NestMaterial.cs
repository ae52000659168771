/*
 * Runs a nesting job for one material and restores nestings found by name into the workshop.
 * NestMaterial finds the machine and material, builds one batch order from the parts to produce
 * and the matching stock plates, runs the nesting batch synchronously and renames what it
 * produced. RestoreToCutNesting strips any "@" suffix from the name and gathers nestings through
 * GetNestingsOnActcut. That method queries six nesting definitions in a fixed order, and every
 * query shares one lazily created nesting engine. Each query can also raise a shared flag when
 * fewer nestings load than entities matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
	/// <summary>
	/// Gestion des imbrications Actcut.
	/// </summary>
	public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager 
    {
        #region Methodes Privées
        /// <summary>
        /// Builds a single batch order holding the parts and the plate formats, runs the runner up
        /// to the Nest step with timeLimit as the nesting time, and renames the resulting nestings
        /// with nestingName.
        /// </summary>
        private void NestMaterial(SolrozoCamCuttingMachine machine, int timeLimit, MaterialData materialData, string nestingName)
        {
            // machineEntity is null when the machine is not found, but that case returns before
            // the entity is used.
            ICutMachine machineFounded = MachineManager.Create().GetCutMachine(_solrozoCamContext.Context.ToContext(), machine.Id);
            IEntity machineEntity = (machineFounded != null) ? machineFounded.MachineEntity : null;

            #region Bac à tole
            var myMaterialManager = new SolrozoCamMaterialManager(_solrozoCamContext);
            // The material looked up here sets the grade and thickness for the whole batch order
            // and picks the machine's default cutting condition.
            IEntity material = myMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode,materialData.Thickness, true, false).ToEntity();
            // Nothing is nested when no material matches the grade and thickness, or when the
            // machine is not found.
            if(material == null || machineFounded == null) return;
            #endregion

            #region Cinématique et conditions d'usinage
            List<IBatchOrder> batchOrders = new List<IBatchOrder>();
            // machineFounded is not null here, since a missing machine returns above.
            IEntity cinemtic = machineFounded.CutMachineInfo.GetDefaultCondition(material);

            #endregion

            #region Pièces à habiller
            // The batch order carries the material, the machine entity and the default condition,
            // and the same machine and condition are passed again for each part added below.
            IBatchOrder batchOrder = BatchOrder.Create(_solrozoCamContext.Context.ToContext(), CamObjectType.Nest , material, machineEntity, cinemtic);
            var myPartManager = new SolrozoCamPartManager(_solrozoCamContext, machine);
            // The nest parts are first turned into a list of identifiers, then resolved into part
            // entities, which become the references to produce.
            List<long> nestPartguidList = myPartManager.GetListFromNestPart(materialData.NestParts);
            IEnumerable<IEntity> PartList = myPartManager.GetEntityListFromGuid(nestPartguidList);
            foreach (IEntity toProduce in PartList)
            {
                batchOrder.AddBatchToProduceReference(toProduce, machineEntity, cinemtic);
            }
            #endregion
            #region Tôles utilisées
            // Each stock plate resolves its own material from its own grade and thickness, and a
            // plate whose material is not found adds no format.
            foreach (StockPlate stockPlate in materialData.StockPlates)
            {
                var matToFind = myMaterialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false).ToEntity();

                if (matToFind != null)
                {
                    // Selects MaterialPlate entities whose DefaultValue equals the stock plate Id
                    // as text and whose parent reference is the resolved material.
                    IEntityList materialplateToUse = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(Already.DefaultEntity.defaultType.MaterialPlate, LogicOperator.And
                        , Already.DefaultEntity.defaultPropertyName.DefaultValue
                        , ConditionOperator.Equal
                        , stockPlate.Id.ToString()
                        , Already.InternalPropertyName.ParentReference
                        , ConditionOperator.Equal
                        , matToFind.Id);

                    if (materialplateToUse != null)
                    {
                        // The list is filled before it is enumerated.
                        materialplateToUse.Fill(false);
                        foreach (IEntity toUse in materialplateToUse)
                        {
                            // If several plate entities match, each one becomes its own format and
                            // receives the stock plate's full quantity.
                            batchOrder.AddBatchFormat(toUse).Quantity = stockPlate.Quantity;
                        }
                    }
                }
            }
            #endregion

            batchOrders.Add(batchOrder);

            // With StepStop set to Nest, the batch stops once nesting is done.
            IBatchSetting settings = BatchSetting.Create();
            settings.StepStop = BatchStep.Nest;
            settings.NestingTime = timeLimit;

            IBatchRunnerData batchRunnerData = BatchRunnerData.Create(CamObjectType.Nest, batchOrders, settings);
            IList<IEntity> nestingList = null;
            IErrorMessageList errorMessageList = null;
            // The call blocks until the out-of-process run ends, and it fills nestingList and
            // errorMessageList through the ref arguments.
            BatchRunner.Create(_solrozoCamContext.Context.ToContext(), CamObjectType.Nest, batchRunnerData, null).ExecuteOutProcessSynchrone(null, ref nestingList, ref errorMessageList);
            // The new nestings are renamed by their Id32 values.
            RenameNestingList(nestingList.Select(item => item.Id32).ToList(), nestingName);
        }

        /// <summary>
        /// A name that contains "*" is matched as given against DefaultValue. Any other name gets
        /// "*" appended and is matched against MeasurementValue, so "ABC" becomes a StartWith
        /// search for "ABC*".
        /// </summary>
        private IEntityList GetNestingListFromActcutName(string nestingDefinition, string actcutName)
        {
            IEntityList nestingList;
            if (actcutName.Contains("*"))
            {
                nestingList = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(nestingDefinition
                                                                                            ,Already.DefaultEntity.defaultPropertyName.DefaultValue, ConditionOperator.StartWith, actcutName);
            }
            else
            {
                // This branch only runs for names with no "*", so the suffix is always appended
                // here.
                if (actcutName.EndsWith("*") == false)
                    actcutName = actcutName + "*";

                nestingList = _solrozoCamContext.Context.ToContext().EntityManager.GetEntityList(nestingDefinition
                    ,Already.DefaultEntity.defaultPropertyName.MeasurementValue, ConditionOperator.StartWith, actcutName);
            }
            nestingList.Fill(false);
            return nestingList;
        }

        /// <summary>
        /// The engine is passed by ref so that the first call with a non-empty list can create it
        /// and later calls can reuse it. When no entity matches, the engine is left untouched, the
        /// flag stays false and an empty list is returned.
        /// </summary>
        private List<INesting> GetNestingOnAgiList(ref INestingEngine nestingEngine, string nestingDefinition, string actcutName, out bool nestingNumberDiffer)
        {
            nestingNumberDiffer = false;
            List<INesting> myListNesting = new List<INesting>();

            IEntityList nestingList = GetNestingListFromActcutName(nestingDefinition, actcutName);
            if (nestingList == null || nestingList.Count <= 0)
                return myListNesting;

            if (nestingEngine == null)
            {
                // The engine is initialized from the first matching entity of the first definition
                // that returns any.
                nestingEngine = NestingEngine.Create();
                nestingEngine.Init(_solrozoCamContext.Context.ToContext(), nestingList.First());
            }

            string outErrorMessage = string.Empty;
            int countBefore = nestingEngine.NestingList.Count();
            foreach (IEntity nesting in nestingList)
            {
                try
                {
                    // outErrorMessage is shared by every AddNesting call in this loop.
                    nestingEngine.AddNesting(nesting, ref outErrorMessage);
                }
                catch (Exception exMsg)
                {
                    // A nesting that throws is logged and reported through the message event, and
                    // the loop goes on with the next one. Since it is not added, its definition
                    // reports a count mismatch.
                    Log.WriteLog(exMsg, "Exception in GetNestingOnAgiList, pour l'actcutName :" + actcutName + ". "
                        , string.Empty, false);
                    RaiseSolrozoMessageEvent("Un nesting contient une erreur (" + nesting.DefaultValue + ") est ne seras pas prise en compte lors de l'import actcut!");
                }
            }

            // Only the nestings added for this definition are compared with its entity count; the
            // engine also holds nestings from earlier definitions.
            nestingNumberDiffer = nestingEngine.NestingList.Count() - countBefore != (int) nestingList.Count;
            // The returned list covers every nesting in the engine, including those added for
            // earlier definitions.
            myListNesting = nestingEngine.NestingList.ToList();
            return myListNesting;
        }

        /// <summary>
        /// The return values of the six calls are ignored, and the result is read from the shared
        /// engine afterwards. The method returns null when no definition matched any entity,
        /// because the engine is then never created. nestingNumberDiffer ends true if any single
        /// definition reported a mismatch.
        /// </summary>
        private List<INesting> GetNestingsOnActcut(string agiRootName, out bool nestingNumberDiffer)
        {
            bool tempNestingNumberDiffer;
            INestingEngine myNestingEngine = null;
            // The first definition argument names two types separated by ";" and is passed
            // unchanged to the entity query.
            GetNestingOnAgiList(ref myNestingEngine, "NestingPlate;Nesting", agiRootName, out tempNestingNumberDiffer);

            nestingNumberDiffer = false;
            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            GetNestingOnAgiList(ref myNestingEngine, "ScrapPart", agiRootName, out tempNestingNumberDiffer);

            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            GetNestingOnAgiList(ref myNestingEngine, "ScrapPlate", agiRootName, out tempNestingNumberDiffer);
            
            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            GetNestingOnAgiList(ref myNestingEngine, "PreRollNesting", agiRootName, out tempNestingNumberDiffer);

            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            GetNestingOnAgiList(ref myNestingEngine, "NestingTubes", agiRootName, out tempNestingNumberDiffer);

            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            GetNestingOnAgiList(ref myNestingEngine, "ScrapTubes", agiRootName, out tempNestingNumberDiffer);

            if (tempNestingNumberDiffer == true) nestingNumberDiffer = true;
            if (myNestingEngine == null) return null;
            return myNestingEngine.NestingList == null ? null : myNestingEngine.NestingList.ToList();
        }

        /// <summary>
        /// The return value is the count-mismatch flag. It is false both when no nesting is found
        /// and when every matched entity loaded.
        /// </summary>
        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            string pureName;
            // Only the text before the first "@" is used for the search, so "N1@2" searches for
            // "N1".
            if (agiRootName.Contains("@"))
                pureName = agiRootName.Substring(0,agiRootName.IndexOf("@"));
            else
                pureName = agiRootName;

            bool restoreDiffer;
            List<INesting> nestingList = GetNestingsOnActcut(pureName, out restoreDiffer);
            if (nestingList == null || nestingList.Count <= 0)
                return false;

            var myContext = _solrozoCamContext.Context.ToContext();

            List<IEntity> restoredEntity;
            // With a suffix, only nestings whose DefaultValue equals the full name, such as
            // "N1@2", are kept. Without one, every nesting found is restored.
            if (agiRootName != pureName)
            {
                restoredEntity = nestingList.Select(nest => nest.NestingEntity)
                    .Where<IEntity>(nest => agiRootName == nest.DefaultValue).ToList<IEntity>();
            }
            else
            {
                restoredEntity = nestingList.Select(nest => nest.NestingEntity).ToList<IEntity>();
            }
            

            // All restores share one transaction, which is saved once after the loop, and errors
            // accumulate in errorMessageList.
            ITransaction myTransaction = myContext.CreateTransaction();
            foreach (IEntity nestingEntity in restoredEntity)
            {
                if (agiRootName == pureName)
                {
                    // Names without a suffix restore with the RestorePart step, and names with a
                    // suffix use RestoreFromPart.
                    workshopManager.RestoreToCutNesting(myTransaction, nestingEntity, RestoreNestingStep.RestorePart,null
                        , ref errorMessageList);
                }
                else
                {
                    workshopManager.RestoreToCutNesting(myTransaction, nestingEntity, RestoreNestingStep.RestoreFromPart,null
                        , ref errorMessageList);
                }
            }
            myTransaction.Save();
            return restoreDiffer;
        }

        #endregion

    }
}
