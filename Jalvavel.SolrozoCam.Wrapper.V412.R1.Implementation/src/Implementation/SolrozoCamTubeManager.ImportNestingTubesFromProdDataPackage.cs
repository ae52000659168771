/*
 * Moves nesting tube data between the entity store and a per-production temp folder on disk. The
 * import path stamps each entity with the production id and a numbered production number, saves it
 * and hands it to a nesting tube engine. It then wraps every tube the engine holds and extracts
 * each tube's TUF root file into the temp folder, clearing stale ".tmp" files only before the
 * first tube. The export path writes each root of each tube entity to the same folder and copies
 * it to its transfer folder. Other helpers gather tubes of three entity types into one shared
 * engine and write encoded nest part names onto entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.CommonModelManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using INestingTube = Actcut.TubeNestingManager.INestingTube;
using IContext = Wpm.Implement.Manager.IContext;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Saves and numbers each entity, then wraps whatever tubes the engine ends up holding.
        /// Returns null when the entity list is null or empty, leaving bradavanTubeIDs empty but
        /// non-null.
        /// </summary>
        private static List<InterfaceSolrozoCam.INestingTube> ImportNestingTubesFromProdDataPackage(
            IContext context,
            string productionId,
            int startIndex,
            IList<Wpm.Implement.Manager.IEntity> bradavanNestingTubeEntities,
            out List<string> bradavanTubeIDs)
        {
            // Assigned before the early return because C# requires an out parameter to be set on
            // every path, so callers always get a list even when nothing is imported.
            bradavanTubeIDs = new List<string>();
            if (bradavanNestingTubeEntities == null || bradavanNestingTubeEntities.Count == 0) 
                return null;

            var bradavanNestingTubes = new List<InterfaceSolrozoCam.INestingTube>();

            // The engine is initialised from the first entity, which exists because empty and null
            // lists returned above.
            var nestTubeEngine = NestingTubeEngine.Create();
            nestTubeEngine.Init(context, bradavanNestingTubeEntities.First());
            // Numbering starts at startIndex and advances once per entity, whether or not the
            // engine returns an id for it.
            int index = startIndex;
            string nestTubeId = null;

            foreach (var objNestingTubeEntity in bradavanNestingTubeEntities)
            {
                objNestingTubeEntity.SetFieldValue(NestingTube.DataPackageId, productionId);
                // For example, productionId "P7" with index 3 gives "P7_00003"; the format pads to
                // five digits, and larger values such as 123456 print in full.
                objNestingTubeEntity.SetFieldValue(NestingTube.ProductionNumber,string.Format("{0}_{1:00000}", productionId, index++));
                objNestingTubeEntity.Save();
                // The entity is reloaded after saving, so it reaches the engine with its stored
                // field values.
                objNestingTubeEntity.Refresh();

                nestTubeEngine.AddNestingTube(objNestingTubeEntity, out nestTubeId);

                // Only non-empty ids are recorded, so bradavanTubeIDs can be shorter than the
                // entity list.
                if (!string.IsNullOrEmpty(nestTubeId))
                {
                    bradavanTubeIDs.Add(nestTubeId);
                }
            }

            // Every tube the engine holds is wrapped, including tubes whose add returned no id.
            List<INestingTube> newTubeList = nestTubeEngine.NestingTubeList.ToList();
            if (newTubeList != null && newTubeList.Any())
            {
                // Only the first call may clear old *.tmp* files, so files extracted for earlier
                // tubes in this loop survive the later calls.
                bool isFirstTube = true;

                foreach (INestingTube nestTube in newTubeList)
                {
                    bradavanNestingTubes.Add(new NestingTube(nestTube));
                    ProcessTufRootFilesOfNestingTubeEntity(context, productionId, nestTube, isFirstTube);
                    isFirstTube = false;
                }
            }

            return bradavanNestingTubes;
        }

        /// <summary>
        /// Exports the root files of the nesting tubes into the temp folder and copies them to their transfer folders
        /// </summary>
        /// <param name="context"></param>
        /// <param name="productionId"></param>
        /// <param name="objNestingTubeEntities"></param>
        /// <param name="keepCurrentSolrozoTempData"></param>
        /// <returns>encoded nest part names</returns>
        private Dictionary<string, string> ExportTubeData(IContext context, string productionId, IList<Wpm.Implement.Manager.IEntity> objNestingTubeEntities, bool keepCurrentSolrozoTempData)
        {
            // The dictionary exists only in keep mode, so callers get null in the other mode even
            // when entities are given.
            Dictionary<string, string> dictEncodedNestPartNames = keepCurrentSolrozoTempData ? new Dictionary<string, string>() : null;

            if (objNestingTubeEntities == null || objNestingTubeEntities.Count == 0)
                return dictEncodedNestPartNames;

            string tempFolder = System.IO.Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), productionId);
            if (!System.IO.Directory.Exists(tempFolder))
                System.IO.Directory.CreateDirectory(tempFolder);
            else
            {
                // Without keep mode, every file whose name contains ".tmp" is removed, which
                // covers the names this class writes, so a rerun starts from an empty set.
                if (!keepCurrentSolrozoTempData)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(tempFolder);
                    System.IO.FileInfo[] oldTempFiles = di.GetFiles("*.tmp*");
                    for (int i = 0; i < oldTempFiles.Length; i++)
                    {
                        oldTempFiles[i].Delete();
                    }
                }
            }

            foreach (var objNestPartEntity in objNestingTubeEntities)
            {
                #region Extract root files from nesting tube
                string fileName = objNestPartEntity.GetFieldValueAsString(NestingTube.ProductionNumber);
                
                // Roots are the "roud" entities whose "nt_prn" field equals the tube entity's Id,
                // and Fill loads them before iterating.
                var listRoots = context.EntityManager.GetEntityList("roud", "nt_prn", Wpm.Schema.Kernel.ConditionOperator.Equal, objNestPartEntity.Id);
                listRoots.Fill(false);

                foreach (Wpm.Implement.Manager.IEntity entNestPartRoot in listRoots)
                {
                    string exportFile = "";
                    string partName;

                    // In keep mode a root is named by its part type name, and roots without one
                    // are skipped entirely, with no export and no copy.
                    if (keepCurrentSolrozoTempData)
                    {
                        object partTypeName = entNestPartRoot.GetFieldValue("ptt_name");
                        partName = partTypeName != null ? partTypeName.ToString() : null;
                        if (string.IsNullOrEmpty(partName))
                            continue;

                        // Only the first part name found for a production number is kept, and
                        // later roots of the same tube do not overwrite it.
                        if (!dictEncodedNestPartNames.ContainsKey(fileName))
                            dictEncodedNestPartNames.Add(fileName, partName);

                        // partName is non-empty here, since roots without a part type name are
                        // skipped above.
                        exportFile = System.IO.Path.Combine(tempFolder, partName);
                        // Clears any earlier file at the target before extraction; File.Delete
                        // does not throw when the file is missing.
                        System.IO.File.Delete(exportFile);
                    }
                    else
                    {
                        object typeName = entNestPartRoot.GetFieldValue(NestingTube.ProductionNumber);
                        partName = typeName != null ? typeName.ToString() : null;
                        // For example, fileName "P7_00003" and root number "R1" give
                        // "P7_00003.tmpR1.dat"; a null root number concatenates as empty.
                        exportFile = System.IO.Path.Combine(tempFolder, fileName + ".tmp" + partName + ".dat");
                    }

                    // The path is passed by ref, so whatever path the call leaves is the one
                    // copied below.
                    entNestPartRoot.GetFieldValueInFile("value_raw", ref exportFile);

                    string sxmFolder = entNestPartRoot.GetFieldValueAsString("transfer_dir");

                    if (!string.IsNullOrEmpty(sxmFolder))
                    {
                        // Only transfer folders that begin with a backslash are copied to; any
                        // other non-empty folder is passed over without a message.
                        if(sxmFolder.StartsWith("\\"))
                        {
                            try
                            {
                                string destFile = System.IO.Path.Combine(sxmFolder, partName);
                                // The copy runs only if the destination's path root exists, and it
                                // overwrites an existing file; a missing root raises an error and
                                // logs it, while exceptions are only logged and the loop
                                // continues.
                                if (System.IO.Directory.Exists(System.IO.Path.GetPathRoot(destFile)))
                                {
                                    System.IO.File.Copy(exportFile, destFile, true);
                                }
                                else
                                {
                                    RaiseSolrozoCAMError("File copy error to '" + destFile);
                                    Log.WriteLog(LogEventType.Error, "File copy error to '" + destFile, "", "");
                                }
                            }
                            catch (Exception copyEx)
                            {
                                Log.WriteLog(copyEx, "File copy exception for " + exportFile, "", false);
                            }
                        }                        
                    }
                }
                #endregion
            }

            return dictEncodedNestPartNames;
        }

        /// <summary>
        /// Extracts the tuf root file of a nesting tube into the temp folder
        /// </summary>
        /// <param name="context"></param>
        /// <param name="productionId"></param>
        /// <param name="nestTube"></param>
        /// <param name="isFirstTube">deletes the old temp files when set</param>
        private static void ProcessTufRootFilesOfNestingTubeEntity(IContext context, 
            string productionId, INestingTube nestTube, bool isFirstTube)
        {
            // A null tube does nothing, including no folder cleanup.
            if (nestTube == null) return;

            // This is the same folder and the same *.tmp* cleanup as ExportTubeData, so files from
            // both paths share one folder.
            string tempFolder = System.IO.Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), productionId);
            if (!System.IO.Directory.Exists(tempFolder))
                System.IO.Directory.CreateDirectory(tempFolder);
            else
            {
                if (isFirstTube)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(tempFolder);
                    System.IO.FileInfo[] oldTempFiles = di.GetFiles("*.tmp*");
                    for (int i = 0; i < oldTempFiles.Length; i++)
                    {
                        oldTempFiles[i].Delete();
                    }
                }
            }

            // Extraction errors are logged and swallowed, so the import loop goes on to the next
            // tube.
            try
            {

                string fileName = nestTube.NestingTubeEntity.GetFieldValueAsString(NestingTube.ProductionNumber);
                // The name contains ".tmp", so a later first-tube import or a non-keep export
                // deletes it.
                string exportedFilePath = System.IO.Path.Combine(tempFolder, fileName + ".tmp" + Constants.TUF + ".nc");
                nestTube.NestingTubeEntity.GetFieldValueInFile(NestPartManager.TUF_ROOT, ref exportedFilePath);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Exception in ProcessTufRootFilesOfNestingTubeEntity", "", false);
            }     
        }

        /// <summary>
        /// Collects the nesting tubes of a production
        /// </summary>
        /// <param name="productionId"></param>
        private List<INestingTube> CreateNestingTubes(string productionId)
        {
            // Passed by ref to all three calls, so tubes of every type gather in one engine; it
            // stays null, and null is returned, when no type has entities.
            INestingTubeEngine nestTubeEngine = null;

            // The returned lists are ignored here; only the shared engine's final list is used.
            AddNestingTubesOfEntityType(ref nestTubeEngine, "nestingtube_type_1", productionId);
            AddNestingTubesOfEntityType(ref nestTubeEngine, "nestingtube_type_2", productionId);
            AddNestingTubesOfEntityType(ref nestTubeEngine, "nestingtube_type_3", productionId);

            if (nestTubeEngine == null)
                return null;

            var nestingTubes = nestTubeEngine.NestingTubeList;
            if (nestingTubes == null)
                return null;

            return nestingTubes.ToList();
        }

        /// <summary>
        /// Adds the nesting tubes of an entity type to the engine, creating the engine if needed
        /// </summary>
        /// <param name="nestTubeEngine"></param>
        /// <param name="entityType"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        private List<INestingTube> AddNestingTubesOfEntityType(ref INestingTubeEngine nestTubeEngine, string entityType, string productionId)
        {
            // The engine's id output is not used by this method.
            string nestPartId = null;
            var newTubeList = new List<INestingTube>();

            var nestTubeEntityList = GetNestTubeEntityList(entityType, productionId);

            if (nestTubeEntityList != null && nestTubeEntityList.Count > 0)
            {
                // Only the first call that finds entities creates the engine, initialised from
                // that call's first entity.
                if (nestTubeEngine == null)
                {
                    nestTubeEngine = NestingTubeEngine.Create();
                    nestTubeEngine.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), nestTubeEntityList.First());
                }

                foreach (Wpm.Implement.Manager.IEntity nestPartEntity in nestTubeEntityList)
                {
                    nestTubeEngine.AddNestingTube(nestPartEntity, out nestPartId);
                }

                // This is the engine's whole list, including tubes added by earlier calls, not
                // only this entity type's; an empty list is returned when no entities match.
                newTubeList = nestTubeEngine.NestingTubeList.ToList();
            }

            return newTubeList;
        }

        /// <summary>
        /// Gets nesting tube entity list
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        private Wpm.Implement.Manager.IEntityList GetNestTubeEntityList(string entityType, string productionId)
        {
            // Matches nt_laser_prod_id against productionId with the Like operator, unlike the
            // Equal lookup used for roots.
            var nestTubeEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(entityType,
                    "nt_laser_prod_id", Wpm.Schema.Kernel.ConditionOperator.Like, productionId);
            nestTubeEntityList.Fill(false);

            return nestTubeEntityList;
        }

        /// <summary>
        /// Gets custom field definition list
        /// </summary>
        /// <returns></returns>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            var customFieldList = new List<ISolrozoCamCustomField>();

            // Defines a single Unicode field "ol_idx" that is not editable and is shown in the
            // summary.
            customFieldList.Add(new SolrozoCamCustomField("ol_idx", "Sequence maintained by Olympus to map grd person to production",
                FieldDescriptionType.Unicode,
                FieldDescriptionEditableType.None,
                FieldDescriptionVisibilityType.Summary, null));

            return customFieldList;
        }

        /// <summary>
        /// Sets the nest part fields on each entity and saves it
        /// </summary>
        /// <param name="nestPart"></param>
        /// <param name="entities"></param>
        /// <param name="encoder"></param>
        private void UpdateNestPartEntities(NestPart nestPart, List<Wpm.Implement.Manager.IEntity> entities, Encoder encoder)
        {
            // A null or empty list does nothing.
            if (entities != null && entities.Count > 0)
            {
                foreach (Wpm.Implement.Manager.IEntity entity in entities)
                {
                    SetNestPartFields(nestPart, entity, encoder);
                    // Saved even when SetNestPartFields caught an error, so any field set before
                    // the failure is still stored.
                    entity.Save();
                }
            }
        }

        /// <summary>
        /// Sets the encoded part name and the nest detail id of a nest part on an entity
        /// </summary>
        /// <param name="nestPart"></param>
        /// <param name="entity"></param>
        /// <param name="encoder"></param>
        private void SetNestPartFields(NestPart nestPart, Wpm.Implement.Manager.IEntity entity, Encoder encoder)
        {
            try
            {
                // The part name is converted with StringExtensions.ToASCII and the given encoder
                // before it is stored.
                entity.SetFieldValue("nestpart_name", StringExtensions.ToASCII(nestPart.PartName, encoder));

                // A NestdetId of zero is treated as unset and leaves the stored field unchanged.
                if (nestPart.NestdetId != 0)
                {
                    entity.SetFieldValue("nestdet_id", nestPart.NestdetId);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Exception in SetNestPartFields", "", false);
                // The error is logged and reported through RaiseSolrozoCAMError but not rethrown,
                // so the caller still saves the entity.
                RaiseSolrozoCAMError("Error while setting nest part fields: " + ex.Message);
            }
        }
    }
}
