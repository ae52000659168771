using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Actcut.ActcutModelManager;
using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;

using Solrozo.BaseUI.ErrorMessage;

using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;

using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Private Methods

        #region Nesting

        private void BulkCuttingLaunchNestOnCenterline(
            SolrozoCamCuttingMachine cuttingMachine,
            int nestTime,
            MaterialData materialData,
            string name)
        {
            // If the machine is not found, machineEntity is null.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(solrozoCamContext.Context), cuttingMachine.Id);
            IEntity machineEntity = (cutMachine != null) ? cutMachine.MachineEntity : null;

            // Look for the material
            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(solrozoCamContext);
            IEntity material = SolrozoCamHelper.ToEntity(
                materialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));

            // No nesting is launched when the material grade and thickness cannot be found.
            if (material == null || cutMachine == null)
                return;

            // Retrieve the default parameter condition for the material
            IEntity defaultCondition = cutMachine.CutMachineInfo.GetDefaultCondition(material);

            IList<IBatchOrder> platesOrder = new List<IBatchOrder>();
            IBatchOrder platesToCut = BatchOrder.Create(
                SolrozoCamHelper.ToContext(solrozoCamContext.Context),
                Actcut.ActcutModelHelper.CamObjectType.SolrozoCamParts,
                material,
                machineEntity,
                defaultCondition);

            // Add part(s) to cut.
            SolrozoCamPartManager partManager = new SolrozoCamPartManager(solrozoCamContext, cuttingMachine);
            List<long> nestPartsId = partManager.GetListFromNestPart(materialData.NestParts);

            foreach (IEntity part in partManager.GetEntityListFromGuid(nestPartsId))
                platesToCut.AddBatchToProduceReference(part, machineEntity, defaultCondition);

            // Add plate(s).
            foreach (var stockPlate in materialData.StockPlates)
            {
                IEntity plate = SolrozoCamHelper.ToEntity(materialManager.FindMaterialFromGradeAndThickness(stockPlate.MaterialCode, stockPlate.Thickness, true, false));

                if (plate != null)
                {
                    // Selects the formats whose "Active" equals the stock plate's id and whose
                    // "Id_Plate" equals the matched plate's id.
                    IEntityList plateFormats =
                        SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList("Format",
                            LogicOperator.And, "Active", ConditionOperator.Equal, stockPlate.Id.ToString(), "Id_Plate", ConditionOperator.Equal,
                            plate.Id);
                    if (plateFormats != null)
                    {
                        plateFormats.Fill(false);

                        // Every matching format gets the full stock quantity of the plate.
                        foreach (IEntity item in plateFormats)
                            platesToCut.AddBatchFormat(item).Quantity = stockPlate.Quantity;
                    }
                }
            }

            platesOrder.Add(platesToCut);

            // Set the launching parameters for the command of nesting
            IBatchSetting batchSetting = BatchSetting.Create();
            // The batch stops after the nesting step.
            batchSetting.StepStop = BatchStep.BatchNesting;
            batchSetting.NestingTime = nestTime;

            // Nesting Runner Construction
            IBatchRunnerData nestRunnerData = BatchRunnerData.Create(
                Actcut.ActcutModelHelper.CamObjectType.SolrozoCamParts,
                platesOrder,
                batchSetting);

            // Launch nesting
            IList<IEntity> outputEntityList = null;
            IErrorMessageList errorMessage = null;

            var runner = BatchRunner.Create(SolrozoCamHelper.ToContext(solrozoCamContext.Context),
                Actcut.ActcutModelHelper.CamObjectType.SolrozoCamParts,
                nestRunnerData,
                null);

            // Runs out of process and waits for completion. The created nestings come back through
            // outputEntityList.
            runner.ExecuteOutProcessSynchrone(null, ref outputEntityList, ref errorMessage);

            // Without output, the errors the runner returned are reported instead.
            if (outputEntityList == null)
            {
                if (errorMessage != null)
                    foreach (IErrorMessage error in errorMessage)
                        RaiseSolrozoCAMError(error.Message);
                return;
            }

            // Rename nesting to the one that was given initially.
            RenameNestingList(outputEntityList.Select(item => item.Id32).ToList(), name);
        }

        /// <summary>
        /// Get List of <see cref="IEntity"/> from the database.
        /// </summary>
        /// <param name="domainName">The name of the domain containing the entity</param>
        /// <param name="name">The name of the Entity, takes wildcard * on either sides</param>
        /// <returns>A list containing all the entities matching the give name</returns>
        private IEntityList GetEntityList(string domainName, string name)
        {
            IEntityList entityList;

            // A name containing '*' is matched against "Name" as given. Any other name is matched
            // against "DefaultValue" with a trailing '*' added, so "N1" finds "N1", "N1-2" and so
            // on.
            if (name.Contains('*'))
            {
                entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(domainName, "Name",
                    ConditionOperator.Like, name);
            }
            else
            {
                if (!name.EndsWith("*"))
                    name = $"{name}*";

                entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(domainName,
                    "DefaultValue", ConditionOperator.Like, name);
            }

            entityList.Fill(false);

            return entityList;
        }

        /// <summary>
        /// Create or Add to an existing Nesting Engine with the given Entities
        /// </summary>
        /// <param name="nestingEngine">The Nesting Engine, if it has been already iniatlised</param>
        /// <param name="domain">The domain in which the Entity is located</param>
        /// <param name="name">The name of the Entities to add</param>
        /// <param name="hasMissingNestings">True if this call did not add as many nestings as entities were found</param>
        private List<INesting> CreateNestingList(ref INestingEngine nestingEngine, string domain, string name,
            out bool hasMissingNestings)
        {
            string addNestingMessage = null;
            hasMissingNestings = false;

            List<INesting> ienestList = new List<INesting>();

            IEntityList entityList = GetEntityList(domain, name);

            // When nothing matches, the engine is left as it was and an empty list is returned,
            // never null.
            if (entityList != null && entityList.Count > 0)
            {
                // The engine is created and initialised only once, from the first entity found.
                // Callers pass the same engine back so that later calls add to it.
                if (nestingEngine == null)
                {
                    nestingEngine = NestingEngine.Create();
                    nestingEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), entityList.First());
                }

                int countBefore = nestingEngine.NestingList.Count();

                foreach (IEntity e in entityList)
                {
                    // A nesting that throws is logged, reported and skipped, so the other entities
                    // are still added.
                    try
                    {
                        nestingEngine.AddNesting(e, ref addNestingMessage);
                    }
                    catch (Exception ee)
                    {
                        ValvoNia.Base.Log.WriteLog(ee,
                            "Exception during CreateNestingList 'AddNesting' catch, name='" + name + "'", "", false);

                        RaiseSolrozoMessageEvent("Nesting Entity '" + e.DefaultValue + "' ignored due to exception");
                    }
                }

                // Compares the number of nestings added by this call with the number of entities
                // found in this call. A skipped entity makes the two differ.
                hasMissingNestings = nestingEngine.NestingList.Count() - countBefore != entityList.Count;
                ienestList = nestingEngine.NestingList.ToList();
            }

            return ienestList;
        }

        /// <summary>
        /// Find a list of <see cref="INesting"/> from the given nesting name.
        /// </summary>
        /// <param name="name">The name of hte nesting, with possible wildcard</param>
        /// <param name="hasMissingNestings">True if some of the nestings could not be found</param>
        /// <returns>A list containing all the nestings found</returns>
        private List<INesting> GetNestingEngineListFromName(string name, out bool hasMissingNestings)
        {
            INestingEngine nestingEngine = null;
            hasMissingNestings = false;

            // One engine is shared across the four domains, so its NestingList gathers the
            // nestings from all of them.
            foreach (string domain in new[] { "Plate", "Beam", "Tube", "Profile" })
            {
                bool isMissing;
                CreateNestingList(ref nestingEngine, domain, name, out isMissing);

                // The flag is set if any domain reports missing nestings.
                hasMissingNestings |= isMissing;
            }

            // The engine stays null only when no domain matched any entity.
            if (nestingEngine == null)
                return null;

            IEnumerable<INesting> inestList = nestingEngine.NestingList;

            if (inestList == null)
                return null;

            return inestList.ToList();
        }

        #endregion Nesting

        #endregion Private Methods

        #region Internal Methods        

        /// <summary>
        /// Returns whether some nestings could not be loaded, not whether the restore worked. It
        /// also returns false when no nesting matches at all.
        /// </summary>
        internal bool RestoreToCutNesting(string agiRootName, IActcutWorkshopManager workshopManager,
            ref IErrorMessageList errorMessageList)
        {
            string name = agiRootName;

            // Retreive list of nesting agi file name
            if (agiRootName.Contains("(COUNTERLINE)"))
                name = agiRootName.Substring(0, agiRootName.IndexOf("(COUNTERLINE)"));

            bool hasMissingNestings;
            INestingEngine nestingEngine = null;
            List<INesting> ilistNestings = CreateNestingList(ref nestingEngine, "SolrozoCamParts", name, out hasMissingNestings);

            if ((ilistNestings == null) || (ilistNestings.Count == 0))
                return false;

            IContext context = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context);

            // With the marker, entities whose DefaultValue starts with "SolrozoCamParts.COUNTERLINE."
            // followed by the full root name are left out. Without it, every matched nesting is
            // restored.
            List<IEntity> entityList =
                (name == agiRootName)
                    ? ilistNestings.Select(nest => nest.NestingEntity).ToList()
                    : ilistNestings.Select(nest => nest.NestingEntity)
                        .Where(ne => !ne.DefaultValue.StartsWith($"SolrozoCamParts.COUNTERLINE.{agiRootName}")).ToList();

            // One transaction covers every restore and is saved only once, after the loop.
            ITransaction transaction = context.CreateTransaction();

            foreach (IEntity mnit in entityList)
            {
                // Names with the marker are restored at the Optimizer step. Plain names are
                // restored at the CutNestings step.
                if (name != agiRootName)
                    workshopManager.RestoreToCutNesting(transaction, mnit,
                        Actcut.ActcutModelManager.RestoreNestingStep.Optimizer, null,
                        ref errorMessageList);
                else
                    workshopManager.RestoreToCutNesting(transaction, mnit,
                        Actcut.ActcutModelManager.RestoreNestingStep.CutNestings, null, ref errorMessageList);
            }

            transaction.Save();

            return hasMissingNestings;
        }

        #endregion Internal Methods
    }
}
