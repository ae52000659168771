/*
 * Looks up tube parts and tube nestings in the SolrozoCAM context and reads tube nesting results
 * back as PlateNesting objects. FindReferenceTube and FindNestingTube share one pattern: when a
 * machine id other than -1 is given, they first collect the ids of the 3D cut cells whose machine
 * field equals it, then use that id set to pick or filter entities fetched by part id or by tube
 * name. ReadNestingTube walks each plate nesting. For each one it releases parts through
 * CompareTube with one shared engine, clears tube preview images and synchronizes program lists,
 * then hands the gathered tubes and file map to GetNestings. FindReferenceTube and ReadNestingTube
 * catch exceptions and report them through RaiseSolrozoCAMError instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base.Enums;

using Jalvavel.Solrozo.Base;


using Jalvavel.Solrozo.Base.Model;



using System.Windows.Forms;





#region ACTCUT


using Actcut.ResourceManager;
using Wpm.Implement.Manager;
using Actcut.NestingManager;
using Actcut.CommonModelManager;
using Actcut.SolrozoCAMConstants;
using static Wpm.Implement.Manager.EntityManager;
using static Wpm.Schema.Kernel.ConditionOperator;
using Wpm.Schema.Kernel;


using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Actcut.SolidIdentifierManager;
using SolrozoCAMConstants = Actcut.SolrozoCAMConstants.SolrozoCAMConstants;

#endregion ACTCUT

using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using INestingTube = Actcut.TubeNestingManager.INestingTube;
using IContext = Wpm.Implement.Manager.IContext;
using Entity = Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.Entity;
using EntityList = Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.EntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// partName must be the numeric part id: text that int.TryParse rejects returns null
        /// without any database query, and a parsed id is matched against the ToId field of tube
        /// nesting entities; cutMachineId defaults to -1, meaning no machine filter.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindReferenceTube(string partName, long cutMachineId = -1)
        {
            IEntity entity = null;
            int pid;
            if (int.TryParse(partName, out pid))
            {
                IContext context = SolrozoCamContext.Context.ToContext();
                try
                {
                    #region Generate list of id 3d plans
                    List<int> id3DList = new List<int>();
                    // With -1 the id list stays empty, which later selects the unfiltered branch.
                    if (cutMachineId != -1)
                    {
                        IEnumerable<IEntity> entityListPlane = MachineManager.GetCut3DCellEntityList(context);
                        if (entityListPlane != null && entityListPlane.Count() > 0)
                        {
                            // Keeps the Id32 of each cell whose machine field equals cutMachineId;
                            // for example, cells 11 and 12 on machine 5 give the list {11, 12} for
                            // cutMachineId 5.
                            foreach (IEntity enity3D in entityListPlane.Where(entity3D => entity3D.GetFieldValueAsInt(SolrozoCAMConstants.FIELD_CUT3DCELL_MACHINE) == cutMachineId))
                            {
                                id3DList.Add(enity3D.Id32);
                            }
                        }
                    }
                    #endregion
                    // Find reference part
                    IEntityList entityList = context.EntityManager.GetEntityList(KindOfTubeNesting.Name, SolidIdentifierManager.Solid2DModel.Fields.ToId, EQUAL, pid);
                    entityList.Fill(false);
                    // An empty id list, whether because no machine was given or because no cell
                    // belongs to it, skips the machine check and takes the first match by part id
                    // alone.
                    if (entityList != null && id3DList.Count > 0)
                    {
                        foreach (var entity1 in entityList)
                        {
                            // The first entity whose MACHINE_ID is one of the machine's cell ids
                            // wins; if none matches, entity stays null.
                            int cutting3DId = entity1.GetFieldValueAsInt("MACHINE_ID");
                            if (id3DList.Contains(cutting3DId))
                            {
                                entity = entity1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // When nothing matched, the return below still builds a new Entity around
                        // a null entity, so the caller gets a wrapper rather than null.
                        entity = entityList != null ? entityList.FirstOrDefault() : null;
                    }
                    // Exceptions are logged and raised as SolrozoCAM errors, and the method then
                    // returns null.
                    return new Entity(entity);
                }
                catch (Exception ex)
                {

                    // The exception is logged first, then passed to listeners as a SolrozoCAM
                    // error carrying its message.
                    Log.WriteLog(ex, "Error on Reading Part", "", false);
                    RaiseSolrozoCAMError("Error on reading part : " + ex.Message);
                }
            }
            // Reached for a non-numeric partName and after a caught exception.
            return null;
        }
        /// <summary>
        /// The result holds nestings and unused tubes whose name matches tubeName under LIKE,
        /// limited to the machine's 3D cells unless cutMachineId is -1.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList FindNestingTube(string tubeName, long cutMachineId)
        {
            IContext context = SolrozoCamContext.Context.ToContext();
            IEnumerable<IEntity> cut3DCellEntityList = null;
            #region Generate list of id 3d plans
            List<int> id3DList = new List<int>();
            // Builds the same machine cell-id list as FindReferenceTube; there is no try block
            // here, so exceptions reach the caller.
            if (cutMachineId != -1)
            {
                cut3DCellEntityList = MachineManager.GetCut3DCellEntityList(context);
                if (cut3DCellEntityList != null && cut3DCellEntityList.Count() > 0)
                {
                    foreach (IEntity enity3D in cut3DCellEntityList.Where(entity3D => entity3D.GetFieldValueAsInt(SolrozoCAMConstants.FIELD_CUT3DCELL_MACHINE) == cutMachineId))
                    {
                        id3DList.Add(enity3D.Id32);
                    }
                }
            }
            #endregion
            #region Find Tube Nesting
            // Nestings in the 3D cell nesting tube family whose name field matches tubeName.
            IEntityList nestingTubeEntityList = context.EntityManager.GetEntityList(SolrozoCAMConstants.FAMILY_3DCELLNESTINGTUBE, SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, LIKE, tubeName);
            #endregion
            #region Find Tube Not Used
            nestingTubeEntityList.Fill();
            // Unused tubes come from the blisters family, queried on the same name field with the
            // same pattern, and are appended so that one list holds both kinds.
            IEntityList notUsedTubeEntityList = context.EntityManager.GetEntityList(SolrozoCAMConstants.FAMILY_BLISTERS_OF_3DCELLNESTINGTUBE, SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME, LIKE, tubeName);
            notUsedTubeEntityList.Fill(false);
            if (notUsedTubeEntityList != null && notUsedTubeEntityList.Count > 0)
            {
                foreach (IEntity entity in notUsedTubeEntityList)
                {
                    nestingTubeEntityList.Add(entity);
                }
            }
            #endregion
            #region Remove invalid cut machine
            // With no machine given, nothing is removed and every name match is returned.
            if (cutMachineId != -1 && nestingTubeEntityList != null && nestingTubeEntityList.Count > 0)
            {
                // Tubes to drop are collected first and removed after the loop, so the list being
                // enumerated is not changed inside its own foreach.
                List<IEntity> entities = new List<IEntity>();
                foreach (IEntity tube in nestingTubeEntityList)
                {
                    int cutting3DId = tube.GetFieldValueAsInt(SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_CUT3DCELL);
                    // A tube is kept only when its cut 3D cell field is one of the machine's cell
                    // ids; if the machine has no cells, the id list is empty and every tube is
                    // removed, unlike FindReferenceTube, which falls back to the first match.
                    if (!id3DList.Contains(cutting3DId))
                    {
                        entities.Add(tube);
                    }
                }
                if (entities.Count > 0)
                {
                    entities.ForEach(entity => { nestingTubeEntityList.Remove(entity); });
                }
            }
            #endregion
            // The wrapper holds the filtered list, which may be empty.
            return new EntityList(nestingTubeEntityList);
        }
        /// <summary>
        /// Only an empty PlateNestings list is rejected up front. Any exception inside is raised as
        /// an SolrozoCAM error and the method returns null.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(MaterialData materialData)
        {
            if (materialData != null && materialData.PlateNestings.Count == 0)
            {
                RaiseSolrozoCAMError(Traduction.TradWord("No Plate Nesting") + ": " + Traduction.TradWord("no part defined"));
                return null;
            }
            // The progress message goes out before any database work starts.
            RaiseSolrozoMessageEvent(Traduction.TradWord("Read Tube Nesting") + ": " + Traduction.TradWord("Tube Nesting is processing"));
            IContext context = null;
            // The engine is handed by ref to CompareTube for every nesting, so each call
            // can set or reuse the same instance.
            INestingTubeEngine nestingTubeEngine = null;
            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> pieceList = null;
            // listParttoRelease accumulates across all plate nestings and is never cleared, so
            // once one nesting releases parts, every later nesting also takes the release branch
            // and passes the whole accumulated list to SynchronizeTubeProgramList.
            List<IEntity> listParttoRelease = new List<IEntity>();
            try
            {
                #region Connexion SolrozoCAM
                context = SolrozoCamContext.Context.ToContext();
                #endregion
                #region Read file
                Dictionary<string, string> nestingFileInfo = new Dictionary<string, string>();
                foreach (PlateNesting plateNesting in materialData.PlateNestings)
                {
                    #region Release Part if define
                    List<IEntity> partsToRelease = CompareTube(ref nestingTubeEngine, plateNesting.Name);
                    if (partsToRelease != null && partsToRelease.Count > 0)
                    {
                        listParttoRelease.AddRange(partsToRelease);
                    }
                    #endregion
                    string programName = plateNesting.Name;
                    // Everything from the "_2#" marker on is cut off, so "T100_2#1" becomes
                    // "T100"; names without the marker are used unchanged.
                    if (programName.Contains("_" + 2 + "#"))
                    {
                        programName = programName.Substring(0, programName.IndexOf("_" + 2 + "#"));
                    }
                    if (listParttoRelease != null && listParttoRelease.Count > 0)
                    {
                        RaiseSolrozoMessageEvent(string.Format(@"Check {0} Release tube", listParttoRelease.Count));
                        // The engine's current tube list is copied with ToList before it is
                        // iterated.
                        List<INestingTube> nestingTubeList = nestingTubeEngine.NestingTubeList.ToList();
                        if (nestingTubeList != null && nestingTubeList.Any())
                        {
                            // pieceList stays null when no nesting needed a release, and that null
                            // goes to GetNestings.
                            if (pieceList == null)
                            {
                                pieceList = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube>();
                            }
                            bool first = true;
                            foreach (INestingTube piece in nestingTubeList)
                            {
                                // Preview images are deleted per tube under the trimmed program
                                // name, and first is true only on the first tube of each plate
                                // nesting.
                                DeletePreviewImageOfTube(context, programName, piece, first);
                                pieceList.Add(new NestingTube(piece));
                                first = false;//only first we want to clear result attributes
                            }
                        }
                    }
                    else
                    {
                        RaiseSolrozoMessageEvent("No release tube is need");
                    }
                    RaiseSolrozoMessageEvent(Traduction.TradWord("Read Tube Nesting") + ": " + Traduction.TradWord("Check there is not defeat tube"));
                    // Synchronizes against the trimmed program name and the accumulated release
                    // list; the returned map may be null, in which case nothing is merged.
                    Dictionary<string, string> keyValuePairs = SynchronizeTubeProgramList(context, programName, listParttoRelease, materialData.KeepSolrozoProgramName);
                    if (keyValuePairs != null)
                    {
                        foreach (KeyValuePair<string, string> item in keyValuePairs)
                        {
                            // When two nestings return the same key, the first value is kept and
                            // later ones are ignored.
                            if (!nestingFileInfo.ContainsKey(item.Key))
                            {
                                nestingFileInfo.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                #endregion                
                // GetNestings runs only after every plate nesting has been processed, so an
                // exception inside the loop discards the whole result.
                return GetNestings(materialData, pieceList, true, nestingFileInfo);
            }
            catch (Exception ex)
            {
                // Unlike FindReferenceTube, nothing is written to the log here; the message only
                // goes out as an error.
                RaiseSolrozoCAMError("Error on Read Tube Nesting: " + ex.Message);
            }
            return null;
        }
    }
}
