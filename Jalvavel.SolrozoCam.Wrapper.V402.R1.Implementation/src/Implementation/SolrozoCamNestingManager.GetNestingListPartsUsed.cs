/*
 * Gathers nesting data from the CAM database and files derived from it: which parts each nesting
 * uses, program names per bar, the nesting Time field per nesting name, and the export of nesting
 * documents and offcut DPR files to disk. Most public methods first find nesting entities by name,
 * either through the nesting engine or through GetNestingEntities, and then read linked lists such
 * as documents, sheets or remnants. ExportOffcutDprAndPreview is shared by ExportDocumentList and
 * ExportOffcutDprAndPreviewFromGuid. DeleteAgiFile and Optimize drive longer workflows by calling
 * the restore, remove, delete, create and rename helpers in a fixed order.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;
using Directory = System.IO.Directory;
using Encoding = System.Text.Encoding;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, Interface.ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds the set of part references used by the nestings matching nesBonFilter, each
        /// tagged with the name of the nesting that uses it.
        /// </summary>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            var partsGuidUsedInAgi = new PartsGuidUsedInAgi(agiFileName);
            var nestingEngine = NestingEngine.Create();
            // FindNestingList takes the engine by ref, so the loop below reads the engine's
            // NestingList after this call rather than the returned entities; those entities only
            // decide whether the loop runs at all.
            var entities = FindNestingList(nesBonFilter, ref nestingEngine);
            if (entities != null && entities.Count() > 0)
            {
                foreach (Actcut.NestingManager.Nesting nesting in nestingEngine.NestingList)
                {
                    var nestingName = nesting.NestingEntity.GetFieldValueAsString(NestingField.Name);
                    foreach (INestedPart nestedPart in nesting.NestedPartList)
                    {
                        // The part's reference entity DefaultValue is recorded, so a part nested
                        // in several nestings is added once per nesting, each time with that
                        // nesting's name.
                        partsGuidUsedInAgi.AddPartGuidUsed(nestedPart.Part.ReferenceEntity.DefaultValue, nestingName);
                    }
                }
            }
            return partsGuidUsedInAgi;
        }
        /// <summary>
        /// Looks agiName up in four places (the workshop name, the nesting name, the tube name and
        /// the export name) and concatenates the results in that order. A nesting that matches in
        /// more than one field appears more than once.
        /// </summary>
        public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {
            return SolrozoCamHelper.FromEntityEnumerable(
                FindNestingEntities(WorkshopField.Name, agiName)
                .Concat(
                    FindNestingEntities(NestingField.Name, agiName)
                )
                .Concat(
                    FindNestingEntities(NestingField.TubeName, agiName)
                )
                .Concat(
                    FindNestingEntities(NestingField.ExportName, agiName)
                )
            );
        }
        /// <summary>
        /// Undoes an AGI in stages: first it restores to-cut nestings, then sequenced nestings,
        /// then removes the part list, and only if that removal returns true does it delete the
        /// nest lists.
        /// </summary>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            var count = 0;
            IErrorMessageList errorMessageList = null;
            var actcutWorkshopManager = ActcutWorkshopManager.Create();
            // The helper runs before the cap is checked, so each of these loops calls it at most
            // 501 times. The loop repeats while the helper keeps returning true, which ends the
            // loop once nothing is left to restore.
            while(RestoreToCutNesting(agiRootName, actcutWorkshopManager, ref errorMessageList)
                  && count < 500)
            {
                count++;
            }

            count = 0;
            // The same errorMessageList and workshop manager are reused from the first loop, so
            // messages from both restore stages build up in one list.
            while(RestoreSequencedNesting(agiRootName, actcutWorkshopManager, ref errorMessageList)
                  && count < 500)
            {
                count++;
            }

            // The null second argument and deleteReference go straight to
            // RemovePartListFromNesting. Its boolean result alone decides whether the nest lists
            // are deleted below.
            var needNotReinstall = RemovePartListFromNesting(agiRootName, null, deleteReference );
            if (needNotReinstall)
            {
                var actcutNestingManager = ActcutNestingManager.Create();

                count = 0;
                while (DeleteNestList(agiRootName, actcutNestingManager) && count < 500)
                {
                    count++;
                }
            }
        }

        /// <summary>
        /// For each nesting reference, copies the nesting's documents to their inspection folders
        /// and then rewrites and exports the DPR file of every remnant linked to the nesting.
        /// References that resolve to no nesting are skipped without a message.
        /// </summary>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            if(nestingSolrozoRefList != null && nestingSolrozoRefList.Count > 0)
            {
                foreach (long nestingSolrozoRef in nestingSolrozoRefList)
                {
                    var nesting = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(nestingSolrozoRef, NestingField.Name);
                    if (nesting != null)
                    {
                        var documentList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(DocumentField.Name, DocumentField.Nesting.Name, ConditionOperator.Equals, nesting.Id);
                        // Fill(false) loads the list before it is enumerated, so the loop sees
                        // every document linked through the Nesting field to this nesting's Id.
                        documentList.Fill(false);
                        
                        foreach (var document in documentList)
                        {
                            var document_documentFileName = document.GetFieldValue(DocumentField.DocumentFileName);
                            var document_documentFileName_string = document_documentFileName == null? null : document_documentFileName.ToString();
                            // A document without a file name is skipped.
                            if (string.IsNullOrEmpty(document_documentFileName_string))
                                continue;
                            var pathDocumentSource = Path.Combine(SolrozoPathHelper.GetMetCnPath(), document_documentFileName_string);
                            // The source path is passed by ref and starts as the MetCn folder
                            // joined with the stored file name. The stored file value is written
                            // there, and the ref lets the call change the path that File.Copy then
                            // reads.
                            document.GetFieldValueInFile(DocumentField.DocumentFileValue, ref pathDocumentSource);

                            var documentDir = document.GetFieldValueAsString(DocumentField.DocumentInspectionDirectoryName);
                            if (!string.IsNullOrEmpty(documentDir))
                            {
                                // Only documents whose inspection directory starts with this fixed
                                // network-share prefix are copied. Documents with any other
                                // directory, or none, are written locally above and then left
                                // there.
                                if (documentDir.StartsWith(@"\\fileserver.example"))
                                {
                                    try
                                    {
                                        var pathDocumentDestination = Path.Combine(documentDir, document_documentFileName_string);
                                        // The destination folder is checked before copying; other
                                        // File.Copy errors are logged by the catch below.
                                        if (Directory.Exists(Path.GetDirectoryName(pathDocumentDestination)))
                                        {
                                            // The last argument lets the copy overwrite an
                                            // existing destination file.
                                            File.Copy(pathDocumentSource, pathDocumentDestination, true);
                                        }
                                        else
                                        {
                                            RaiseSolrozoCAMError("Le dossier D107 '" + pathDocumentDestination + "' n'est pas accessible.");
                                            Log.WriteLog(LogEventType.Error, "Le dossier D107 '" + pathDocumentDestination + "' n'est pas accessible.");
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Log.WriteLog(e, "Erreur lors de copi du fichier D107 '" + pathDocumentSource + "'");
                                    }
                                }
                            }
                        }

                        // The nesting's PreventOffcutDprFile entity is passed below as the sheet
                        // for every remnant, so each remnant receives its custom fields.
                        var vignetteOffcut = nesting.GetFieldValueAsEntity(NestingField.PreventOffcutDprFile);
                        var nest_wasteOffcutList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(NestingField.PreventOffcutDprFile, NestingField.Name, ConditionOperator.Equals, nesting.Id);
                        nest_wasteOffcutList.Fill(false);
                        
                        foreach (var wasteOffcut in nest_wasteOffcutList)
                        {
                            var previewDocumentFullName = ExportOffcutDprAndPreview(wasteOffcut, vignetteOffcut);
                            // ExportOffcutDprAndPreview returns null for a remnant without file
                            // content. File.Exists(null) returns false, so that case also raises
                            // the message, with an empty file name.
                            if(!File.Exists(previewDocumentFullName))
                            {
                                RaiseSolrozoMessageEvent("Can't access to the file '" + previewDocumentFullName + "'.");
                            }
                        }
                    }
                }                
            }
        }

		/// <summary>
		/// Create a preview file, previously written in the database for the specified entity.
		/// </summary>
		/// <param name="remnant">remnant to export</param>
		/// <param name="sheet">entity linked to the remnant's vignette</param>
		/// <returns>full path of the saved DPR file, null if the remnant has no content</returns>
		internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            // Holds the rewritten DPR text and stays empty unless the stored content is a
            // non-empty byte array.
            var result = string.Empty;
            var documentFileValue = remnant.GetFieldValue(DocumentField.DocumentFileValue);

            if (documentFileValue == null)
            {
                // A remnant with no stored file value is deleted from the database before
                // returning, so callers must not use it afterwards.
                remnant.Delete();
                return null;
            }

            var solrozoRef = remnant.GetFieldValue(DocumentField.Almaref);
            var solrozoRef_string = solrozoRef == null ? null : solrozoRef.ToString();

            // A remnant without an Almaref keeps it empty.
            if (solrozoRef_string != null && solrozoRef_string.Contains("-"))
            {
                // Dashes are removed and "Offcut" becomes "Chute" only when a dash is present. For
                // example "Offcut-12" becomes "Chute12", while "Offcut12" is kept unchanged.
                solrozoRef_string = solrozoRef_string.Replace("-", "").Replace("Offcut", "Chute");
            }
            remnant.SetFieldValue(DocumentField.Almaref, solrozoRef_string);
            if (sheet != null)
            {
                CopyCustomFields(sheet, remnant);
            }
            // The remnant is marked complete and saved with its new reference before any file is
            // written, so the database change stays even if writing the files fails later.
            remnant.Complete = true;
            remnant.Save();

            // From here solrozoRef_string carries the DPR extension, so the preview name becomes
            // reference + DPR extension + preview extension, while the DPR file itself is
            // reference + DPR extension.
            solrozoRef_string = solrozoRef_string + Constants.DOCUMENT_EXT_DPR;
            var pathDocumentDestination = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), solrozoRef_string + Constants.DOCUMENT_EXT_PREVIEW);
            remnant.GetFieldValueInFile(NestingField.PreventOffcutDprFile, ref pathDocumentDestination);
            // The DPR path is returned whether or not the branch below writes a file. When the
            // content is not a byte array or decodes to empty text, nothing is written to this
            // path.
            var pathDocumentDestination_dpr = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), solrozoRef_string);

            if (documentFileValue is byte[])
            {
                var apercu = documentFileValue as byte[];
                // Bytes are read as UTF-8 and split on '\n' only, so a '\r' at a line end stays
                // part of that line and is kept when the lines are joined again.
                var dprStringContent = System.Text.Encoding.UTF8.GetString(apercu, 0, apercu.Length);
                if(!string.IsNullOrEmpty(dprStringContent))
                {
                    var flag = false;
                    var rank = -1;
                    var addvignette = false;

                    // Follows remnant vignette, then its stock point, then its sheet. Each later
                    // step is null if any earlier link is missing, and each rewrite below that
                    // needs one of these entities is skipped when it is null.
                    var vignetteRemnant = remnant.GetFieldValueAsEntity(ManualRemnantField.Vignette);
                    var vignetteStock = vignetteRemnant == null? null : vignetteRemnant.GetFieldValueAsEntity(VignetteField.StockPoint);
                    IEntity vignette = vignetteStock == null? null : vignetteStock.GetFieldValueAsEntity(StockPointField.Sheet);

                    var stringReader = dprStringContent.Split('\n');
                    for (var count = 0; count < stringReader.Count(); count++)
                    {
                        var strDpr = stringReader[count];

                        // The first line starting with the vignette task name, without a dot, only marks its
                        // position in rank and sets flag; the next line with that name followed by
                        // a dot gets the remnant's default value. After one such rewrite,
                        // addvignette stops both checks.
                        if (!addvignette)
                        {
                            // The dotted form is excluded because it starts with the bare task
                            // name too. Without that check, the line meant to be rewritten would
                            // be taken as a new marker.
                            if (strDpr.StartsWith(DocumentField.TaskRscVignetteName) && !strDpr.StartsWith(DocumentField.TaskRscVignetteName + "."))
                            {
                                // rank keeps the position of the latest marker line seen before
                                // any rewrite. A later undotted marker moves it.
                                rank = count;
                                flag = true;
                                continue;
                            }
                        }
                        if (!addvignette && flag)
                        {
                            if (strDpr.StartsWith(DocumentField.TaskRscVignetteName + "."))
                            {
                                stringReader[count] = string.Format("{0}{1}", DocumentField.TaskRscVignetteName + ".", remnant.DefaultValue);
                                addvignette = true;
                                continue;
                            }
                        }

                        if (vignetteRemnant != null)
                        {
                            if (strDpr.StartsWith(VignetteField.Name + "."))
                            {
                                // The line gets the vignette's NativeUintRef in place of its
                                // current value.
                                stringReader[count] = string.Format("{0}{1}", VignetteField.Name + ".", vignetteRemnant.GetFieldValueAsLong(VignetteField.NativeUintRef));
                                continue;
                            }
                        }

                        // The dimensions and manual-remnant lines are rewritten even when the
                        // remnant has no vignette, using the remnant's Length and Width or its
                        // NativeUintRef.
                        if (strDpr.StartsWith(VignetteField.Dimensions + "."))
                        {
                            stringReader[count] = string.Format(Constants.VIGNETTE_DIMENSIONS_LINE_WRITE, VignetteField.Dimensions + ".", remnant.GetFieldValueAsLong(ManualRemnantField.Length), remnant.GetFieldValueAsLong(ManualRemnantField.Width));
                        }
                        else if (strDpr.StartsWith(ManualRemnantField.Name + "."))
                        {
                            stringReader[count] = string.Format("{0}{1}", ManualRemnantField.Name + ".", remnant.GetFieldValueAsLong(ManualRemnantField.NativeUintRef));
                        }
                        else
                        {
                            if (vignette != null)
                            {
                                if (strDpr.StartsWith(VignetteField.StockPoint + "."))
                                {
                                    stringReader[count] = string.Format("{0}{1}", VignetteField.StockPoint + ".", vignette.DefaultValue);
                                    continue;
                                }
                            }
                            if (flag)
                            {
                                // A SheetThumbnail line seen after the marker clears flag. A
                                // dotted task line after it is then no longer rewritten, so the
                                // insertion step below adds a new line instead.
                                if (strDpr.StartsWith(VignetteField.SheetThumbnail + "."))
                                {
                                    flag = false;
                                }
                            }
                        }
                    }

                    // The marker was found but no dotted line after it was rewritten. The
                    // remnant's default value line is then inserted right after the marker. The
                    // code adds no newline between the three pieces, so any separation comes from
                    // Constants.VIGNETTE_LINE_WRITE.
                    if (!addvignette && rank != -1)
                    {
                        result = string.Join("\n", stringReader.Take(rank + 1));
                        result += string.Format(Constants.VIGNETTE_LINE_WRITE, DocumentField.TaskRscVignetteName + ".", remnant.DefaultValue);
                        result += string.Join("\n", stringReader.Skip(rank + 1));
                    }
                    else
                    {
                        result = string.Join("\n", stringReader);
                    }
                    // The text is encoded as ASCII even though it was decoded as UTF-8, so any
                    // non-ASCII character is written as '?'.
                    var apercuDest = Encoding.ASCII.GetBytes(result);
                    // FileMode.Create replaces any existing file at the DPR path.
                    using (var fs = new FileStream(pathDocumentDestination_dpr, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(apercuDest, 0, apercuDest.Length);
                    }
                }
            }
            
            return pathDocumentDestination_dpr;
        }

        /// <summary>
        /// Maps each bar guid to the standard names of all sheets of its nestings, joined with '|'.
        /// For example sheets A and B give "A|B". Guids whose nestings have no sheets get no entry.
        /// </summary>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            var Pgmnames = new Dictionary<string, string>();
            if (barGuids != null && barGuids.Count > 0)
            {
                foreach (var barGuid in barGuids)
                {
                    // GetNestingEntities can return the same nesting through several fields, so
                    // its sheets, and their names, can be added more than once.
                    var entities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuid));
                    if (entities != null && entities.Count() > 0)
                    {
                        foreach (var nesting in entities)
                        {
                            var sheets = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(NestingField.Sheets.Name, NestingField.Sheets.Bar, ConditionOperator.Equals, nesting.Id);
                            sheets.Fill(false);
                            foreach (var text in sheets)
                            {
                                var name = text.GetFieldValue(NestingField.Sheets.StandardName);
                                var namestring = name == null ? null : name.ToString();
                                if (!Pgmnames.ContainsKey(barGuid))
                                {
                                    Pgmnames.Add(barGuid, namestring);
                                    continue;
                                }
                                // A guid that appears twice in barGuids goes through the loop
                                // again and gets its names appended a second time. A null name
                                // becomes an empty segment, so null then "B" gives "|B".
                                Pgmnames[barGuid] = Pgmnames[barGuid] + "|" + namestring;
                            }
                        }
                    }
                }
            }

            return Pgmnames;
        }

		/// <summary>
		/// Exports the DPR and the preview of the offcut identified by its guid.
		/// </summary>
		/// <param name="offcutGuid"></param>
		/// <returns>true if the DPR was exported</returns>
		public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            var exported = false;
            var alStock = new SolrozoCamStockManager(SolrozoCamContext);

            // An unknown guid gives a null entity, and the method then returns false without
            // exporting anything.
            var offcut = SolrozoCamHelper.ToEntity(alStock.GetSolrozoCamOffcutEntity(offcutGuid));
            if (offcut != null)
            {
                var str = ExportOffcutDprAndPreview(offcut);
                exported = !string.IsNullOrEmpty(str);
            }
            return exported;
        }

		/// <summary>
		/// Runs nesting creation and then renaming for each material that has parts to nest,
		/// collecting failures instead of throwing them. Each error raised for a single material
		/// gets its root name under "AgiFileName" in its Data.
		/// </summary>
		public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            var result = new List<Exception>();
        
            try
            {
                foreach (var materialData in materialDataList)
                {
                    if (materialData.NestParts != null && materialData.NestParts.Count != 0)
                    {
                        var text = materialData.GetRootName();
                        RaiseBeforeOptimizeEvent(text, materialData);
                        try
                        {
                            if (doNesterOptimize)
                            {
                                // When both flags are set, the CAD nesting file is created before
                                // the nesting list is renamed, and a failure in the first step
                                // skips the second for that material.
                                CreateNestingCadFile(solrozoCamCuttingMachine, maxTime, materialData, text);
                            }
                            if (doPathFinder)
                            {
                                RenameNestingList(text);
                            }
                        }
                        catch (Exception err)
                        {
                            err.Data.Add("AgiFileName", text);
                            result.Add(err);
                        }
                        // The completed event is raised even when that material failed, so each
                        // before event has a matching completed event.
                        RaiseOptimizeCompletedEvent(text, materialData);
                    }
                }
            }
            catch (Exception exception)
            {
                // An error raised outside the per-material try, such as from a before or completed
                // event or from a null list, stops the remaining materials and is returned as the
                // last entry.
                result.Add(exception);
            }
            return result;
        }
        /// <summary>
        /// Maps each nesting's default value to its Time field read as an int. A comma-separated
        /// agiName is split and each part is handled by a recursive call.
        /// </summary>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            var result = new Dictionary<string, int>();
            if (agiName.Contains(','))
            {
                foreach (var agiName2 in agiName.Split(',').ToList())
                {
                    foreach (var keyValuePair in GetNestingsVersion(agiName2))
                    {
                        // Across parts, the first value found for a key is kept. So "A,B" keeps
                        // A's value for a nesting name that both parts return.
                        if (!result.ContainsKey(keyValuePair.Key))
                        {
                            result.Add(keyValuePair.Key, keyValuePair.Value);
                        }
                    }
                }
            }
            else
            {
                var entities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
                if (entities != null && entities.Count() > 0)
                {
                    foreach (var entity in entities)
                    {
                        // When two nestings share a default value, for example when
                        // GetNestingEntities returns the same nesting through two fields, the first is kept.
                        if (!result.ContainsKey(entity.DefaultValue))
                        {
                            result.Add(entity.DefaultValue, entity.GetFieldValueAsInt(NestingField.Time));
                        }
                    }
                }
            }
            return result;
        }
	}
}
