/*
 * Reads the nestings stored under a file name through an Actcut nesting engine and wraps them as
 * INesting objects. It also lists entity ids for a chosen nesting stage, removes parts from
 * nestings and then deletes those parts, and moves nestings to another cut machine. The methods
 * that read nestings follow the same order: fetch the nesting entities for the name, create an
 * engine, Init it with the context and the first entity, add every entity, and only then read
 * NestingList. Edits are written through one transaction from the shared solrozoCamContext and
 * saved once after the loop. In the two methods with a try block, a caught exception is logged and
 * passed to RaiseSolrozoCAMError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad;
using Actcut.SolrozoCAMConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// Solrozo Cam Nesting  Manager.
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Implementation of ISolrozoCamNestingManager

        /// <summary>
        /// Recupera i nesting dell'Agi indicato.
        /// </summary>
        /// <param name="agiName">Name of the agi.</param>
        /// <returns>
        /// List of nestings
        /// </returns>
        public List<INesting> FindNestingList(string agiName)
        {
            // The converted sequence may be null, so it is checked before the engine is created.
            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiName));

            // With a null or empty sequence no engine is made, and the method returns the empty
            // list at the end.
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                Actcut.NestingManager.INestingEngine nestingEngine = Actcut.NestingManager.NestingEngine.Create();
                try
                {
                    // Init takes the first entity as its reference and must run before any
                    // AddNesting call.
                    nestingEngine.Init(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingEntities.First());
                    // The same error string is passed by ref to every AddNesting call, and any
                    // non-empty value is reported through RaiseSolrozoCAMError.
                    string error = string.Empty;
                    foreach (var nestingEntity in nestingEntities)
                    {
                        nestingEngine.AddNesting(nestingEntity, ref error);
                        if (!string.IsNullOrEmpty(error))
                        {
                            RaiseSolrozoCAMError(error);
                        }
                    }
                    // The nesting list is read only after all entities have been added, so it
                    // covers every nesting of the file.
                    var nestingList = nestingEngine.NestingList.ToList();
                    if (nestingList != null)
                    {
                        if (nestingList.Any())
                        {
                            var lista = new List<INesting>();
                            // Each engine nesting is wrapped in a Nesting object.
                            foreach (Actcut.NestingManager.INesting nesting in nestingList)
                                lista.Add(new Nesting(nesting));
                            return lista;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log text carries the file name. If RaiseSolrozoCAMError returns, control
                    // falls through to the empty list below.
                    Log.WriteLog(ex, "Metodo FindNestingList() " + agiName + " non trovato o errato", "", false);

                    RaiseSolrozoCAMError(ex.Message);
                }
            }
            return new List<INesting>();
        }


        /// <summary>
        /// Unlike FindNestingList, this returns null rather than an empty list when no nesting is
        /// found, and the isValid output is not read.
        /// </summary>
        public List<INesting> GetNestingStages(string agiName)
        {
			var nestingList = this.GetNestingEngineListFromName(agiName, out bool isValid);
            if (nestingList != null)
            {
                if (nestingList.Any())
                {
                    var lista = new List<INesting>();
                    foreach (Actcut.NestingManager.INesting nesting in nestingList)
                        lista.Add(new Nesting(nesting));
                    return lista;
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the wrapper entity to the underlying entity and reads the named field from it.
        /// </summary>
        public object GetFieldValue(string fieldName, IEntity entity)
        {
            return SolrozoCamHelper.ToEntity(entity).GetFieldValue(fieldName);
        }

        /// <summary>
        /// Each stage is mapped to an entity query: Nesting reads "NESTED" entities, NestedScrap
        /// reads "GENERATED" entities and NestedSheet reads the sheet entities. Any other stage
        /// leaves nestingRefs null and yields an empty list.
        /// </summary>
        public List<long> FindNestingRefList(string agiName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage nestingStage)
        {
            Wpm.Implement.Manager.IEntityList nestingRefs = null;
            var ret = new List<long>();

            switch (nestingStage)
            {
                case Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Nesting:
                    nestingRefs = this.GetEntityList("NESTED", agiName);
                    break;
                case Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.NestedScrap:
                    nestingRefs = this.GetEntityList("GENERATED", agiName);
                    break;
                case NestingStage.NestedSheet:
                    nestingRefs = this.GetSheetEntities(agiName);
                    break;
                default:
                    break;
            }

            if (nestingRefs == null)
            {
                return ret;
            }

            // Only the entity ids are kept, in the order the entity list gives them.
            return nestingRefs.Select(item => item.Id).ToList();
        }

        /// <summary>
        /// A null partGuidToRemove removes every nested part. The method returns false only when an
        /// exception is caught, and returns true when the file has no nestings.
        /// </summary>
        public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
        {
            SolrozoCamPartManager solrozoCamPartManager = null;
            PartStep partStep;

            List<string> partListToRemove = new List<string>();

            var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(this.GetNestingEntities(agiFileName));

            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                Actcut.NestingManager.INestingEngine nestingEngine = Actcut.NestingManager.NestingEngine.Create();
                try
                {
                    nestingEngine.Init(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingEntities.First());

                    foreach (var nestingEntity in nestingEntities)
                    {
                        // Unlike FindNestingList, this overload takes no error string, so add
                        // errors are not reported here.
                        nestingEngine.AddNesting(nestingEntity);
                    }


                    // The transaction is created before any edit; the engine saves into it and
                    // tra.Save commits it afterwards.
                    Wpm.Implement.Manager.ITransaction tra = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).CreateTransaction();

                    foreach (Actcut.NestingManager.Nesting nesting in nestingEngine.NestingList)
                    {

                        // Part sets are gathered in a separate list first, so no position is
                        // removed while NestedPartList is being iterated.
                        IList<Actcut.NestingManager.IPartSet> bradavanPartSetRemove = new List<Actcut.NestingManager.IPartSet>();
                        foreach (var item in nesting.NestedPartList)
                        {
                            if (partGuidToRemove != null)
                            {
                                // Parts are matched by item.Part.Name against the given list.
                                if (!partGuidToRemove.Contains(item.Part.Name))
                                {
                                    continue;
                                }
                            }

                            bradavanPartSetRemove.Add(item.Part.PartSet);
                            // A name is added once per nested item, so the same part can appear
                            // several times across positions and nestings.
                            partListToRemove.Add(item.Part.Name);

                        }

                        foreach (Actcut.NestingManager.IPartSet itemParSet in bradavanPartSetRemove)
                        {
                            // Positions are buffered as well, so NestingItemPositionList is not
                            // changed while it is enumerated.
                            IList<Actcut.NestingManager.INestingItemPosition> positionToRemove = new List<Actcut.NestingManager.INestingItemPosition>();

                            foreach (var itemPos in nesting.NestingItemPositionList)
                            {
                                // Matching is by PartSet Id, so every position of that part set is
                                // removed from this nesting.
                                if (itemPos.PartSet.Id == itemParSet.Id)
                                {
                                    positionToRemove.Add(itemPos);
                                }
                            }

                            foreach (var item in positionToRemove)
                            {
                                nesting.RemoveNestingItemPosition(item);
                            }
                        }
                    }

                    // Engine changes go into the transaction first, and tra.Save then commits
                    // them.
                    nestingEngine.Save(tra);
                    tra.Save();

                    // Parts are deleted only after the nesting edits have been committed.
                    if (partListToRemove != null && partListToRemove.Count > 0)
                    {

                        // A file name containing the tube paper-sheet code selects the tube part
                        // manager; any other name uses the plain part manager.
                        if (agiFileName.Contains(Actcut.SolrozoCAMConstants.TubeNestingConstants.TUBE_NESTING_PAPER_SHEET_CODE))
                        {
                            solrozoCamPartManager = new SolrozoCamTubePartManager(this.solrozoCamContext, null);
                        }
                        else
                        {
                            solrozoCamPartManager = new SolrozoCamPartManager(this.solrozoCamContext, null);
                        }

                        // Without deleteReference only the machinable parts go; with it every step
                        // of the part is deleted.
                        partStep = PartStep.MachinablePart;

                        if (deleteReference)
                        {
                            partStep = PartStep.All;
                        }

                        // Distinct keeps repeated names from being deleted twice: for names A, A
                        // and B, DeleteMachinablePart runs for A and for B.
                        foreach (var partCode in partListToRemove.Distinct())
                        {
                            solrozoCamPartManager.DeleteMachinablePart(partCode, partStep, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Metodo RemovePartListFromNesting() " + agiFileName + " non trovato o errato", "", false);

                    RaiseSolrozoCAMError(ex.Message);
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Returns the machine value of the first nesting that has one. It returns an empty string
        /// when there are no nestings, or when the machine or the material is not found. This
        /// method has no try block.
        /// </summary>
        public string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
        {
            Actcut.NestingManager.INestingEngine nestingEngine = null;
            Wpm.Implement.Manager.IContext newCont = null; ;
            Actcut.ActcutModelManager.ChangeNestingMachineData newData = null;
            Actcut.ActcutModelManager.IActcutNestingManager actcutNestingManager = null;

            Wpm.Implement.Manager.ITransaction tra = null;
            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList bradavanErr = null;

            string nameFile;

            string coll = string.Empty;

            // This engine is passed to GetNestingEntities by ref, which fills it with the nestings found.
            nestingEngine = Actcut.NestingManager.NestingEngine.Create();

            // The entity list is used only to check whether nestings exist; the loop below reads
            // the filled engine.
            var nestingEntities = this.GetNestingEntities(materialData.GetFileBaseName(), ref nestingEngine);

            if (nestingEntities != null && nestingEntities.Count() > 0)
            {

                newCont = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context);

                // sourceQualityCode holds the cut machine looked up by the new machine's Id.
                var sourceQualityCode = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), newCutMachine.Id);

                // If the machine is not found, cutMachineEntity is null, and nothing is changed
                // below.
                var cutMachineEntity = (sourceQualityCode != null) ? sourceQualityCode.MachineEntity : null;

                // The material entity is looked up from the material code and thickness of
                // materialData.
                Wpm.Implement.Manager.IEntity commezziaEntity = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(this.solrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));

                // This early return happens before any transaction is created, so nothing is
                // changed.
                if (commezziaEntity == null || sourceQualityCode == null)
                {
                    return coll;
                }

                // The cut condition used for the change is the machine's default condition for
                // this material.
                Wpm.Implement.Manager.IEntity cutCondition = sourceQualityCode.CutMachineInfo.GetDefaultCondition(commezziaEntity);


                newData = new Actcut.ActcutModelManager.ChangeNestingMachineData(newCont, commezziaEntity, cutCondition);
                newData.CutMachineId = cutMachineEntity.Id;

                tra = newCont.CreateTransaction();

                actcutNestingManager = Actcut.ActcutModelManager.ActcutNestingManager.Create();

                var csvToDelete = new List<string>();

                foreach (Actcut.NestingManager.Nesting nesting in nestingEngine.NestingList)
                {
                    // The first nesting with a machine is recorded. A null value is kept as
                    // String.Empty, so the next nesting's value is then read.
                    if (coll == String.Empty)
                    {
                        coll = nesting?.NestingProperty?.CutMachineEntity?.DefaultValue ?? String.Empty;
                    }

                    // Errors reported in bradavanErr are not checked, so the result file is deleted
                    // even if the change failed.
                    actcutNestingManager.ChangeNestingMachine(tra, nesting.NestingEntity, newData, ref bradavanErr);

                    // The RSCCBL field gives the base name of the result CSV for this nesting. A
                    // value of N001 gives N001.csv under the result path.
                    string fileCsv = nesting.NestingEntity.GetFieldValueAsString("RSCCBL");

                    nameFile = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), fileCsv + ".csv");
                    csvToDelete.Add(nameFile);
                }
                // Every machine change is committed together here, and the CSV files are deleted
                // only after the commit.
                tra.Save();

                // Files that do not exist are skipped, so a missing CSV causes no exception.
                foreach (var csvFile in csvToDelete)
                {
                    if (System.IO.File.Exists(csvFile))
                        System.IO.File.Delete(csvFile);
                }
            }
            // coll stays empty when no nesting carried a machine value.
            return coll;
        }
        #endregion



    }
}
