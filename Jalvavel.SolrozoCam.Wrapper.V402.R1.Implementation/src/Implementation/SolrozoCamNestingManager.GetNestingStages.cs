/*
 * Exposes the nestings of a nesting file in several ways: as wrapper objects, as entity id lists
 * chosen by nesting stage, and as the input for two batch edits. One edit removes parts from the
 * nestings and the other moves the nestings to another cutting machine. Both edits load every
 * nesting entity of the file into one nesting engine, which is initialised from the first entity.
 * They change the nestings inside a single transaction from the shared context and save that
 * transaction once. Failures are logged and reported through RaiseSolrozoCAMError rather than
 * thrown to the caller.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WpmEntities = Wpm.Implement.Manager.IEntityList;
using WpmIContext = Wpm.Implement.Manager.IContext;
using WpmIEntity = Wpm.Implement.Manager.IEntity;
using WpmITransaction = Wpm.Implement.Manager.ITransaction;
using ICutMachine = Actcut.ResourceManager.ICutMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamNestingManager
    {

        /// <summary>
        /// Wraps each loaded nesting in an ImplementationSolrozoCam.Nesting, keeping the order in
        /// which GetNestingList returns them.
        /// </summary>
        public List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> GetNestingStages(string agiName)
        {
            // GetNestingList returns null when loading fails and an empty sequence when the file
            // has no nestings; both give null here.
            var nestings = GetNestingList(agiName, out _);
            if (nestings != null && nestings.Any())
            {
                // Créer une liste pour les imbrications résultantes
                var nestingDatas = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting>();

                foreach (var nv in nestings)
                {
                    nestingDatas.Add(new ImplementationSolrozoCam.Nesting(nv));
                }
                return nestingDatas;
            }
            return null;
        }
        /// <summary>
        /// Converts the entity to the underlying Wpm entity before reading the field, so the field
        /// name must exist on that entity's class.
        /// </summary>
        public object GetFieldValue(string fieldName, IEntity entity)
        {
            return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
        }
        #region Find

        /// <summary>
        /// Picks the entity class from the stage, queries the nestings of the file in that class
        /// and returns only their ids; a stage that queries nothing yields an empty list, never
        /// null.
        /// </summary>
        public List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage)
        {
            WpmEntities nestings = null;
            List<long> entities =
                new List<long>();
            switch (nestingStage)
            {
                // Unlisted stages fall through to the same plate nesting class as Appeared and
                // NestingPlan.
                default:
                case SolrozoConstants.PlateNesting.NestingStage.Appeared:
                case SolrozoConstants.PlateNesting.NestingStage.NestingPlan:
                    nestings = FindNestingEntities(DbDefinition.VBAName.PlateNesting_classname, agiName); ;
                    break;
                case SolrozoConstants.PlateNesting.NestingStage.NestingPlanForSDF:
                    nestings = FindNestingEntities(DbDefinition.VBAName.PlateNesting_Plan_classname, agiName);
                    break;
                case SolrozoConstants.PlateNesting.NestingStage.NestedInSDF:
                    nestings = FindNestingEntities(DbDefinition.VBAName.PlateNesting_classname, agiName);
                    break;
                // Nothing leaves nestings null, so the empty list is returned below.
                case SolrozoConstants.PlateNesting.NestingStage.Nothing:
                    break;
            }
            if (nestings == null)
                return entities;
            return nestings.Select(item => item.Id).ToList();
        }
        #endregion

        #region Remove nestings
        /// <summary>
        /// Removes matching parts from every nesting of the file, saves that change, and then
        /// deletes the removed parts as machinable parts.
        /// </summary>
        public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
        {
            List<string> partListWanaRemove  = new List<string>();
            var nestings = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiFileName));
            if (nestings != null && nestings.Count() > 0)
            {
                INestingEngine _nestingEngine = Actcut.NestingManager.NestingEngine.Create();
                try
                {
                    // The engine takes its context and set-up from the first nesting, so all
                    // nestings of the file are handled by one engine instance.
                    _nestingEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context),nestings.First());
                    foreach (var nesting in nestings)
                        _nestingEngine.AddNesting(nesting);
                    WpmITransaction __transaction = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).CreateTransaction();
                    foreach (Nesting nesting in _nestingEngine.NestingList)
                    {
                        IList<IPartSet> toRemovePartSetList = new List<IPartSet>();
                        foreach (INestedPart nestedPart in nesting.NestedPartList)
                        {
                            // A null guid list means every nested part is removed; otherwise parts
                            // whose name is not in the list are skipped.
                            if(partGuidToRemove != null)
                            {
                                if (!partGuidToRemove.Contains(nestedPart.Part.Name))
                                    continue;
                            }
                            toRemovePartSetList.Add(nestedPart.Part.PartSet);
                            partListWanaRemove.Add(nestedPart.Part.Name);
                        }
                        // Positions are gathered into a separate list first and removed
                        // afterwards, so the nesting's position list is not changed while it is
                        // being enumerated.
                        foreach (IPartSet toRemovePartSet in toRemovePartSetList)
                        {
                            IList<INestingItemPosition> nestedPartList = new List<INestingItemPosition>();
                            foreach (INestingItemPosition nestingItemPosition in nesting.NestingItemPositionList)
                                if (nestingItemPosition.PartSet.Id == toRemovePartSet.Id)
                                    nestedPartList.Add(nestingItemPosition);
                            foreach (INestingItemPosition nestedPart in nestedPartList)
                                nesting.RemoveNestingItemPosition(nestedPart);
                        }
                    }
                    // The engine writes its changes into the transaction, and only the following
                    // Save commits them.
                    _nestingEngine.Save(__transaction);
                    __transaction.Save();
                    if (partListWanaRemove != null && partListWanaRemove.Count > 0)
                    {
                        SolrozoCamPartManager partManager =
                    new SolrozoCamPartManager(SolrozoCamContext, null);
                        // ToProduce is the default; when deleteReference is set, PartAndReference
                        // is used so that the reference is deleted together with the part.
                        PartStep step = PartStep.ToProduce;
                        if(deleteReference) 
                             step = PartStep.PartAndReference;
                        // Distinct stops a part that was nested in several nestings from being
                        // deleted more than once. The deletions run after the transaction was
                        // saved, so if one of them throws, the removals stay committed but false
                        // is returned.
                        foreach (var part in partListWanaRemove.Distinct())
                        {
                            partManager.DeleteMachinablePart(part, step);
                        }
                    }
                   
                   
                }
                catch (Exception e)
                {

                    Log.WriteLog(e, $"Erreur dans la suppression des pièces du fichier {agiFileName}", "");
                    RaiseSolrozoCAMError(e.Message);
                    return false;
                }

            }
            // True is returned unless an error was raised, including when the file has no nestings.
            return true ;
        }
        #endregion
        #region Templates.



        /// <summary>
        /// Moves the nestings of a material file to another cutting machine and deletes their work set files.
        /// </summary>
        /// <returns>The "printer profile"</returns>
        public string ChangeNestingWS( MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
        {
            INestingEngine __nestingEngine = Actcut.NestingManager.NestingEngine.Create();
            var context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            // The machine is looked up by the wrapper machine's Id; a null result later skips the
            // whole change.
            ICutMachine __cutMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), newCutMachine.Id);
            // FindNestingList fills the engine through the ref parameter. A null result (load
            // error) and an empty result both count as zero and return an empty profile.
            if ((FindNestingList(materialData.GetFileBaseName(), ref __nestingEngine)?.Count() ?? 0) <= 0)
                return string.Empty;

            WpmIEntity __machineEntity = __cutMachine == null ? null : __cutMachine.MachineEntity;
            // The material comes from the file's grade and thickness, and its default cut
            // condition on the new machine is used for every nesting.
            var entityMateriel = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(SolrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true));
            string __printerProfile = string.Empty;

            // If either the material or the machine is missing, nothing is changed and the empty
            // profile is returned.
            if (entityMateriel != null && __cutMachine != null)
            {
                WpmIEntity __cutMachineCondition = __cutMachine.CutMachineInfo.GetDefaultCondition(entityMateriel);
                IActcutNestingManager __nestingManager = Actcut.ActcutModelManager.ActcutNestingManager.Create();
                ChangeNestingMachineData __changeCutMachineData = new ChangeNestingMachineData(context,
                    entityMateriel,
                    __cutMachineCondition)
                { CutMachineId = __machineEntity.Id };
                var __transaction = context.CreateTransaction();
                IErrorMessageList __errorMessageList = null;
                foreach (Nesting __alreadyInitNesting in __nestingEngine.NestingList)
                {
                    // The profile is read before ChangeNestingMachine runs, so it is the machine
                    // default of the first nesting that has a non-empty one, taken from its
                    // current machine.
                    if (__printerProfile == string.Empty)
                        __printerProfile = __alreadyInitNesting?.NestingProperty?.CutMachineEntity?.DefaultValue ?? string.Empty;
                    __nestingManager.ChangeNestingMachine(__transaction,
                        __alreadyInitNesting.NestingEntity,
                        __changeCutMachineData,
                        ref __errorMessageList);
                    {
                         // The work set file name is the nesting's WorkSetUsed field value
                         // followed by the work set suffix, placed in the result folder. It is
                         // deleted right away, before the transaction is saved.
                         var workSetFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(),
                            $"{__alreadyInitNesting.NestingEntity.GetFieldValueAsString(DbDefinition.Keyname.PlateNesting_WorkSetUsed)}{SolrozoConstants.PlateNesting.workSetName}");
                        if (File.Exists(workSetFilePath))
                            File.Delete(workSetFilePath);
                    }
                }
                // One save commits the machine change for all nestings together.
                __transaction.Save();
            }
            return __printerProfile;
        }
        #endregion

        #region Private methods.


        /// <summary>
        /// Returns the file's nesting entities after adding each one to the given engine, or
        /// creating a new engine when the reference is null. Callers must pass the engine by ref to
        /// receive the loaded nestings.
        /// </summary>
        private IEnumerable<WpmIEntity> FindNestingList(string fileName, ref INestingEngine pNestingEngine)
        {


            IEnumerable<WpmIEntity> nestings = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(fileName));
            if (nestings != null && nestings.Count() > 0)
            {
                try
                {

                    if (pNestingEngine is null)
                    {
                        pNestingEngine = Actcut.NestingManager.NestingEngine.Create();
                    }
                    // Init uses the first entity, so it needs a non-empty sequence, which the
                    // Count check guarantees.
                    pNestingEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestings.First());
                    String __nestingErrorMessageList = null;
                    foreach (var nesting in nestings)
                    {
                        // A non-empty message from AddNesting is reported but does not stop
                        // loading the remaining nestings.
                        pNestingEngine.AddNesting(nesting, ref __nestingErrorMessageList);
                        if (!string.IsNullOrEmpty(__nestingErrorMessageList))
                            RaiseSolrozoCAMError(__nestingErrorMessageList);
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, $"Erreur dans la récupération des imbriques du fichier {fileName}", "");
                    RaiseSolrozoCAMError(e.Message);
                    return null;
                }


            }
            // Null or empty entity sequences are returned as they are, without touching the
            // engine.
            return nestings;
        }
        #endregion
    }
}
