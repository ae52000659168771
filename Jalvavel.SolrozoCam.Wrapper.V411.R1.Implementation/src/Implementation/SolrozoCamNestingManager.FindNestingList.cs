/*
 * Reads the nestings (cutting plans) stored for an AGI name and either wraps them as interface
 * objects, lists the Ids of entities found under a given stage, strips chosen parts from them, or
 * moves them to another cutting machine. The methods that load several nestings all follow the
 * same pattern: fetch the nesting entities, create a nesting engine, initialise it with the
 * context and the first entity, then add every entity. Changes are written through a context
 * transaction that is saved once at the end. Errors are written to the log and passed to
 * RaiseSolrozoCAMError rather than thrown to the caller.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Solrozo.BaseUI.ErrorMessage;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using InterfaceSolrozoCam = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Trouve la liste des plans de découpe pour un AGI donné
        /// </summary>
        /// <returns>Liste de INesting</returns>
        public List<InterfaceSolrozoCam.INesting> FindNestingList(string agiName)
        {
            // The entity list is enumerated several times below (Count, First, foreach), so each
            // of those calls walks whatever ToEntityEnumerable returns.
            var agiEntityList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));

            if (agiEntityList != null && agiEntityList.Count() > 0)
            {
                INestingEngine engine = NestingEngine.Create();
                try
                {
                    // The engine is initialised with the first entity of the list, which is then
                    // added again by the loop like every other entity.
                    engine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), agiEntityList.First());
                    string format = null;
                    foreach (var agiEntity in agiEntityList)
                    {
                        // AddNesting reports a problem through the format string; a non-empty
                        // value is handed to RaiseSolrozoCAMError and the loop goes on with the
                        // next entity.
                        engine.AddNesting(agiEntity, ref format);
                        if (!string.IsNullOrEmpty(format))
                        {
                            RaiseSolrozoCAMError(format);
                        }
                    }


                    var list = engine.NestingList.ToList();
                    if (list != null)
                    {
                        if (list.Any())
                        {
                            var retList = new List<InterfaceSolrozoCam.INesting>();
                            foreach (INesting nesting in list)
                            {
                                // Each engine nesting is wrapped in the V411 Nesting class so
                                // callers only see the interface type.
                                retList.Add(new Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.Nesting(nesting));
                            }

                            return retList;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After logging and raising, execution falls through to the empty list at the
                    // end if RaiseSolrozoCAMError returns.
                    Log.WriteLog(ex, "Error while FindNestingList for " + agiName + " : ", "", false);
                    RaiseSolrozoCAMError(ex.Message);
                }
            }

            // Both a missing AGI and an engine with no nestings end here, so callers get an empty
            // list, never null, from this method.
            return new List<InterfaceSolrozoCam.INesting>();
        }

        /// <summary>
        /// Récupère les plans principaux et les restes pour un AGI donné
        /// </summary>
        public List<InterfaceSolrozoCam.INesting> GetNestingStages(string agiName)
        {
            // The out flag from GetNestingsOnActcut is discarded; only the returned nestings are
            // used.
            var nestingList = GetNestingsOnActcut(agiName, out bool _);

            if (nestingList != null && nestingList.Any())
            {
                var retList = new List<InterfaceSolrozoCam.INesting>();
                foreach (var nesting in nestingList)
                {
                    retList.Add(new Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.Nesting(nesting));
                }

                return retList;
            }

            // Unlike FindNestingList, this method returns null rather than an empty list when no
            // nesting is found, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Récupère la valeur d'un champ d'une entité
        /// </summary>
        public System.Object GetFieldValue(string fieldName, InterfaceSolrozoCam.IEntity entity)
        {
            // The interface entity is converted to the underlying entity, and the field is read by
            // name from it.
            return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
        }

        /// <summary>
        /// Récupère la liste des références de pièces d'un plan de découpe donné
        /// </summary>
        public List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage)
        {
            IEntityList list = null;
            // Each stage maps to the parent constant handed to FindParts: Nesting and Cutting use
            // constants from Constants.Nesting, TheoricalNesting uses the one from
            // Constants.TheoricalNesting.
            switch (nestingStage)
            {
                case SolrozoConstants.PlateNesting.NestingStage.Nesting:
                    {
                        list = FindParts(Constants.Nesting.PARENT_NESTING, agiName);
                        break;
                    }
                case SolrozoConstants.PlateNesting.NestingStage.TheoricalNesting:
                    {
                        list = FindParts(Constants.TheoricalNesting.PARENT_THEORICALNESTING, agiName);
                        break;
                    }
                case SolrozoConstants.PlateNesting.NestingStage.Cutting:
                    {
                        list = FindParts(Constants.Nesting.PARENT_LASERCUTTING, agiName);
                        break;
                    }
            }
            // Only the Id of each entity found is kept, in the order FindParts returns them.
            return list.Select(item => item.Id).ToList();
        }

        /// <summary>
        /// Retire les références de pièces d'une liste donnée du plan de découpe
        /// </summary>
        public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
        {
            SolrozoCamPartManager mPart;
            PartStep step = PartStep.MachinablePart;
            var partNameToDelete = new List<string>();
            // Nothing is removed when no nesting entity exists for the AGI, and the method still
            // returns true.
            var agiEntityList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiFileName));

            if (agiEntityList != null && agiEntityList.Count() > 0)
            {
                INestingEngine nestingEngine = NestingEngine.Create();
                try
                {
                    nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), agiEntityList.First());

                    foreach (var agiEntity in agiEntityList)
                    {
                        // This overload of AddNesting takes no format string, so problems while
                        // loading are not reported here.
                        nestingEngine.AddNesting(agiEntity);
                    }

                    ITransaction t = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).CreateTransaction();
                    foreach (Nesting nesting in nestingEngine.NestingList)
                    {
                        IList<IPartSet> partSetList = new List<IPartSet>();
                        foreach (INestedPart nestedPart in nesting.NestedPartList)
                        {
                            // A null partGuidToRemove means no filter: every nested part of every
                            // nesting is removed; otherwise only parts whose Name is in the list
                            // are taken.
                            if (partGuidToRemove != null)
                            {
                                if (!partGuidToRemove.Contains(nestedPart.Part.Name))
                                {
                                    continue;
                                }
                            }
                            // Part sets are gathered first and positions removed in a second pass,
                            // so the position list is not changed while it is being enumerated.
                            partSetList.Add(nestedPart.Part.PartSet);
                            partNameToDelete.Add(nestedPart.Part.Name);
                        }

                        foreach (IPartSet partSet in partSetList)
                        {
                            IList<INestingItemPosition> npList = new List<INestingItemPosition>();

                            // A part set can have several positions in one nesting; all positions
                            // whose part set Id matches are collected before any is removed.
                            foreach (INestingItemPosition np in nesting.NestingItemPositionList)
                            {
                                if (np.PartSet.Id == partSet.Id)
                                {
                                    npList.Add(np);
                                }
                            }
                            foreach (INestingItemPosition npItem in npList)
                            {
                                nesting.RemoveNestingItemPosition(npItem);
                            }
                        }
                    }
                    // The engine writes its changes into transaction t, and t.Save then commits
                    // them; parts are deleted only after this commit.
                    nestingEngine.Save(t);
                    t.Save();

                    if (partNameToDelete != null && partNameToDelete.Count > 0)
                    {
                        mPart = new SolrozoCamPartManager(_solrozoCamContext, null);


                        // deleteReference widens the deletion from the machinable part step to
                        // PartStep.All.
                        if (deleteReference)
                        {
                            step = PartStep.All;
                        }
                        // The same part name can be gathered from several nested parts or
                        // nestings; for example names [A, A] from two nestings lead to a single
                        // delete call for A.
                        foreach (var partname in partNameToDelete.Distinct())
                        {
                            mPart.DeleteMachinablePart(partname, step, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Error while RemovePartListFromNesting for " + agiFileName + " : ", "", false);
                    RaiseSolrozoCAMError(ex.Message);
                    // Any failure while loading, editing, saving or deleting returns false after
                    // logging; parts already handled are not restored by this method.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Permet de changer de machine de découpe
        /// </summary>
        public string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
        {
            INestingEngine nestingEngine = NestingEngine.Create();
            string cutMachineName = string.Empty;

            // The engine is filled by GetNestingEntitiesWithEngine through the ref parameter; when
            // no entity is found the method returns the empty machine name.
            if (GetNestingEntitiesWithEngine(materialData.GetFileBaseName(), ref nestingEngine)?.Count() > 0)
            {
                Wpm.Implement.Manager.IContext context = SolrozoCamHelper.ToContext(_solrozoCamContext.Context);
                ICutMachine cutMachine = MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), newCutMachine.Id);
                IEntity cutMachineEntity = cutMachine != null ? cutMachine.MachineEntity : null;
                // The material is looked up from the grade code and thickness in materialData; the
                // two boolean arguments are passed as true and false.
                IEntity material = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(_solrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
                if (material != null && cutMachine != null)
                {
                    // Material and cutMachine are both null-checked above, so an unknown
                    // newCutMachine.Id changes nothing.
                    IEntity defaultContition = cutMachine.CutMachineInfo.GetDefaultCondition(material);
                    // One ChangeNestingMachineData, built from the material and the machine's
                    // default condition for it, is shared by every nesting changed below.
                    ChangeNestingMachineData data = new ChangeNestingMachineData(context, material, defaultContition)
                    {
                        CutMachineId = cutMachineEntity.Id
                    };
                    IActcutNestingManager mgr = ActcutNestingManager.Create();
                    ITransaction transaction = context.CreateTransaction();
                    IErrorMessageList messageList = null;
                    foreach (Nesting nesting in nestingEngine.NestingList)
                    {
                        // The returned value is read from the first nesting that has a non-empty
                        // CutMachineEntity default value, before that nesting is changed, so later
                        // nestings do not overwrite it.
                        if (cutMachineName == string.Empty)
                        {
                            cutMachineName = nesting?.NestingProperty?.CutMachineEntity?.DefaultValue ?? string.Empty;
                        }
                        // messageList is passed by ref and shared across all nestings, so it can
                        // gather messages from each ChangeNestingMachine call.
                        mgr.ChangeNestingMachine(transaction, nesting.NestingEntity, data, ref messageList);
                        string nestingName = nesting.NestingEntity.GetFieldValueAsString("nestingName");
                        // For each changed nesting, a picture named "<nestingName>-p.jpg" in the
                        // result path is deleted if it exists.
                        string picFilePath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), nestingName + "-p.jpg");
                        if (File.Exists(picFilePath))
                        {
                            File.Delete(picFilePath);
                        }
                    }
                    // All nesting changes are committed together in one transaction after the
                    // loop; the picture files are deleted earlier, during the loop.
                    transaction.Save();
                }
            }

            return cutMachineName;
        }
    }
}
