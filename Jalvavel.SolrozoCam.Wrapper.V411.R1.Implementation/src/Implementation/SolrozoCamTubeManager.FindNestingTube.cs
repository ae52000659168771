/*
 * Finds tube nestings by name, optionally limited to one cut machine, and reads the tube nestings
 * behind each plate nesting of a material. Reading extracts G-code per tube and collects
 * resource-file folders before handing everything to ProcessNestings. It also gathers condition
 * tuples per material, grouped by workshop machine, and restores cut nestings inside one
 * transaction. Each method builds its own context from SolrozoCamContext.Context, except the
 * restore, which uses this.camContext.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ps = Jalvavel.Solrozo.Base.Model;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using Actcut.NestingManager;   //      Actcut.NestingManager.dll 
using Actcut.ResourceManager; ///   Actcut.ResourceManager.dll 
using Solrozo.BaseUI.ErrorMessage;  // Solrozo.BaseUI.dll 
using Wpm.Schema.Kernel; /// Wpm.Schema.Kernel.dll 
using Actcut.TubeNestingManager;
using Actcut.TubeModelManager;
using Wpm.Implement.Manager;
using System.Reflection;
using Wpm.Implement.ComponentEditor;
using Actcut.SolidIdentifierManager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager, IDisposable
    {
        #region Find Tube
        /// <summary>
        ///  find nesting tube by project name
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList FindNestingTube(string tubeName,long cutMachineId)
        {
            Wpm.Implement.Manager.IContext ctx = Jalvavel.SolrozoCam.Wrapper.V411.R1.SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            IEntityList nestingTubeEntityList = null;

            IEntityList portionNestingEntityList = null;

            IEnumerable<IEntity> machineList = null;

            List<int> cutNestingIdList=new List<int>();

            // A cutMachineId of -1 means no machine filter, and every nesting found by name is
            // returned.
            if (cutMachineId != -1)
            {
                // Only machines whose Id equals cutMachineId contribute their Id32 to the filter
                // list. If none match, the list stays empty and the later filter removes every
                // nesting found.
                machineList = Actcut.ResourceManager.MachineManager.GetCut3DCellEntityList(ctx);

                if (machineList != null && machineList.Count() > 0)
                {
                    foreach (var machine in machineList.Where(machine => machine.Id == cutMachineId))
                    {
                        cutNestingIdList.Add(machine.Id32);
                    }               
                     
                }
            }

            // Nestings of one entity type are queried where the same field equals tubeName.
            // Fill(false) loads them before they are enumerated or extended.
            nestingTubeEntityList = ctx.EntityManager.GetEntityList(bx.yx(21644), bx.yx(21601), ConditionOperator.Equal, tubeName);
        
            nestingTubeEntityList.Fill(false);

            // A second entity type is queried with the same field and name. Its results are
            // appended to the first list, so the returned list mixes both kinds.
            portionNestingEntityList = ctx.EntityManager.GetEntityList(bx.yx(21574), bx.yx(21601), ConditionOperator.Equal, tubeName);
            portionNestingEntityList.Fill(false);

            if (portionNestingEntityList != null && portionNestingEntityList.Count > 0)
            {
                foreach (var portionNesting in portionNestingEntityList)
                {
                    nestingTubeEntityList.Add(portionNesting);
                }        
            }

            if (cutMachineId != -1)
            {
                if(nestingTubeEntityList != null && nestingTubeEntityList.Count >0)
                {
                    // Removals are collected first and applied after the loop, because removing
                    // from the list while enumerating it would break the enumeration.
                    List<IEntity> entityTubeToRemove = new List<IEntity>();
                    foreach(var nestingTube in nestingTubeEntityList)
                    {
                         // Only reached when a machine is given; any nesting whose machine field
                         // differs from the collected Id32 values is dropped.
                         var cutNestingId = nestingTube.GetFieldValueAsInt(bx.yx(21936));  
                         if(!cutNestingIdList.Contains(cutNestingId))
                            entityTubeToRemove.Add(nestingTube);
                    }
                    if(entityTubeToRemove.Count >0)
                    {
                        entityTubeToRemove.ForEach(item => nestingTubeEntityList.Remove(item));
                    }
                }
            }
            // The filtered native list is wrapped in the wrapper's EntityList type for the
            // interface.
            return new Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.EntityList(nestingTubeEntityList);

        }
        #endregion
        #region Read NestingTube
   
        /// <summary>
        /// Read NestingTube
        /// </summary>
        public List<ps.PlateNesting> ReadNestingTube(ps.MaterialData materialData)
        {
            Wpm.Implement.Manager.IContext ctx = null;
            Actcut.TubeNestingManager.INestingTubeEngine nestingTubeEngine = null;
            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> nestingTubeList = null;
            List<IEntity> nestingTubeEntityList = null;
            Dictionary<string, string> dicIdNestingFolder = null;

            // An empty PlateNestings collection is reported as an error and gives null, before any
            // context or engine work starts.
            if (materialData != null)
            {
                if (materialData.PlateNestings.Count == 0)
                {
                    RaiseSolrozoCAMError(ValvoNia.Base.Traduction.TradWord(bx.yx(22303)) + bx.yx(22295) + ValvoNia.Base.Traduction.TradWord(bx.yx(20617)));
                    return null;
                }
            }
         
            RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(bx.yx(20978)) + bx.yx(22295) + ValvoNia.Base.Traduction.TradWord(bx.yx(20936)));          
         
            ctx = Jalvavel.SolrozoCam.Wrapper.V411.R1.SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
            nestingTubeEngine = null; 
            nestingTubeEntityList = new List<IEntity>();
            nestingTubeList = null;
            // The folder map collects entries across all plate nestings; on a duplicate key the
            // first value wins (see below).
            dicIdNestingFolder = new Dictionary<string, string>();

            foreach (ps.PlateNesting nestingCut in materialData.PlateNestings)
            {
                // get all nesting tube for this project
                List<IEntity> bradavanNestingTubesRaj = GetNestingTubeEntityList(ref nestingTubeEngine, nestingCut.Name);

                // GetNestingTubeEntityList takes the engine by ref and may assign it; the engine
                // read at the NestingTubeList step is whatever that call left. Entities from every
                // plate nesting so far accumulate in nestingTubeEntityList, so later counts and
                // calls see the running total.
                if (bradavanNestingTubesRaj != null && bradavanNestingTubesRaj.Count > 0)
                {
                    nestingTubeEntityList.AddRange(bradavanNestingTubesRaj);
                }
                // special for tube nesting 
                // remove the last number to found directory
                string idPieceToReport = nestingCut.Name; ///  First_3_25_N2_P1

                // The name is cut at the first occurrence of the separator string, keeping only
                // the part before it. A name without the separator is used whole as the report id.
                if (idPieceToReport.Contains(bx.yx(20923)))
                {
                    idPieceToReport = idPieceToReport.Substring(0, idPieceToReport.IndexOf(bx.yx(20923)));
                }
                /// load arround piece
                ///// add arround piece to collection
                if (nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
                {
                    // The count reported is cumulative over all plate nestings processed so far,
                    // not just the current one.
                    RaiseSolrozoMessageEvent(string.Format(bx.yx(20918), nestingTubeEntityList.Count));
     
                    List<Actcut.TubeNestingManager.INestingTube> bradavanNestingTubeList = nestingTubeEngine.NestingTubeList.ToList();

                    if (bradavanNestingTubeList != null && bradavanNestingTubeList.Any())
                    {
                        if (nestingTubeList == null)
                        {
                            nestingTubeList = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube>();
                        }

                        // firstNesting is reset for each plate nesting, so ExtractGCode gets true
                        // only for the first engine tube of each pass.
                        bool firstNesting = true;
                        foreach (Actcut.TubeNestingManager.INestingTube nestingTube in bradavanNestingTubeList)
                        {
                           ExtractGCode(ctx, idPieceToReport, nestingTube, firstNesting);
                           // Each native tube is wrapped and appended. If no pass finds any tube,
                           // nestingTubeList stays null and is passed to ProcessNestings as null.
                           nestingTubeList.Add(new Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam.NestingTube(nestingTube));

                            firstNesting = false;
                        }

                    }
                }
                else
                {
                    RaiseSolrozoMessageEvent(bx.yx(20858));
                }
                //// end of special tube

                RaiseSolrozoMessageEvent(ValvoNia.Base.Traduction.TradWord(bx.yx(21426)) + bx.yx(22295) + ValvoNia.Base.Traduction.TradWord(bx.yx(20936)));



                Dictionary<string, string> dicTemp = null;
                // The cumulative entity list and the truncated id go to the database lookup,
                // together with the material's KeepSolrozoProgramName flag.
                dicTemp = SetSolrozoRscFileListFromDatabase(ctx, idPieceToReport, nestingTubeEntityList, materialData.KeepSolrozoProgramName);

                if (dicTemp != null)
                {
                    foreach (var rec in dicTemp)
                    {             
                        // Keys already present are skipped, so a later plate nesting cannot
                        // overwrite a folder recorded earlier.
                        if (!dicIdNestingFolder.ContainsKey(rec.Key))
                        {
                            dicIdNestingFolder.Add(rec.Key, rec.Value);
                        }
                    }


                }
            }

            // All wrapped tubes and the merged folder map go to ProcessNestings with the flag set
            // to true, and its result is returned.
            return ProcessNestings(materialData, nestingTubeList, true, dicIdNestingFolder);
            

        }

        #endregion

        #region Background amperage
        public Dictionary<ps.MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(
            List<ps.MaterialData> materialDataList)
        { 
            // machineId caches the WsId of the last successful machine lookup. Consecutive
            // materials on the same workshop reuse the same machine. For WsIds 3, 3, 5, lookups
            // happen only for the first and third items.
            int machineId = -1; 
            

            ICut3DMachine machine = null;

            Dictionary<ps.MaterialData, List<Tuple<int, string>>> returnValue = null;

            Wpm.Implement.Manager.IContext ctx = Jalvavel.SolrozoCam.Wrapper.V411.R1.SolrozoCamHelper.ToContext(SolrozoCamContext.Context);

            foreach (ps.MaterialData materialData in materialDataList)
            {
                // With -1 a lookup is always forced, whether at the start or after a failed
                // lookup.
                if (machineId == -1 || materialData.WsId != machineId)  
                {
                    SolrozoCamCuttingMachine cuttingMachine;

                    // On failure machineId is reset and the loop continues, so the next item
                    // looks up its machine again.
                    if (!GetCurrentCuttingMachine(materialData.WsName, out cuttingMachine, out machine))
                    {
                        RaiseSolrozoCAMError(bx.yx(23851) + materialData.WsName + bx.yx(24296));  

                        machineId = -1;
                        continue;
                    }
                    
                    machineId = materialData.WsId;  
                }

                // machine keeps the value from the most recent GetCurrentCuttingMachine call that
                // reached this point.
                if (machine != null)
                {
                    List<Tuple<int, string>> tupleList;

                    // GetCondition fills the tuple list for this material on the machine. On
                    // failure an error naming the material code and workshop is raised, and the
                    // material is left out of the result.
                    if (!GetCondition(machine, materialData, out tupleList))
                    {
                        RaiseSolrozoCAMError(bx.yx(24064) + materialData.MaterialCode + bx.yx(24085) + materialData.WsName + bx.yx(24296));
                        continue;
                    }

                    // The dictionary is created lazily. Empty input, or input where every material
                    // fails, returns null rather than an empty dictionary.
                    if (returnValue == null)
                    {
                        returnValue = new Dictionary<ps.MaterialData, List<Tuple<int, string>>>();
                    }

                    // A material already present as a key keeps its first tuple list; later
                    // duplicates are ignored.
                    if (!returnValue.ContainsKey(materialData))
                    {
                        returnValue.Add(materialData, tupleList);
                    }
                }
            }

            return returnValue;
            
        }
        #endregion 

        #region RestoreToCutNesting
        public void RestoreToCutNesting(Wpm.Implement.Manager.IContext contextSolrozoCam, string nestingName)
        {
         // One workshop tube manager is created per call and used to restore every cut nesting
         // found.
         var   actSH= Actcut.TubeModelManager.ActcutWorkshopTubeManager.Create();
           
            
            // get all cut nesting for  specific context for a user 
            IEnumerable<IEntity> cutNestingList = GetNestEntityList(bx.yx(24539), nestingName);

            if (cutNestingList != null && cutNestingList.Count() > 0)
            {
                  // A single transaction covers all restores and is created only when at least one
                  // cut nesting was found.
                  ITransaction ts = Jalvavel.SolrozoCam.Wrapper.V411.R1.SolrozoCamHelper.ToContext(this.camContext.Context).CreateTransaction();
                // One error list is passed by ref to every restore call, so messages from all
                // nestings end up in the same list.
                IErrorMessageList bradavan = null;
                foreach (IEntity cutNesting in cutNestingList)
                {
                        // Each cut nesting is restored with the UpdateNestedTubeStatus step inside
                        // the shared transaction.
                        actSH.RestoreToCutNestingTube(ts, cutNesting, RestoreNestingTubeStep.UpdateNestedTubeStatus, null, ref bradavan);
                   
                   
                }
                // Save runs once after the loop, so all restored nestings are committed together.
                ts.Save();
            }
        }
        #endregion
    }
}
