/*
 * Serves the nesting side of the CAM layer: it collects the parts used by nestings, gathers
 * nesting entities and their program names by AGI name, clears an AGI's nestings, exports the
 * documents and offcut previews attached to nestings, and runs optimization one material at a
 * time. ExportDocumentList and ExportOffcutDprAndPreviewFromGuid both pass offcut entities to
 * ExportOffcutDprAndPreview. That method saves the remnant, writes its DPR through the entity and
 * rewrites its CAD preview text into the offcuts folder. GetPgmNames builds on GetNestingEntities,
 * which merges four nesting queries. Entity reads go through the entity manager of the shared
 * SolrozoCamContext.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    using Actcut.ActcutModelManager;
    using Actcut.NestingManager;
    using global::Solrozo.BaseUI.ErrorMessage;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using Wpm.Implement.Manager;
    using Wpm.Schema.Kernel;
    using Jalvavel.Solrozo.Base;

    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds the result for agiFileName by adding one entry per nested part of every nesting,
        /// tagged with the BON mode field of the nesting holding it; how duplicates are handled is
        /// left to AddPartGuidUsed.
        /// </summary>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            var partsGuidUsedInAgi = new PartsGuidUsedInAgi(agiFileName);
            var nestingEngine = NestingEngine.Create();
            // The engine is passed by ref, and the loop below walks nestingEngine.NestingList; the
            // returned list is used only to decide whether to walk it.
            var nestingList = FindNestingEntities(nesBonFilter, ref nestingEngine);

            // A null or empty result skips the loop and returns the result with no parts added.
            if (nestingList != null && nestingList.Count() > 0)
            {
                foreach (Nesting nesting in nestingEngine.NestingList)
                {
                    var bonMode = nesting.NestingEntity.GetFieldValueAsString(Constant.BON_MODE_FIELD);

                    foreach (INestedPart nestedPart in nesting.NestedPartList)
                    {
                        // The part is identified by the DefaultValue of its reference entity.
                        partsGuidUsedInAgi.AddPartGuidUsed(nestedPart.Part.ReferenceEntity.DefaultValue, bonMode);
                    }
                }
            }

            return partsGuidUsedInAgi;
        }

        /// <summary>
        /// Results come back in a fixed order: all bonPics matches, then bonZwfsFilter, then
        /// bonZwfsProgram, then bonPgm, each filtered by agiName.
        /// </summary>
        public IEnumerable<InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {
            return SolrozoCamHelper.FromEntityEnumerable((GetNestingEntityCommon("bonPics", agiName).Concat(GetNestingEntityCommon("bonZwfsFilter", agiName)).Concat(GetNestingEntityCommon("bonZwfsProgram", agiName)).Concat(GetNestingEntityCommon("bonPgm", agiName))));
        }

        /// <summary>
        /// Tears down the AGI in a fixed order: restore to-cut nestings, restore sequenced
        /// nestings, remove the part list, and only then delete the nestings.
        /// </summary>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            // Shared by ref across both restore loops, so messages from either accumulate in the
            // same list.
            IErrorMessageList errorMessageList = null;

            var workshopManager = ActcutWorkshopManager.Create();

            var countRetry = 0;

            // Repeats while the call returns true. The call runs before the counter test, so each
            // loop makes at most 501 calls, for countRetry 0 through 500.
            while (RestoreToCutNesting(agiRootName, workshopManager, ref errorMessageList)
                   && countRetry < 500)
            {
                countRetry++;
            }

            countRetry = 0;

            while (RestoreSequencedNesting(agiRootName, workshopManager, ref errorMessageList)
                   && countRetry < 500)
            {
                countRetry++;
            }

            // The nestings are deleted only when the part list removal reports true; otherwise the
            // method ends after the restores.
            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                var nestingManager = ActcutNestingManager.Create();

                countRetry = 0;

                while (DeleteNesting(agiRootName, nestingManager)
                       && countRetry < 500)
                {
                    countRetry++;
                }
            }
        }

        /// <summary>
        /// For each nesting reference it copies every attached bon_doc file to its network
        /// destination, then exports the DPR and preview of every offcut linked to that nesting.
        /// </summary>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            // A null or empty list returns at once with nothing exported.
            if (nestingSolrozoRefList == null || nestingSolrozoRefList.Count == 0)
                return;

            IEntity nestingEntity;
            string destinationPath;
            string sourcePath;
            const string networkPathRoot = @"\\"; // Chemin de réseau si DestinationPath est définie
            string fileName;

            foreach (long refSolrozo in nestingSolrozoRefList)
            {
                // References with no matching entity are skipped silently.
                nestingEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(refSolrozo, Constant.CTN_ENTITY_NAME);

                if (nestingEntity != null)
                {
                    // Documents are the bon_doc rows whose Id_bon equals the nesting's Id.
                    var bonDocs = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("bon_doc", "Id_bon", ConditionOperator.Equal, nestingEntity.Id);
                    bonDocs.Fill(false);

                    foreach (IEntity bonDoc in bonDocs)
                    {
                        var docRefValue = bonDoc.GetFieldValue("bond_doc_ref");

                        fileName = docRefValue == null ? null : docRefValue.ToString();

                        // Rows with no document name are skipped, since the name gives both the
                        // source and the destination file name.
                        if (string.IsNullOrEmpty(fileName))
                            continue;

                        sourcePath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), fileName);

                        // sourcePath goes in by ref, so File.Copy uses whatever path the call
                        // leaves in it.
                        bonDoc.GetFieldValueInFile("bond_doc_file", ref sourcePath);

                        var destinationDocPath = bonDoc.GetFieldValueAsString("bond_doc_dest");

                        // Only destinations starting with two backslashes (network paths) are
                        // copied; empty or local destinations are skipped with no message.
                        if(!string.IsNullOrEmpty(destinationDocPath) && destinationDocPath.StartsWith(networkPathRoot))
                        {
                            try
                            {
                                // Construct the destination path by appending the destination folder and file name
                                destinationPath = Path.Combine(destinationDocPath, fileName);

                                // If destinationDocPath does not exist, we do not try anything.
                                if (System.IO.Directory.Exists(Path.GetDirectoryName(destinationPath)))
                                {
                                    // Copy the file from the source to the destination
                                    File.Copy(sourcePath, destinationPath, true);
                                }
                                else
                                {
                                    // A missing destination folder is reported by event and log,
                                    // and the loop moves on to the next document.
                                    RaiseSolrozoCAMError("erreur d'accés au répertoire " + destinationPath);

                                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "erreur d'accés au répertoire " + destinationPath, "", "");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed copy is logged only, so one bad document does not stop
                                // the rest of the export.
                                Log.WriteLog(ex, "Erreur lors du copy-paste du fichier :" + sourcePath, "", false);
                            }
                        }
                    }

                    // IMPORT DPR + PREVIEW ASSOCIE
                    var sheetEntity = nestingEntity.GetFieldValueAsEntity(Constant.AGI_FIELD_RESSOURCE);
                    // Offcuts are the rows of the resource entity type whose Id_bon equals the
                    // nesting's Id, and each is exported with the nesting's sheet so its custom
                    // fields are copied.
                    var offcutEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(Constant.AGI_FIELD_RESSOURCE, "Id_bon", ConditionOperator.Equal, nestingEntity.Id);
                    offcutEntityList.Fill(false);

                    foreach (IEntity offcutEntity in offcutEntityList)
                    {
                        // A null return, when the offcut had no preview, also fails the
                        // File.Exists test below and raises the message.
                        sourcePath = ExportOffcutDprAndPreview(offcutEntity, sheetEntity);

                        if (!File.Exists(sourcePath))
                        {
                            RaiseSolrozoMessageEvent("Erreur de génération du rebut placé utilisé pour la replace des parts gravée au Laser.\n\nFichier manquant :" + sourcePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each bar GUID to its program names joined by "§". For example, programs P1 and P2
        /// found for GUID G give G → "P1§P2".
        /// </summary>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            Dictionary<string, string> pgmListByBarGuid = new Dictionary<string, string>();
            
            if (barGuids != null && barGuids.Count > 0)
            {
                foreach (string barGuid in barGuids)
                {
                    // The bar GUID is used as the AGI name in the four-way nesting query.
                    IEnumerable<IEntity> bonPGMEntityList = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuid));

                    if (bonPGMEntityList != null
                        && bonPGMEntityList.Count() > 0)
                    {
                        foreach (IEntity bonPGMEntity in bonPGMEntityList)
                        {
                            // Programs are the pgm_gpao rows whose Id_bon equals the nesting's Id.
                            IEntityList pgrmList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("pgm_gpao", "Id_bon", ConditionOperator.Equal, bonPGMEntity.Id);
                            pgrmList.Fill(false);

                            foreach (IEntity pgmEntity in pgrmList)
                            {
                                object obj = pgmEntity.GetFieldValue("pgm_name");

                                var pgmName = obj == null ? null : obj.ToString();

                                // GUIDs with no programs never get a key. A GUID listed twice in
                                // the input appends its names a second time.
                                if (!pgmListByBarGuid.ContainsKey(barGuid))
                                {
                                    pgmListByBarGuid.Add(barGuid, pgmName);    
                                }
                                else
                                {
                                    // A null first name leaves the value null, and appending to
                                    // null yields "§" plus the next name.
                                    pgmListByBarGuid[barGuid] += ("§" + pgmName);
                                }
                            }
                        }
                    }
                }
            }

            return pgmListByBarGuid;
        }

        /// <summary>
        /// Lance l'export du dpr ainsi que de la preview associée depuis le guid venant entreprise
        /// </summary>
        /// <returns> true if export done successfully.</returns>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            // The result is true when a non-empty path comes back. That happens whenever the
            // offcut has a preview field, including when the preview is not a byte array and no
            // file is written.
            var exportDone = false;

            var solrozoCamStockManager = new SolrozoCamStockManager(SolrozoCamContext);

            var offcutEntity = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));

            if (offcutEntity != null)
            {
                exportDone = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(offcutEntity));
            }

            return exportDone;
        }

        /// <summary>
        /// Returns null and deletes the remnant when it has no preview. Otherwise it normalizes and
        /// saves the remnant reference, writes the DPR field to "&lt;ref&gt;.cad.dpr" in the
        /// offcuts folder, rewrites the preview text into "&lt;ref&gt;.cad" and returns that .cad
        /// path.
        /// </summary>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            string bonDprDestinationPath = null;
            string remnantReference;
            string cadPreview;

            object previewFile;

            int layerIndex;
            bool feederPerimeterLayerDone;

            string[] lines;
            IEntity remnantSheetEntity;
            IEntity substrateEntity;
            string line;

            previewFile = remnant.GetFieldValue(Constant.PRV_FIELD_FILE);

            if (previewFile == null)
            {
                // A remnant with no preview is deleted from the database, not just skipped.
                remnant.Delete();
                return null;
            }

            object obj = remnant.GetFieldValue(Constant.RES_FIELD_PROCESSING);
            remnantReference = obj == null ? null : obj.ToString();

            // Only references holding a double backslash are changed. For example, @"\\srv\dir\R1"
            // loses "\\" to become "srv\dir\R1", and then each "\" becomes "_", giving
            // "srv_dir_R1".
            if (remnantReference != null && remnantReference.Contains(@"\\"))
            {
                remnantReference = remnantReference.Replace("\\\\", "")
                                                   .Replace(@"\", "_");
            }
            remnant.SetFieldValue(Constant.RES_FIELD_PROCESSING, remnantReference);

            if (sheet != null)
            {
                // The sheet's custom fields are copied onto the remnant before the save, so they
                // are saved with it.
                CopyCustomFields(sheet, remnant);
            }

            // On met la replace des parts découpées au laser immédiatement
            remnant.Complete = true;

            // The save comes before the file writes, so the normalized reference and the Complete
            // flag are stored even if a later write fails.
            remnant.Save();

            // From here on the reference carries ".cad". For example, "R1" gives a DPR at
            // "R1.cad.dpr" and a preview at "R1.cad", and a null reference gives ".cad".
            remnantReference = string.Format("{0}.{1}", remnantReference, "cad");

            bonDprDestinationPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), string.Format("{0}.{1}", remnantReference, "dpr"));

            remnant.GetFieldValueInFile(Constant.AGI_FIELD_RDV, ref bonDprDestinationPath);

            // The variable now holds the preview path, which is what the method returns.
            bonDprDestinationPath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), remnantReference);

            // A preview stored in any other form writes no .cad file, though the path is still
            // returned.
            if (previewFile is byte[])
            {
                cadPreview = ConversionFunctions.ByteToString(previewFile as byte[]);

                if (!string.IsNullOrEmpty(cadPreview))
                {
                    // isFeederPerimeterLayerDone means inside the perimeter layer;
                    // feederPerimeterLayerDone means its GUID has been written.
                    var isFeederPerimeterLayerDone = false;
                    var lastPerimeterLayerPos = -1;
                    feederPerimeterLayerDone = false;

                    remnantSheetEntity = remnant.GetFieldValueAsEntity("rem_sheet");

                    var sheetQualityEntity = remnantSheetEntity != null ? remnantSheetEntity.GetFieldValueAsEntity("sheet_quality") : null;

                    substrateEntity = sheetQualityEntity == null ? null : sheetQualityEntity.GetFieldValueAsEntity("sheet_substrate");

                    // The first "TypeTole=" line opens the perimeter layer. An "Solrozo_guid" line
                    // inside that layer, before the next "Layer=", is overwritten with the
                    // remnant's GUID. Later "Solrozo_guid" lines are left unchanged.
                    lines = cadPreview.Replace("\r\n", "\n").Split('\n');
                    // The branches are exclusive per line, so a line is rewritten at most once.
                    // The thickness, surface, weight and material lines are replaced wherever they
                    // occur, not only in the perimeter layer.
                    layerIndex = 0;

                    while (layerIndex < lines.Count())
                    {
                        line = lines[layerIndex];

                        if (!feederPerimeterLayerDone && line.StartsWith("TypeTole="))
                        {
                            // Every "TypeTole=" line seen before the GUID is written moves this
                            // marker, so an inserted GUID goes after the last such line.
                            lastPerimeterLayerPos = layerIndex;
                            isFeederPerimeterLayerDone = true;
                        }
                        else if (!feederPerimeterLayerDone
                            && isFeederPerimeterLayerDone
                            && line.StartsWith("Solrozo_guid"))
                        {
                            lines[layerIndex] = string.Format("{0}={1}", "Solrozo_guid", remnant.DefaultValue);
                            feederPerimeterLayerDone = true;
                        }
                        else if (remnantSheetEntity != null && line.StartsWith("MatEpaisseur"))
                        {
                            // The thickness is written as a whole number from the remnant's sheet.
                            lines[layerIndex] = string.Format("{0}={1}", "MatEpaisseur", remnantSheetEntity.GetFieldValueAsLong("sheet_raw_thickness"));
                        }
                        else if (line.StartsWith("Solrozo_Surface"))
                        {
                            // Length and width go into a single line. For example, 2500 and 1250
                            // give "Solrozo_Surface=2500x1250".
                            lines[layerIndex] = string.Format("{0}={1}x{2}", "Solrozo_Surface", remnant.GetFieldValueAsLong("rem_length"), remnant.GetFieldValueAsLong("rem_width"));
                        }
                        else if (line.StartsWith("Solrozo_Poids"))
                        {
                            lines[layerIndex] = string.Format("{0}={1}", "Solrozo_Poids", remnant.GetFieldValueAsLong("rem_imported_weight"));
                        }
                        else if (substrateEntity != null && line.StartsWith("MatMatiere"))
                        {
                            // Replaced only when the sheet quality has a substrate, and the
                            // substrate's DefaultValue becomes the material.
                            lines[layerIndex] = string.Format("{0}={1}", "MatMatiere", substrateEntity.DefaultValue);
                        }
                        else if (isFeederPerimeterLayerDone && line.StartsWith("Layer="))
                        {
                            isFeederPerimeterLayerDone = false;
                        }

                        layerIndex++;
                    }

                    // When a perimeter layer was found but held no GUID line, a new one is
                    // inserted right after the marker line.
                    if (!feederPerimeterLayerDone && lastPerimeterLayerPos != -1)
                    {
                        cadPreview = string.Join("\r\n", lines.Take(lastPerimeterLayerPos + 1));
                        cadPreview += string.Format("\r\n{0}={1}\r\n", "Solrozo_guid", remnant.DefaultValue);
                        cadPreview += string.Join("\r\n", lines.Skip(lastPerimeterLayerPos + 1));
                    }
                    else
                    {
                        // Lines were split on "\n" after turning "\r\n" into "\n", so the output
                        // always uses "\r\n" endings.
                        cadPreview = string.Join("\r\n", lines);
                    }

                    // ASCII encoding turns any non-ASCII character in the preview into "?".
                    var arrayBytesForFile = System.Text.Encoding.ASCII.GetBytes(cadPreview);

                    // FileMode.Create overwrites an existing preview at this path.
                    using (var fileStreamForCadpreview = new FileStream(bonDprDestinationPath, FileMode.Create, FileAccess.Write))
                    {
                        fileStreamForCadpreview.Write(arrayBytesForFile, 0, arrayBytesForFile.Length);
                        fileStreamForCadpreview.Close();    
                    }
                }
            }

            return bonDprDestinationPath;
        }

        /// <summary>
        /// Runs the optional nester and path-finder steps for each material that has parts to nest,
        /// and returns the exceptions gathered rather than throwing.
        /// </summary>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            List<Exception> exceptionList = new List<Exception>();

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    // Materials with null or empty NestParts are skipped, and no events are raised
                    // for them.
                    if (materialData.NestParts != null
                        && materialData.NestParts.Count != 0)
                    {
                        string rootName = materialData.GetRootName();

                        // The before event fires before either step, and the completed event fires
                        // after them even when a step threw.
                        RaiseBeforeOptimizeEvent(rootName, materialData);

                        try
                        {
                            if (doNesterOptimize)
                            {
                                CreateBatchOrder(solrozoCamCuttingMachine, maxTime, materialData, rootName);
                            }

                            if (doPathFinder)
                            {
                                SendNestingToSolrozoCut(rootName);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Tags the failure with its root name. If the exception already has a
                            // "folder" entry, Add throws and the outer catch stops the whole loop.
                            exception.Data.Add("folder", rootName);

                            exceptionList.Add(exception);
                        }

                        RaiseOptimizeCompletedEvent(rootName, materialData);
                    }
                }
            }
            catch (Exception exception)
            {
                // Anything thrown outside a step, such as by an event handler or a null material
                // list, ends processing of the remaining materials.
                exceptionList.Add(exception);
            }

            return exceptionList;
        }
    }
}
