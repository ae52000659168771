/*
 * Collects the CAM entities tied to an AGI name (parts, nestings, operations and programs), loads
 * them into a nesting engine, and reads the engine's nesting list to pair each nested part's
 * reference value with its nesting's SOLROZO_REF. Other methods delete an AGI by calling restore
 * steps in loops until each returns false or hits its retry cap, and copy express files and drawer
 * files of given nestings to UNC export folders. Further methods join program names per bar
 * filter, and export one offcut found by GUID. Every entity query goes through
 * SolrozoCamHelper.ToContext over the shared solrozoCamContext.Context. Engine and copy failures
 * are logged and raised as events, not rethrown.
 */
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using Solrozo.BaseUI.ErrorMessage;
using System.IO;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// Class to manage all the nesting objects in SolrozoCam
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Methods
        /// <summary>
        /// Returns the Nesting entities from a nesting
        /// </summary>
        /// <param name="nesBonFilter"></param>
        /// <param name="nestingEngine"></param>
        /// <returns></returns>
        private IEnumerable<IEntity> GetNestingEntities(string nesBonFilter, ref Actcut.NestingManager.INestingEngine nestingEngine)
        {
            // Shared by every AddNesting call below; after each call, a non-empty value is raised
            // as an error and the loop goes on to the next entity.
            string errorMessage = null;
            #region Declarations

            // A single string argument resolves to the public overload, which returns
            // wrapper-interface entities; the helper converts them back to the manager IEntity
            // type.
            IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(nesBonFilter));
            try
            {
                // When nothing matches, the engine is neither created nor initialised, and the
                // sequence is returned as it came.
                if (nestingEntities != null && nestingEntities.Count() > 0)
                {
                    // The engine is taken by ref, so a caller may pass a ready one, and one
                    // created here reaches the caller.
                    if (nestingEngine == null)
                    {
                        nestingEngine = Actcut.NestingManager.NestingEngine.Create();
                    }
                    // Init is seeded with the first entity. Parts are concatenated first by the
                    // public overload, so this is a part whenever the AGI has any part, and a
                    // nesting only when it has none.
                    nestingEngine.Init(SolrozoCamHelper.ToContext(this.solrozoCamContext.Context), nestingEntities.First());

                    foreach (IEntity item in nestingEntities)
                    {
                        // All entity kinds in the sequence, not only nestings, are handed to
                        // AddNesting.
                        nestingEngine.AddNesting(item, ref errorMessage);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            RaiseSolrozoCAMError(errorMessage);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // On any exception, the filter is formatted into the logged message and the error
                // is raised. Null is then returned, so callers get no partial list even if the
                // engine already holds some nestings.
                ValvoNia.Base.Log.WriteLog(exception, string.Format(Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization.CommonResources.UnableToGetNestingEntitiesMessage, nesBonFilter), "");
                RaiseSolrozoCAMError(exception.Message);
                nestingEntities = null;
            }
            #endregion

            return nestingEntities;
        }

        /// <summary>
        /// Get nesting PartsGuidUsedInAgi object
        /// </summary>
        /// <param name="agiFileName"></param>
        /// <param name="nesBonFilter"></param>
        /// <returns></returns>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            string nestingSolrozoRef = null;
            IEnumerable<IEntity> nestingEntities = null;
            PartsGuidUsedInAgi partsGuidUsedInAgi = new PartsGuidUsedInAgi(agiFileName);

            // Created here so the private overload reuses it instead of creating its own, and so
            // its NestingList can be read afterwards.
            Actcut.NestingManager.INestingEngine nestingEngine = Actcut.NestingManager.NestingEngine.Create();

            nestingEntities = GetNestingEntities(nesBonFilter, ref nestingEngine);

            // Null (failure) and empty results both return an object holding only the AGI file
            // name.
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                foreach (Actcut.NestingManager.Nesting item in nestingEngine.NestingList)
                {
                    // Read once per nesting and reused for all its parts. A nesting whose
                    // SOLROZO_REF reads "12" and holds three nested parts yields three
                    // AddPartGuidUsed calls, each with "12".
                    nestingSolrozoRef = item.NestingEntity.GetFieldValueAsString("SOLROZO_REF");
                    foreach (Actcut.NestingManager.INestedPart nPart in item.NestedPartList)
                    {
                        partsGuidUsedInAgi.AddPartGuidUsed(nPart.Part.ReferenceEntity.DefaultValue, nestingSolrozoRef);
                    }
                }
            }
            return partsGuidUsedInAgi;
        }

        /// <summary>
        /// Return all the entities related to the input AGI
        /// </summary>
        /// <param name="agiName"></param>
        /// <returns></returns>
        public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {
            // The same string is used as the AGI filter for all four entity types. Callers pass it
            // under the name nesBonFilter as well.
            IEnumerable<IEntity> parts = this.GetEntityList(SolrozoCAM_Entities.CNC_Part, agiName);
            IEnumerable<IEntity> nesting = this.GetEntityList(SolrozoCAM_Entities.CNC_Nesting, agiName);
            IEnumerable<IEntity> operations = this.GetEntityList(SolrozoCAM_Entities.CNC_Operation, agiName);
            IEnumerable<IEntity> programs = this.GetEntityList(SolrozoCAM_Entities.CNC_Program, agiName);
            // The concatenation order (parts, nestings, operations, programs) decides which entity
            // the private overload passes to Init.
            return SolrozoCamHelper.FromEntityEnumerable(parts.Concat(nesting).Concat(operations).Concat(programs));
        }
        /// <summary>
        /// Deletes the AGI and related files
        /// </summary>
        /// <param name="agiRootName"></param>
        /// <param name="deleteReference">The reference object in SolrozoCAM should be deleted. In case of any issue this key can be set as false and the AGI can be deleted manually from the Active Documents object in order to delete it from SolrozoCAM with the RscEditor.</param>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            int retries;
            IErrorMessageList error;
            // One workshop manager serves both restore loops.
            Actcut.ActcutModelManager.IActcutWorkshopManager workshopManager = Actcut.ActcutModelManager.ActcutWorkshopManager.Create();

            // Each loop repeats while the restore call returns true. retries is tested after the
            // call, so the restore runs at most 501 times: calls at retries 0 through 500, then
            // exit when 500 < 500 fails.
            retries = 0;
            // The same error list is passed by ref through both loops and is not inspected here.
            error = null;
            while (RestoreToCutNesting(agiRootName, workshopManager, ref error) && retries < 500) retries ++;

            // Reset so the second loop gets its own 501-call cap.
            retries = 0;
            while (RestoreSequencedNesting(agiRootName, workshopManager, ref error) && retries < 500) retries++; // remove sequencing program lists
            // The order-operation restore loop runs only when RemovePartListFromNesting returns
            // true, and it uses a nesting manager created just for it.
            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                Actcut.ActcutModelManager.IActcutNestingManager nestingManager = Actcut.ActcutModelManager.ActcutNestingManager.Create();
                retries = 0;
                while (RestoreOrderOperationNesting(agiRootName, nestingManager) && retries < 500) retries++;               
            }
        }

        /// <summary>
        /// Exports the files related to the Nestings passed to the input folder through the express folder
        /// </summary>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            string fileName;
            // Null or empty input returns before the context is touched.
            if (nestingSolrozoRefList == null || nestingSolrozoRefList.Count == 0)
            {
                return;
            }
            #region Get Nesting Entity

            IEntity nestingEntity;

            foreach (long nestingSolrozoRef in nestingSolrozoRefList)
            {
                // An unknown reference gives null, and that nesting is skipped without any
                // message.
                nestingEntity = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(nestingSolrozoRef, SolrozoCAM_Entities.CNC_Nesting);
                if (nestingEntity != null)
                {
                    // Despite the name, this holds express records linked to the nesting through
                    // WorkShopRef equal to the nesting Id.
                    IEntityList partAssignmentList = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCAM_Entities.ACTCUT_Express, 
                                                                                                 SolrozoCAM_EntityPropertyKeys.WorkShopRef, 
                                                                                                 ConditionOperator.Equals,
                                                                                                 nestingEntity.Id);
                    // Loads the list before it is enumerated.
                    partAssignmentList.Fill(false);
                    foreach (IEntity actcutExpressEntity in partAssignmentList)
                    {
                        object value = actcutExpressEntity.GetFieldValue(SolrozoCAM_EntityPropertyKeys.Git);
                        string git = value == null ? null : value.ToString();
                        // A record without a Git file name is skipped.
                        if (string.IsNullOrEmpty(git))
                            continue;
                        // Default source path is the file named by Git under the MetCn path.
                        // fileName is passed by ref to the next call, so the copy uses whatever
                        // path that call leaves in it.
                        fileName = System.IO.Path.Combine(SolrozoPathHelper.GetMetCnPath(), git);
                        actcutExpressEntity.GetFieldValueInFile(SolrozoCAM_EntityPropertyKeys.File, ref fileName);

                        string folderExport = actcutExpressEntity.GetFieldValueAsString(EntityPropertyKeys.CommonExportFolder);

                        if (!string.IsNullOrEmpty(folderExport))
                        {
                            // Only UNC folders, starting with two backslashes, are exported. Local
                            // or drive-letter folders are skipped with no message or log.
                            if (folderExport.StartsWith("\\\\")) 
                            {
                                try
                                {
                                    // For folder \\host\share and Git a.git this is
                                    // \\host\share\a.git, and the directory check below tests
                                    // \\host\share.
                                    string exportFileName = Path.Combine(folderExport, git);
                                    // This checks the target folder before copying, so an unreachable
                                    // folder is reported as a message and logged rather than
                                    // thrown. The copy overwrites any existing file at the
                                    // destination.
                                    if(Directory.Exists(Path.GetDirectoryName(exportFileName)))
                                        File.Copy(fileName, exportFileName, true);
                                    else
                                    {
                                        // A missing folder is both raised as an error event and
                                        // logged. Processing goes on with the next record.
                                        RaiseSolrozoCAMError(Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization.CommonResources.UnableToFindItalwayson + exportFileName);
                                        ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.ErrorMessage,
                                            Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization.CommonResources.UnableToFindItalwayson + exportFileName, "", "");
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Copy exceptions are only logged, not raised, and the loop
                                    // continues. The message names the source path.
                                    ValvoNia.Base.Log.WriteLog(ex, Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization.CommonResources.UnableToCopyFilesToDestinationFolderMessage + fileName, "", false);
                                }
                            }
                        }
                    }
                    #region Get Drawing

                    // The nesting's model entity is passed to every drawer export below.
                    IEntity actCutModelEntity = nestingEntity.GetFieldValueAsEntity(SolrozoCAM_EntityPropertyKeys.Model);

                    // Drawer records are fetched through the same WorkShopRef link. This runs even
                    // when the nesting has no express records.
                    IEntityList tablesSorted = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCAM_Entities.ACTCUT_Drawers,
                                                                                    SolrozoCAM_EntityPropertyKeys.WorkShopRef,
                                                                                    ConditionOperator.Equals,
                                                                                    nestingEntity.Id);
                    tablesSorted.Fill(false);

                    foreach (IEntity actcutDrawerEntity in tablesSorted)
                    {
                        // Returns a file path. A null or empty path fails File.Exists too, so it
                        // is reported the same way as a missing file, as a message event rather
                        // than an error.
                        string fileDawer = ExportOffcutDprAndPreview(actcutDrawerEntity, actCutModelEntity);
                        if (!File.Exists(fileDawer))
                        {
                            this.RaiseSolrozoMessageEvent(Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization.CommonResources.UnableToCreateFileMessage + fileDawer);
                        }
                    }

                    #endregion Get Drawing
                }

            }
            #endregion Get Nesting Entity          
        }

        /// <summary>
        /// Method to get the associate PGM of a BAR
        /// </summary>
        /// <param name="barGuids">the BAR GUIDs to search</param>
        /// <returns>the list of PGMs associate to the BARs</returns>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids) 
        {
            // Keyed by the input filter string. A filter with no matching program names gets no
            // key at all.
            Dictionary<string, string> barPgms = new Dictionary<string, string>();
            if (barGuids != null && barGuids.Count > 0)
            {
                IEnumerable<IEntity> nestingEntities;
                foreach (string nesBonFilter in barGuids)
                {                   
                    // Each GUID is used as the AGI filter. Every entity kind it returns, parts
                    // included, is then searched for part assignments.
                    nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(nesBonFilter));                                        
                    if (nestingEntities != null && nestingEntities.Count() > 0)
                    {
                        foreach (IEntity ent in nestingEntities)
                        {
                            // Part assignments linked to the entity through WorkShopRef equal to
                            // its Id.
                            IEntityList listProgByBar = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCAM_Entities.CNC_PartAssignment, SolrozoCAM_EntityPropertyKeys.WorkShopRef,
                                    ConditionOperator.Equals, ent.Id);
                            listProgByBar.Fill(false);
                            foreach(IEntity entAss in listProgByBar)
                            {
                                object pgmNameObject = entAss.GetFieldValue(SolrozoCAM_EntityPropertyKeys.Name);
                                string pgmName = pgmNameObject == null ? null : pgmNameObject.ToString();
                                // The first name creates the entry, and later names are appended
                                // after "; ": names P1 then P2 give "P1; P2". A null name adds
                                // nothing after the separator, giving "P1; ". A GUID listed twice
                                // appends its names a second time to the same key.
                                if (!barPgms.ContainsKey(nesBonFilter))
                                {
                                    barPgms.Add(nesBonFilter, pgmName);
                                }
                                else 
                                {
                                    barPgms[nesBonFilter] = string.Concat(barPgms[nesBonFilter], "; ", pgmName);                                    
                                }
                            }
                        }                        
                    }
                }
            }
            return barPgms;
        }

        /// <summary>
        /// Exports the files related to the Offcut passed to the input folder through the express folder
        /// </summary>
        /// <param name="offcutGuid"></param>
        /// <returns></returns>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid) 
        {
            bool retorno = false;
            // A stock manager over the same context is used only to look up the offcut entity.
            SolrozoCamStockManager stockManager = new SolrozoCamStockManager(this.solrozoCamContext);
            IEntity entSolrozoCamOffcutEntity = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (entSolrozoCamOffcutEntity != null)
            {
                // True whenever a non-empty path comes back. Unlike ExportDocumentList, file
                // existence is not checked, and no model entity is passed.
                retorno = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(entSolrozoCamOffcutEntity, null));
            }

            return retorno;
        }

        #endregion Methods
    }
}
