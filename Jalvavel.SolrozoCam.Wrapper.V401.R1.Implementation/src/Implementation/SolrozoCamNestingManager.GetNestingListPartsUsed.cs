/*
 * Reads nesting and offcut data from the CAM entity store and acts on it: collecting the part
 * guids used by nestings, listing command programs per bar, deleting every nesting of an agi root
 * name, exporting sheet and offcut documents, and running the optimization per material. Entities
 * are reached through the shared solrozoCamContext, and each list fetched by parent reference is
 * filled before it is enumerated. ExportDocumentList and ExportOffcutDprAndPreviewFromGuid both
 * end in ExportOffcutDprAndPreview, which saves the offcut and rewrites key lines of its drawing
 * data into a dpr file. GetPgmNames builds on GetNestingEntities, which gathers nestings in four
 * states.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base.Helpers;
using System.Text;
using System.Windows.Forms;
using Directory = System.IO.Directory;
using Encoding = System.Text.Encoding;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    /// Class SolrozoCamNestingManager implements ISolrozoCamNestingManager
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Get the nesting data for the gien nesbon filter
        /// </summary>
        /// <param name="nesBonFilter">filter of Nesting.Nesbon field</param>
        /// <param name="agiFileName">agi file</param>
        /// <returns>List of used parts guid</returns>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            // The result is created up front, so an empty container named after the agi file is
            // returned when the filter matches nothing.
            PartsGuidUsedInAgi partGuidUsed = new PartsGuidUsedInAgi(agiFileName);
            INestingEngine nestingEngin = NestingEngine.Create();
            // getNestingIEntities loads the matching nestings into nestingEngin through the ref
            // argument; the returned entities only decide whether to go on, while the loop below
            // reads nestingEngin.NestingList.
            var nestingEntities = getNestingIEntities(nesBonFilter, ref nestingEngin);
            if (nestingEntities != null && nestingEntities.Count() > 0)
            {
                foreach (Nesting nesting in nestingEngin.NestingList)
                {
                    //agiFileName contains the root name of the agi file name , so to create the bar name,
                    //we write the nesting number (not already used in the full path)
                    string barName = nesting.NestingEntity.GetFieldValueAsString(NestingFieldsInBradavan.NumNes);
                    foreach (INestedPart nestedPart in nesting.NestedPartList)
                    {
                        // One call is made per nested part, pairing the reference part's default
                        // value with the nesting number, so a part nested in two nestings is
                        // passed once for each of them.
                        partGuidUsed.AddPartGuidUsed(nestedPart.Part.ReferenceEntity.DefaultValue, barName);
                    }
                }
            }
            return partGuidUsed;
        }
        #region GetNestingData

        /// <summary>
        /// Get the entities corresponding to the given agi
        /// </summary>
        /// <param name="agiName">AGI name</param>
        /// <returns>List of Entities</returns>
        public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {
            // Nestings in the to-cut, sequenced, cut and closed states are concatenated in that
            // order; Concat keeps any entity that appears in more than one list.
            IEnumerable<IEntity> nestingEntities = GetEntityList(OptiMaterialConstants.ToCutNesting, agiName)
                .Concat<IEntity>(GetEntityList(OptiMaterialConstants.SequencedNesting, agiName))
                .Concat<IEntity>(GetEntityList(OptiMaterialConstants.CutNesting, agiName))
                .Concat<IEntity>(GetEntityList(OptiMaterialConstants.ClosedNesting, agiName));
            // The store entities are converted to the wrapper interface type before they are
            // returned.
            return SolrozoCamHelper.FromEntityEnumerable(nestingEntities);
        }

        #endregion GetNestingData

        #region Delete AgiFile
        /// <summary>
        /// Delete an agi file
        /// </summary>
        /// <param name="agiRootName">agi file root name</param>. 
        /// <param name="deleteReference">is delete ref part on delete part</param>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            // The same counter is reset to zero before each of the three loops below.
            int i;
            IErrorMessageList nestingError = null;
            IActcutWorkshopManager solrozoCamManager = ActcutWorkshopManager.Create();
            i = 0;
            // Each restore call runs before the counter is checked, so a step is repeated while it
            // reports true, up to 501 calls, and a false result ends the loop at once; the error
            // list passed by ref is shared by the to-cut and sequenced restore loops.
            while (this.RestoreToCutNesting(agiRootName, solrozoCamManager, ref nestingError) && (i < 500))
            {
                i++;
            }
            i = 0;
            while (this.RestoreSequencedNesting(agiRootName, solrozoCamManager, ref nestingError) && (i < 500))
            {
                i++;
            }
            // Nestings are deleted only when removing the part list, called with null as its
            // second argument, reports true.
            if (this.RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                // The nesting manager is created only on this branch, and the delete loop follows
                // the same 501-call limit as the restore loops.
                IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();
                i = 0;
                while (this.DeleteAllNestings(agiRootName, actcutNestingManager) && (i < 500))
                {
                    i++;
                }
            }
        }
        #endregion Delete AgiFile

        /// <summary>
        /// Export the sheet documents and the remnant data (dpr and preview) of the given nestings
        /// </summary>
        /// <param name="nestingSolrozoRefList">nesting solrozo ref list</param>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            // A null or empty list does nothing.
            if (nestingSolrozoRefList != null && nestingSolrozoRefList.Count > 0)
            {
                foreach (long nestingSolrozoRef in nestingSolrozoRefList)
                {
                    // A reference that gives no nesting entity is skipped without an error.
                    IEntity nesting = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntity(nestingSolrozoRef, OptiMaterialConstants.Nesting);
                    if (nesting != null)
                    {
                        // Sheets are the entities whose parent reference equals the nesting id;
                        // Fill loads them before they are enumerated.
                        IEntityList sheeps = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager
                            .GetEntityList(OptiMaterialConstants.Sheep, OptiMaterialConstants.ParentSolrozoRef, ConditionOperator.Equal, nesting.Id);
                        sheeps.Fill();

                        foreach (IEntity sheep in sheeps)
                        {
                            // Export of Dpr
                            object valDocumentName = sheep.GetFieldValue(OptiMaterialConstants.DrawingDocumentname);
                            // A sheet with no document name is skipped.
                            string documentName = valDocumentName == null ? null : valDocumentName.ToString();
                            if (string.IsNullOrEmpty(documentName))
                                continue;
                            // The default document path lies under the MetCn folder and is handed
                            // by ref, together with the document field, to GetFieldValueInFile;
                            // the copy below reads from whatever path that call leaves.
                            string docPath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), documentName);

                            sheep.GetFieldValueInFile(OptiMaterialConstants.DoklearbDokument, ref docPath);

                            string docTargetPath = sheep.GetFieldValueAsString(OptiMaterialConstants.OutputFolder);

                            if (!string.IsNullOrEmpty(docTargetPath))
                            {
                                // Only an output folder starting with a backslash, such as
                                // "\\server\share", leads to a copy; an empty folder or any other
                                // form is skipped without a message.
                                if (docTargetPath.StartsWith("\\"))
                                {
                                    try
                                    {
                                        string filePath = Path.Combine(docTargetPath, documentName);

                                        // When the root of the target path exists the document is
                                        // copied, overwriting an existing file; otherwise an error
                                        // event is raised and the same text is logged.
                                        if (Directory.Exists(Path.GetPathRoot(filePath)))
                                        {
                                            File.Copy(docPath, filePath, true);
                                        }
                                        else
                                        {
                                            RaiseSolrozoCAMError(Constants.NETWORK_PATH_SAVE_FILE_PATH_NOT_FOUND + filePath);
                                            Log.WriteLog(LogEventType.Error,
                                                       Constants.NETWORK_PATH_SAVE_FILE_PATH_NOT_FOUND + filePath);
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        // A failed copy is only logged, so the remaining sheets
                                        // and the offcuts are still processed.
                                        Log.WriteLog(exp, string.Concat(Constants.NETWORK_PATH_COPY_ERROR, docPath));
                                    }
                                }
                            }
                        }

                        //export dpr from the linked remnant
                        IEntity remnant = nesting.GetFieldValueAsEntity(OptiMaterialConstants.KopierterArbeitsbereich);

                        // Export of preview and dpr of the offcuts of the nesting
                        IEntityList offcuts = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager
                            .GetEntityList(OptiMaterialConstants.KopierterArbeitsbereich, OptiMaterialConstants.ParentSolrozoRef, ConditionOperator.Equal, nesting.Id);
                        // Offcuts are the entities whose parent reference equals the nesting id,
                        // loaded by Fill like the sheets.
                        offcuts.Fill();

                        foreach (IEntity offcut in offcuts)
                        {
                            // The remnant linked to the nesting is passed as the second argument
                            // for every offcut, where it is handed to ExportSheetBlockNumber.
                            string docFullPath = ExportOffcutDprAndPreview(offcut, remnant);
                            // A message is raised only when the file exists, so an offcut without
                            // drawing data, which returns null, or with no written file raises
                            // nothing.
                            if (File.Exists(docFullPath))
                            {
                                RaiseSolrozoMessageEvent(Constants.EXPORT_FILE_SAVED + docFullPath);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each bar guid to the command programs of the parts in its nestings, joined with " ;
        /// ": parts with programs "P1" and "P2" under guid G give G mapped to "P1 ; P2".
        /// </summary>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            if (barGuids != null && barGuids.Count > 0)
            {
                foreach (string barGuid in barGuids)
                {
                    // Each guid is looked up through GetNestingEntities, so nestings in all four
                    // states contribute their parts.
                    IEnumerable<IEntity> bars = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuid));
                    if (bars != null && bars.Count() > 0)
                    {
                        foreach (IEntity bar in bars)
                        {
                            IEntityList barParts = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager
                                .GetEntityList(OptiMaterialConstants.Barkneteteililst, OptiMaterialConstants.ParentSolrozoRef, ConditionOperator.Equal, bar.Id);
                            barParts.Fill();
                            foreach (IEntity barpart in barParts)
                            {
                                object valpart = barpart.GetFieldValue(OptiMaterialConstants.Befehlsprogramm);
                                string part = valpart == null ? null : valpart.ToString();
                                // The first part of a guid adds its key and later parts append; a
                                // guid with no parts gets no key, a guid listed twice in the input
                                // appends its programs again, and a null program is stored as null
                                // when first or appended as empty text.
                                if (!res.ContainsKey(barGuid)) res.Add(barGuid, part);
                                else res[barGuid] += " ; " + part;
                            }
                        }
                    }
                }
            }
            return res;
        }


        /// <summary>
        /// Export dpr and preview file from remnant id
        /// </summary>
        /// <param name="offcutGuid">offcut guid</param>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            // Stays false when no offcut entity is found for the guid.
            bool returnVal = false;
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(solrozoCamContext);
            IEntity remnant =
                SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (remnant != null)
            {
                // True whenever a path comes back, that is whenever the offcut has drawing data,
                // whether or not the dpr file was actually written.
                returnVal = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(remnant));
            }
            return returnVal;
        }
        /// <summary>
        /// Stores the cleaned drawing name, marks the offcut complete and saves it, then writes its
        /// drawing data with rewritten key lines as "&lt;name&gt;.dpr" in the offcut folder;
        /// returns that path, or null after deleting the offcut when it has no drawing data.
        /// </summary>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            string docFullPath;
            object fieldValue = remnant.GetFieldValue(OptiMaterialConstants.DrawingData);
            if (fieldValue == null)
            {
                // An offcut without drawing data is deleted from the store and null is returned,
                // which callers treat as nothing exported.
                remnant.Delete();
                return null;
            }
            object valueName = remnant.GetFieldValue(OptiMaterialConstants.DrawingName);
            string drawingName = valueName == null ? null : valueName.ToString();
            // Only a name that contains the upper-case dpr extension loses it and has its
            // VerhackstuckNr text replaced by fileSuffixSpace; other names are kept as they are.
            if (drawingName != null && drawingName.Contains(fileExtensionDpr.ToUpper()))
            {
                drawingName = drawingName.Replace(fileExtensionDpr.ToUpper(), string.Empty).Replace(OptiMaterialConstants.VerhackstuckNr, fileSuffixSpace);
            }
            // The name is written back even when unchanged or null.
            remnant.SetFieldValue(OptiMaterialConstants.DrawingName, drawingName);
            if (sheet != null)
            {
                ExportSheetBlockNumber(sheet, remnant);
            }
            // The offcut is completed and saved before any file is written, so these changes
            // persist even if the write below fails.
            remnant.Complete = true;
            remnant.Save();

            // For a name "R12" this gives "R12.dpr", so the preview path below becomes
            // "R12.dpr.<preview extension>" in the offcut folder.
            drawingName = string.Format("{0}.{1}", drawingName, "dpr");
            docFullPath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(-1), string.Format("{0}.{1}", drawingName, fileExtensionPreview));
            remnant.GetFieldValueInFile(OptiMaterialConstants.DoklearbDokument, ref docFullPath);
            // From here docFullPath names the dpr file and is returned even when nothing is
            // written below.
            docFullPath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath(-1), drawingName);

            // The file is written only when the drawing data is a byte array whose text is not
            // empty.
            byte[] data = fieldValue as byte[];
            if (data != null)
            {
                string content = ConversionFunctions.ByteToString(data);
                if (!string.IsNullOrEmpty(content))
                {
                    bool rootFileNameWritten = false;
                    int stayMetPathIndex = -1;
                    bool removeSuffix = false;
                    // Each entity in the chain is read from the previous one, so a missing link
                    // leaves the later ones null and their lines unchanged.
                    IEntity entity = remnant.GetFieldValueAsEntity("remnantEntity");
                    IEntity offcutsEntity = entity == null ? null : entity.GetFieldValueAsEntity("Offcuts");
                    IEntity costCentreEntity = offcutsEntity == null ? null : offcutsEntity.GetFieldValueAsEntity("Material");

                    // The scan replaces MetRootFileName with the offcut's default value only after
                    // a StayMetPathNr line and before a MetOffcutName line, and only once; the
                    // other key lines are replaced with values from the offcut and its linked
                    // entities.
                    string[] lines = content.Split(new char[] { '\n' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i];
                        // A second StayMetPathNr seen before any replacement moves the insertion
                        // point to that line.
                        if (!rootFileNameWritten && line.StartsWith("StayMetPathNr"))
                        {
                            stayMetPathIndex = i;
                            removeSuffix = true;
                            continue;
                        }
                        if (!rootFileNameWritten && removeSuffix && line.StartsWith("MetRootFileName"))
                        {
                            lines[i] = string.Format("{0} ={1}", "MetRootFileName", remnant.DefaultValue);
                            rootFileNameWritten = true;
                            continue;
                        }
                        if (entity != null && line.StartsWith("MetRohMaterialNr"))
                        {
                            // The raw material line gets the id of the entity linked as
                            // remnantEntity.
                            lines[i] = string.Format("{0} ={1}", "MetRohMaterialNr", entity.GetFieldValueAsLong("id"));
                            continue;
                        }
                        if (line.StartsWith("MetOffcutNr"))
                        {
                            // Written as "<parentSolrozoRef>,<id>", for example parentSolrozoRef 120 and
                            // id 4567 give "MetOffcutNr =120,4567".
                            lines[i] = string.Format("{0} ={1},{2}", "MetOffcutNr", remnant.GetFieldValueAsLong("parentSolrozoRef"), remnant.GetFieldValueAsLong("id"));
                        }
                        else if (line.StartsWith("MetStorageAreaNr"))
                        {
                            // The storage area line gets the offcut's storageLocation value.
                            lines[i] = string.Format("{0} ={1}", "MetStorageAreaNr", remnant.GetFieldValueAsLong("storageLocation"));
                        }
                        else if (costCentreEntity != null && line.StartsWith("MetCostCentreNr"))
                        {
                            // The cost centre line gets the default value of the entity linked as
                            // Material.
                            lines[i] = string.Format("{0} ={1}", "MetCostCentreNr", costCentreEntity.DefaultValue);
                        }
                        else if (removeSuffix && line.StartsWith("MetOffcutName"))
                        {
                            // This closes the window, so a later MetRootFileName is left as it is
                            // and the root name is inserted after StayMetPathNr instead.
                            removeSuffix = false;
                        }
                    }
                    // When a StayMetPathNr line was found but no MetRootFileName followed it, the
                    // root name is inserted right after that line. The inserted text is set
                    // apart from the text around it by a newline on either side.
                    if (!rootFileNameWritten && (stayMetPathIndex != -1))
                    {
                        // For lines "A", "StayMetPathNr =1", "B" and index 1 this builds
                        // "A\nStayMetPathNr =1\nMetRootFileName =<default value>\nB"; when
                        // StayMetPathNr is the last line the content ends with a newline.
                        content = string.Join("\n", lines.Take<string>(stayMetPathIndex + 1));
                        content += "\n" + string.Format("{0} ={1}", "MetRootFileName", remnant.DefaultValue) + "\n";
                        content += string.Join("\n", lines.Skip<string>(stayMetPathIndex + 1));
                    }
                    else
                    {
                        content = string.Join("\n", lines);
                    }
                    // ASCII encoding turns each non-ASCII character into '?', and FileMode.Create
                    // replaces any existing file of that name.
                    byte[] bytes = Encoding.ASCII.GetBytes(content);
                    using (FileStream stream = new FileStream(docFullPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Close();
                    }
                }
            }
            return docFullPath;
        }

        /// <summary>
        /// Optimization from agi file  
        /// </summary>
        /// <param name="solrozoCamCuttingMachine"></param>
        /// <param name="materialDataList"></param>
        /// <param name="maxTime"></param>
        /// <param name="doNesterOptimize"></param>
        /// <param name="doPathFinder"></param>
        /// <returns>List of exceptions</returns>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            // Materials are processed in list order, and failures are collected into the returned
            // list rather than thrown.
            List<Exception> exceptions = new List<Exception>();

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    // A material without nest parts raises neither event.
                    if (materialData.NestParts != null && materialData.NestParts.Count > 0)
                    {

                        string agiName = materialData.GetRootName();
                        RaiseBeforeOptimizeEvent(agiName, materialData);

                        try
                        {
                            // When both flags are set, the production batch is created before
                            // documents are exported for the same agi name, and an exception in
                            // the batch skips the export.
                            if (doNesterOptimize)
                            {
                                CreateProductionBatch(solrozoCamCuttingMachine, maxTime, materialData, agiName);
                            }
                            if (doPathFinder)
                            {
                                ExportDocument(agiName);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Each exception is tagged with its agi name under ErrorCutOptName so
                            // the caller can tell which material failed.
                            exception.Data.Add(Constants.ErrorCutOptName, agiName);
                            exceptions.Add(exception);
                        }

                        // The completed event is raised even when that material's work threw.
                        RaiseOptimizeCompletedEvent(agiName, materialData);
                    }

                }

            }
            catch (Exception exception)
            {
                // An exception from outside the inner try, for example from an event handler or a
                // null material list, is added here and ends the processing of the remaining
                // materials.
                exceptions.Add(exception);
            }
            return exceptions;
        }
    }
}
