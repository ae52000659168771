/*
 * Reads, edits and re-targets the nestings stored for an AGI file by going through the nesting
 * engine and the Wpm entity context that the base class supplies. Methods that change nestings
 * follow the same order: load the nesting entities for the AGI, initialise a `NestingEngine` with
 * the first entity, add every entity, change the engine's `NestingList`, then save through a
 * transaction created on the converted context. `ChangeNestingWS` does not build its own engine;
 * it gets one filled by `FindNestingRefCount` through a `ref` parameter. Failures are logged and
 * raised through `RaiseSolrozoCAMError`, and the caller then gets `false`, `null` or an empty
 * string instead of an exception.
 */
using IContext = Wpm.Implement.Manager.IContext;
using ICutMachine = Actcut.ResourceManager.ICutMachine;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using System;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Constructor

        #endregion /Constructor
        #region State

        /// <summary>
        /// Every engine initialisation, transaction and helper manager in this class is built from
        /// this context, so all of them work on the same Wpm session.
        /// </summary>
        private ISolrozoCamContext _context => solrozoCamContext;

        #endregion /State
        #region Methods

        /// <summary>Recupera la lista dei nesting stage vuoti</summary>
        /// <param name="agiName">Nome del file AGI</param>
        /// <returns>nesting associati ad un agi</returns>
        public List<InterfaceSolrozoCam.INesting> GetNestingStages(string agiName)
        {
            bool newStarted;
            // Both a null result and an empty result lead to the `null` return below, so callers
            // never receive an empty list.
            var query = FindCutNesting(agiName, out newStarted);
            if (query != null)
            {
                if (query.Any())
                {
                    var nestingList = new List<InterfaceSolrozoCam.INesting>();
                    foreach (var cmNesting in query)
                    {
                        nestingList.Add(new ImplementationSolrozoCam.Nesting(cmNesting));
                    }

                    return nestingList;
                }
            }

            return null;
        }

        /// <summary>
        /// Recupero del valore di un campo di un'entità
        /// </summary>
        /// <param name="fieldName">Nome campo</param>
        /// <param name="entity">Entità da cui recuperare</param>
        /// <returns>Valore del campo</returns>
        public object GetFieldValue(string fieldName, InterfaceSolrozoCam.IEntity entity)
        {
            // The wrapper entity is converted back to its Wpm entity first, because only that type
            // can read fields by name.
            var wpmEntity = SolrozoCamHelper.ToEntity(entity);
            return wpmEntity.GetFieldValue(fieldName);
        }

        /// <summary>
        /// Recupero degli Id delle lamiere di nesting
        /// </summary>
        /// <param name="agiName">Nome dell'agi</param>
        /// <param name="nestingStage">Tipo di nesting da recuperare</param>
        /// <returns>Lista di Id dei nesting</returns>
        public List<long> FindNestingRefList(string agiName, Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage nestingStage)
        {
            IEntityList nestingList = null;
            var wrkIds = new List<long>();
            // Each supported stage looks up nestings through a different entity type's
            // `CommonNestingFileId`, so the stage decides which workshop table is searched.
            switch (nestingStage)
            {
                case Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.TAJSuggested:
                    nestingList = findNestingWorkshop(Entities.TAJ55Entity.CommonNestingFileId, agiName);
                    break;

                case Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.TAJWSCutMachine:
                    nestingList = findNestingWorkshop(Entities.TAJ55WSEntity.CommonNestingFileId, agiName);
                    break;

                // This stage and any value not listed leave `nestingList` null, which gives the
                // empty list below.
                case Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.TAJBETA:
                    break;

                case Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.TAJPresetting:
                    nestingList = findNestingWorkshop(Entities.TAJ55CentralDepotEntity.CommonNestingFileId, agiName);
                    break;

                default: break;
            }
            if (nestingList == null)
                return wrkIds;
            // Only the entity Ids are returned; the caller must load the entities again if it
            // needs more than the key.
            return nestingList.Select(item => item.Id).ToList();
        }

        public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
        {
            // Gathers the names of the parts that are removed from every nesting, so their
            // machinable parts can be deleted after the save.
            var allPartGuid = new List<string>();
            var entities = GetNestingEntities(agiFileName);
            var query = SolrozoCamHelper.ToEntityEnumerable(entities);
            if (query != null)
            {
                if (query.Count() > 0)
                {
                    // The engine is initialised with the first entity and then receives every
                    // entity, including that first one, so `NestingList` covers the whole AGI.
                    var nestingEngine = NestingEngine.Create();
                    try
                    {
                        nestingEngine.Init(SolrozoCamHelper.ToContext(_context.Context), query.First());
                        foreach (var entity in query)
                        {
                            nestingEngine.AddNesting(entity);
                        }
                        var transaction = SolrozoCamHelper.ToContext(_context.Context).CreateTransaction();
                        foreach (Nesting nesting in nestingEngine.NestingList)
                        {
                            var valueInfoSetList = new List<IPartSet>();
                            foreach (var nestedPart in nesting.NestedPartList)
                            {
                                // A null `partGuidToRemove` selects every nested part, which
                                // empties the nestings completely. Otherwise only parts whose
                                // `Part.Name` is in the list are selected.
                                if (partGuidToRemove != null)
                                {
                                    if (!partGuidToRemove.Contains(nestedPart.Part.Name))
                                        continue;
                                }
                                valueInfoSetList.Add(nestedPart.Part.PartSet);
                                allPartGuid.Add(nestedPart.Part.Name);
                            }
                            foreach (var valueInfoSet in valueInfoSetList)
                            {

                                // Matching positions are collected first and removed in a second
                                // loop, so `NestingItemPositionList` is not changed while it is
                                // being enumerated. All positions that share the part set's Id are
                                // removed, including repeated placements of the same part.
                                var nestItPosToDelList = new List<INestingItemPosition>();
                                foreach (var nest in nesting.NestingItemPositionList)
                                {
                                    if (nest.PartSet.Id == valueInfoSet.Id)
                                        nestItPosToDelList.Add(nest);
                                }
                                foreach (var delNestPos in nestItPosToDelList)
                                {
                                    nesting.RemoveNestingItemPosition(delNestPos);
                                }
                            }
                        }
                        // The engine writes its changes into the transaction, and
                        // `transaction.Save()` then commits them. Both calls are needed, in this
                        // order.
                        nestingEngine.Save(transaction);
                        transaction.Save();

                        if (allPartGuid != null)
                        {
                            if (allPartGuid.Count > 0)
                            {
                                // Parts are deleted only after the nesting save, so no nesting
                                // still points at a part while it is removed. An exception here
                                // still returns `false`, although the nesting changes are already
                                // saved.
                                var SolrozoPartManager = new SolrozoCamPartManager(_context);
                                PartStep partStep;
                                if (deleteReference)
                                    partStep = PartStep.All;
                                else
                                    partStep = PartStep.MachinablePart;
                                // A part placed in several nestings is added once per placement,
                                // so `Distinct` makes sure each part is deleted only once.
                                foreach (var partGuid in allPartGuid.Distinct())
                                {
                                    SolrozoPartManager.DeleteMachinablePart(partGuid, partStep);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and raised, and the method reports failure.
                        Log.WriteLog(ex, SolrozoMessage.SolrozoCAM_NESTING_REASSIGN_INSPECT.FormatWith(agiFileName), "", false);
                        RaiseSolrozoCAMError(ex.Message);
                        return false;
                    }
                }
            }
            // This is also reached when the AGI has no nesting entities, so `true` can mean that
            // nothing was changed.
            return true;
        }

        public string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
        {
            INestingEngine nestingEngine = null;
            IContext context = null;
            ICutMachine cutMachine = null;
            IEntity melt = null;
            IEntity machineCuttingCondition = null;

            string cutMachineOfLamiera = string.Empty;

            // The helper creates and fills `nestingEngine` through `ref`, and the loop further
            // down walks that engine's `NestingList`. A null result here means loading failed, and
            // the method then returns an empty string.
            var nestingGroup = FindNestingRefCount(materialData.GetFileBaseName(), ref nestingEngine);
            if (nestingGroup != null && nestingGroup.Count() > 0)
            {
                context = SolrozoCamHelper.ToContext(_context.Context);
                // The machine is looked up by the new machine's Id. A machine that is not found
                // leaves both `cutMachine` and `melt` null, and the block below is skipped.
                cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(_context.Context), newCutMachine.Id);
                melt = cutMachine != null ? cutMachine.MachineEntity : null;
                var materialEntity = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(_context).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness));
                // The change is made only when both the grade-and-thickness material and the
                // machine are found. Otherwise the empty string is returned and nothing is
                // written.
                if (materialEntity != null && cutMachine != null)
                {
                    machineCuttingCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
                    var actcutNestingManager = ActcutNestingManager.Create();
                    // The same parameter object, holding the material, its default cutting
                    // condition and the machine entity Id, is applied to every nesting of the AGI.
                    var param = new ChangeNestingMachineData(context, materialEntity, machineCuttingCondition)
                    {
                        CutMachineId = melt.Id
                    };
                    ITransaction transaction = context.CreateTransaction();
                    IErrorMessageList messageList = null;
                    foreach (Nesting item in nestingEngine.NestingList)
                    {
                        // The first nesting with a machine sets the value; a missing one leaves it
                        // empty, so the next nesting is read.
                        if (cutMachineOfLamiera == string.Empty)
                        {
                            // The machine value is read before `ChangeNestingMachine` runs on this
                            // nesting.
                            cutMachineOfLamiera = item?.NestingProperty?.CutMachineEntity?.DefaultValue ?? string.Empty;
                        }

                        // All nestings are changed inside one transaction, which is committed only
                        // after the loop. An exception thrown before that point leaves the whole
                        // batch unsaved.
                        actcutNestingManager.ChangeNestingMachine(transaction, item.NestingEntity, param, ref messageList);
                        //Cancellazione file NC se esistente
                        string agiName = item.NestingEntity.GetFieldValueAsString("AGI_NAME");
                        // The NC result file is named after the nesting's `AGI_NAME` field with
                        // the `.i` extension. For `AGI_NAME` = `A1`, the path is `<met result
                        // path>/A1.i`.
                        string filePath = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{agiName}.i");

                        if (File.Exists(filePath))
                        {
                            // These files are deleted straight away on disk, outside the
                            // transaction, so they are gone even if the later save fails.
                            File.Delete(filePath);
                        }
                    }
                    transaction.Save();
                }
            }



            // This is the first non-empty machine value found across the nestings, or an empty
            // string when nothing was changed.
            return cutMachineOfLamiera;
        }

        /// <summary>
        /// Trova i nesting in una agi specifica
        /// </summary>
        /// <param name="baseAgiName"></param>
        /// <param name="nestingEngine"></param>
        /// <returns></returns>
        private IEnumerable<IEntity> FindNestingRefCount(string baseAgiName, ref INestingEngine nestingEngine)
        {
            var query = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(baseAgiName));
            if (query != null)
            {
                if (query.Count() > 0)
                {
                    // A caller may pass in an existing engine. It is reused, but it is still
                    // initialised again with this AGI's first entity.
                    if (nestingEngine == null)
                    {
                        nestingEngine = NestingEngine.Create();
                    }
                    try
                    {
                        nestingEngine.Init(SolrozoCamHelper.ToContext(_context.Context), query.First());
                        string result = null;
                        foreach (var entity in query)
                        {
                            // A message from `AddNesting` is raised but does not stop the loop, so
                            // the rest of the nestings are still added to the engine.
                            nestingEngine.AddNesting(entity, ref result);
                            if (!string.IsNullOrEmpty(result))
                            {
                                RaiseSolrozoCAMError(result);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, SolrozoMessage.SolrozoCAM_NESTING_REASSIGN_INSPECT.FormatWith(baseAgiName), "", false);
                        RaiseSolrozoCAMError(ex.Message);
                        // A null result tells the caller that the engine is incomplete, which is
                        // different from an AGI that has no nestings.
                        return null;
                    }
                }
            }
            // The entity sequence itself is returned, and it may be null or empty. The filled
            // engine reaches the caller only through the `ref` parameter.
            return query;
        }
        #endregion /Methods
    }
}
