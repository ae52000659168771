/*
 * Looks up, reads and restores tube nestings for the CAM wrapper, working through the context
 * built from SolrozoCamContext. FindNestingTube merges two entity lists matched by name and, when
 * a machine id other than -1 is given, keeps only the entries whose 3D cell belongs to that
 * machine. ReadNestingTube walks each plate nesting of a material, gathers its tube entities and
 * program texts, and hands them to ParseSubNestings. GetMaterialDataAmperage maps materials to
 * their available cut conditions, reusing one machine lookup while the workshop id stays the same.
 * RestoreToCutNesting restores the matching nestings inside a single saved transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V410.R1;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Model;
using wk = Wpm.Schema.Kernel;
using Actcut.TubeModelManager;
using wi = Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Model;
using Actcut.TubeNestingManager;
using ValvoNia.Base;
using Actcut.ResourceModel;
using Solrozo.BaseUI.ErrorMessage;
using ValvoNia.Cad;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>Implementation du contrat ISolrozoCamTubeManager</summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// A cutMachineId of -1 means no machine filter, and any other value keeps only the
        /// entities whose 3D cell id is among the cells linked to that machine. The tubeName is
        /// matched with a Like condition, so it can match several entities.
        /// </summary>
        public IEntityList FindNestingTube(string tubeName, long cutMachineId)
        {
            wi.IContext context = null;
            wi.IEntityList nestingTubeEntityList = null;
            List<int> machineIdList = null;

            IEnumerable<wi.IEntity> cut3DCellEntityList = null;

            context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            machineIdList = new List<int>();
            // The 3D cell ids are collected only when a machine is given. If no cell matches that
            // machine, the list stays empty and the filter below removes every nesting.
            if (cutMachineId != -1)
            {
                cut3DCellEntityList = MachineManager.GetCut3DCellEntityList(context);
                if (cut3DCellEntityList != null && cut3DCellEntityList.Count() > 0)
                {
                    // Each cell whose machine field equals cutMachineId adds its Id32, and the
                    // filter below compares against this id set.
                    foreach (var cut3DCellEntity in cut3DCellEntityList.Where(entity => entity.GetFieldValueAsLong(bx.yx(12127)) == cutMachineId))
                    {
                        machineIdList.Add(cut3DCellEntity.Id32);
                    }
                }
            }
            nestingTubeEntityList = context.EntityManager.GetEntityList(bx.yx(12250), bx.yx(12082), wk.ConditionOperator.Like, tubeName);
            nestingTubeEntityList.Fill(false);
            // Entities of the second entity class are matched on the same field and name and
            // appended to the first list, so one result holds both kinds.
            var nestingBarEntityList = context.EntityManager.GetEntityList(bx.yx(12088), bx.yx(12082), wk.ConditionOperator.Like, tubeName);
            nestingBarEntityList.Fill(false);
            if (nestingBarEntityList != null && nestingBarEntityList.Count > 0)
            {
                foreach (var entity in nestingBarEntityList)
                {
                    nestingTubeEntityList.Add(entity);
                }
            }
            if (cutMachineId != -1)
            {
                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    // Entries to drop are collected first and removed afterwards, because removing
                    // from nestingTubeEntityList while enumerating it would break the loop. For
                    // example, with cells {4, 9}, entries with cell ids 4, 6 and 9 leave only the
                    // entries for 4 and 9.
                    var unusedCut3DCellList = new List<wi.IEntity>();
                    foreach (var entity in nestingTubeEntityList)
                    {
                        var nestingMachine3DCell_Id = (int)entity.GetFieldValueAsInt(bx.yx(12045));
                        if (!machineIdList.Contains(nestingMachine3DCell_Id))
                        {
                            unusedCut3DCellList.Add(entity);
                        }
                    }
                    if (unusedCut3DCellList.Count > 0)
                    {
                        unusedCut3DCellList.ForEach(entity => nestingTubeEntityList.Remove(entity));
                    }
                }
            }
            // The result is wrapped in the wrapper's EntityList type before it is returned.
            return new ImplementationSolrozoCam.EntityList(nestingTubeEntityList);
        }

        /// <summary>
        /// Raises an error and returns null when the material has no plate nestings. Otherwise the
        /// result comes from ParseSubNestings, using the tubes and program texts collected over
        /// every plate nesting.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {            
            if (materialData !=null && materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(bx.yx(4335)) + bx.yx(4343) + ValvoNia.Base.Traduction.TradWord(bx.yx(4347)));
                return null;
            }

            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(bx.yx(4297)) + bx.yx(4343) + ValvoNia.Base.Traduction.TradWord(bx.yx(4307)));

            bool is_multiple_nesting;
            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> tubeList = null;
            Dictionary<string, string> programTextList = new Dictionary<string, string>();

            wi.IContext context = null;
            INestingTubeEngine nestingTubeEngine = null;
            List<Actcut.TubeNestingManager.INestingTube> nestingTubeList = null;
            List<Wpm.Implement.Manager.IEntity> entityList = null;

            context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            entityList = new List<Wpm.Implement.Manager.IEntity>();

            foreach(var plateNesting in materialData.PlateNestings)
            { 
                // nestingTubeEngine is passed by ref, so the engine filled here is the one whose
                // NestingTubeList is read below. entityList is not cleared between plate nestings,
                // so it grows with each iteration and later steps also see the entities of earlier
                // plate nestings.
                var plateNestingEntityList = GetNestingTubeEntities(ref nestingTubeEngine, plateNesting.Name);
                if (plateNestingEntityList != null && plateNestingEntityList.Count > 0)
                {
                    entityList.AddRange(plateNestingEntityList);
                }

                // The name is cut at the first occurrence of the marker string, and a name without
                // it is used whole. For a name built as A, then the marker, then B, only A is
                // passed on to file marking and program export.
                string matchingStr = plateNesting.Name;
                if (matchingStr.Contains(bx.yx(4318)))
                {
                    matchingStr = matchingStr.Substring(0, matchingStr.IndexOf(bx.yx(4318)));
                }

                if (entityList != null && entityList.Count > 0)
                {
                    /// multiple nesting
                    RaiseSolrozoMessageEvent(string.Format(bx.yx(4128), entityList.Count));
                    nestingTubeList = nestingTubeEngine.NestingTubeList.ToList();

                    if (nestingTubeList != null && nestingTubeList.Any())
                    {
                        if (tubeList == null) { tubeList = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube>(); }

                        // Only the first tube of each plate nesting gets the flag set, so for
                        // three tubes the calls receive true, false, false.
                        is_multiple_nesting = true;
                        foreach (var tube in nestingTubeList)
                        {
                            AddFileMarking(context, matchingStr, tube, is_multiple_nesting);
                            tubeList.Add(new ImplementationSolrozoCam.NestingTube(tube));
                            is_multiple_nesting = false;
                        }
                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent(bx.yx(4154));
                }

                /// get program of the nesting
                RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(bx.yx(4113)) + bx.yx(4343) + ValvoNia.Base.Traduction.TradWord(bx.yx(4307)));
                // Program texts are keyed by name. A key already present keeps its first text, so
                // a repeat from a later plate nesting is ignored.
                var plateProgram = ExportTubePrograms(context, matchingStr, entityList, materialData.KeepSolrozoProgramName);
                if (plateProgram != null)
                {
                    foreach (var kp in plateProgram)
                    {
                        if (!programTextList.ContainsKey(kp.Key))
                        {
                            programTextList.Add(kp.Key, kp.Value);
                        }
                    }
                }
            }

            return ParseSubNestings(materialData, tubeList, true, programTextList);
        }
        /// <summary>
        /// Returns null when no material yields cut conditions. Materials whose machine or
        /// conditions cannot be found are reported through RaiseSolrozoCAMError and skipped.
        /// </summary>
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
        {
            SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
           var facility = -1;
          ICut3DMachine cut3DMachine = null;

            Dictionary<MaterialData, List<Tuple<int, string>>> matDataAmpList = null;

            foreach (MaterialData materialData in materialDataList)
            {
                // facility holds the WsId of the last successful lookup, so consecutive materials
                // of the same workshop reuse cut3DMachine. For example, WsIds 5, 5, 7 cause
                // lookups for the first and third material only.
                if (facility == -1 || materialData.WsId != facility)
                {
                    // On a failed lookup, facility is reset, so the next material looks up its
                    // machine again.
                    if (!FindSelectedMachine(materialData.WsName, out SolrozoCamCuttingMachine cuttingMachine, out cut3DMachine))
                    {
                        RaiseSolrozoCAMError(bx.yx(4772) + materialData.WsName + bx.yx(4798));
                        facility = -1;
                        continue;
                    }
                    ///  machine found Set workshop
                    facility = materialData.WsId;
                }

                if (cut3DMachine != null)
                {
                    if (!TryGetAvailableCutConditions(cut3DMachine, materialData, out List<Tuple<int, string>> materialDataAmperageList))
                    {
                        RaiseSolrozoCAMError(bx.yx(4745) + materialData.MaterialCode + bx.yx(4764) + materialData.WsName + bx.yx(4798));
                        continue;
                    }
                    else
                    {
                        if (matDataAmpList == null)
                        {
                            matDataAmpList = new Dictionary<MaterialData, List<Tuple<int, string>>>();
                        }

                        // A material already present keeps its first list of conditions.
                        if (!matDataAmpList.ContainsKey(materialData))
                        {
                            matDataAmpList.Add(materialData, materialDataAmperageList);
                        }
                    }
                }
            }

            return matDataAmpList;
        }

        /// <summary>
        /// Restore 3D Nesting Operations
        /// </summary>
        public void RestoreToCutNesting(wi.IContext contextSolrozoCam, string nestingName)
        {
            IActcutWorkshopTubeManager actcutWorkshopTubeManager = null;
            wi.ITransaction transaction = null;       
            IErrorMessageList errorList = null;

            // The to-cut nestings of the entity class that carry the nesting's name (code).
            IEnumerable<wi.IEntity> nestingTube = GetNestingTubeList(bx.yx(4683), nestingName);
            // Nothing is created or saved when no nesting matches. All restores share one
            // transaction, which is saved once after the loop, so the changes are stored together.
            if (nestingTube != null && nestingTube.Count() > 0)
            {                
               actcutWorkshopTubeManager = ActcutWorkshopTubeManager.Create();
               transaction = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).CreateTransaction();
               foreach (var nestingTubeEntity in nestingTube)
               {
                    // Each entity is restored with the step that updates the nested tube status,
                    // and the same errorList is passed by ref to every call.
                    actcutWorkshopTubeManager.RestoreToCutNestingTube(transaction, nestingTubeEntity, RestoreNestingTubeStep.UpdateNestedTubeStatus, null, ref errorList);
               }
               transaction.Save();
            }
        }
    }
}
