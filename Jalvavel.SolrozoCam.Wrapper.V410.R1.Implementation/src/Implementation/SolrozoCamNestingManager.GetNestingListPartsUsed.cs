/*
 * Gathers and exports nesting data for a workshop file identified by an AGI name. It covers the
 * part references used per machine, nesting entities from four workshop tables, and program names
 * per bar GUID. It also copies document files to shared folders and writes offcut DPR and preview
 * files, with selected IMAI_V lines rewritten to point at the remnant's own stock and design
 * records. Offcut export is shared by document export and the GUID-based entry point. Deleting an
 * AGI file restores to-cut nestings, then sequenced ones, and removes the part list before saving
 * nestings. Optimization runs per material and collects exceptions instead of stopping.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Constants;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using Schema = Wpm.Schema.Kernel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using static Jalvavel.Solrozo.Base.SolrozoCamConstants;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.AlmacamParameter;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.AlmacamReference;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.DesignSheet;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.GeneratedOffcut;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.Parts;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation.SolrozoCamFields.Stockmaster;
using INesting = Actcut.NestingManager.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds the part reference values nested in every nesting matching nesBonFilter, each
        /// paired with the machine GUID of its nesting. The result object is created up front, so a
        /// filter that matches nothing still returns an object carrying agiFileName with no parts.
        /// </summary>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            PartsGuidUsedInAgi partsGuidUsedInAgi = new PartsGuidUsedInAgi(agiFileName);

            var nEngine = NestingEngine.Create();
            // LoadNestingEngine takes the engine by ref and may replace it. The nestings are read
            // from nEngine after the call, and the returned entities only serve as the emptiness
            // check.
            IEnumerable<IEntity> nes = LoadNestingEngine(nesBonFilter, ref nEngine);
            if (nes != null && nes.Count() > 0)
            {
                using (IEnumerator<INesting> nestList = nEngine.NestingList.GetEnumerator())
                {
                    while (nestList.MoveNext())
                    {
                        // The cast to the concrete Nesting type gives access to NestingEntity. The
                        // machine GUID is read once per nesting and shared by all of its parts.
                        Nesting nesting = (Nesting)nestList.Current;
                        var machineGuid = nesting.NestingEntity.GetFieldValueAsString(NestingField.MachineGuid);

                        using (var nParts = nesting.NestedPartList.GetEnumerator())
                        {
                            while (nParts.MoveNext())
                            {
                                INestedPart nestedPart = nParts.Current;
                                // A part nested several times, or in several nestings, is passed
                                // to AddPartGuidUsed each time, so how repeats are merged depends
                                // on PartsGuidUsedInAgi.
                                partsGuidUsedInAgi.AddPartGuidUsed(nestedPart.Part.ReferenceEntity.DefaultValue, machineGuid);
                            }
                        }
                    }
                }
            }
            return partsGuidUsedInAgi;
        }

        /// <summary>
        /// Collects the nesting entities of agiName from the workshop, sequenced, backup and
        /// sequenced-backup tables, in that order. It calls the table-name overload once per table
        /// and converts the concatenated result to wrapper entities.
        /// </summary>
        public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {
            return SolrozoCamHelper.FromEntityEnumerable(GetNestingEntities(nameof(SolrozoCamConstants.CnEntityCnWorkshopTable), agiName)
                .Concat(GetNestingEntities(nameof(SolrozoCamConstants.CnEntityCnWorkshopSequencedTable), agiName))
                .Concat(GetNestingEntities(nameof(SolrozoCamConstants.CnEntityCnWorkshopBackupTable), agiName))
                .Concat(GetNestingEntities(nameof(SolrozoCamConstants.CnEntityCnWorkshopSequencedBackupTable), agiName)));

        }

        /// <summary>
        /// Tears down the nestings of agiRootName in a fixed order: to-cut nestings are restored
        /// first, then sequenced ones, and the part list is removed only after both. Both restore
        /// loops share the same workshop manager and error list.
        /// </summary>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            var iWorkshopManager = ActcutWorkshopManager.Create();
            IErrorMessageList ie = null;

            int cnt = 0;
            // The restore call returns true while it keeps succeeding, and it runs before the
            // counter check. With cnt starting at 0, the loop makes at most 501 calls before cnt
            // reaches 500 and the loop stops.
            while (RestoreToCutNesting(agiRootName, iWorkshopManager, ref ie) && cnt < 500)
            {
                cnt++;
            }

            cnt = 0;
            while (RestoreSequencedNesting(agiRootName, iWorkshopManager, ref ie) && cnt < 500)
                cnt++;

            // Nestings are saved off only when the part list removal reports success; otherwise
            // the method ends after the two restore loops.
            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                IActcutNestingManager nestingManager = ActcutNestingManager.Create();

                //remove nestings
                cnt = 0;
                // Uses the same capped pattern as the restore loops: the call repeats while
                // SaveToCatInThreadTask returns true, up to 501 calls.
                while (SaveToCatInThreadTask(agiRootName, nestingManager) && cnt < 500)
                { cnt++; }
            }

        }

        /// <summary>
        /// For each nesting reference, copies its document files to their shared folders and then
        /// exports the DPR and preview of each linked offcut. A null or empty list does nothing,
        /// and a reference missing from the all-reference table is skipped.
        /// </summary>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {

            if (!(nestingSolrozoRefList == null))
            {
                if (nestingSolrozoRefList.Count == 0)
                {
                    return;
                }
                using (List<long>.Enumerator enumerator = nestingSolrozoRefList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        long current = enumerator.Current;
                        IEntity nestingEntity = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntity(current, SolrozoCamNestingAllRefTable);
                        if (!(nestingEntity == null))
                        {
                            // A document belongs to the nesting when its ImdnDocumentId equals the
                            // nesting entity id. Fill(false) loads the list before it is
                            // enumerated.
                            IEntityList documentList = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamNestingDocumentTable, ImdnDocumentId, Schema.ConditionOperator.Equal, nestingEntity.Id);
                            documentList.Fill(false);
                            using (IEnumerator<IEntity> documentEnumerator = documentList.GetEnumerator())
                            {
                                while (documentEnumerator.MoveNext())
                                {
                                    IEntity document = documentEnumerator.Current;
                                    object fieldValue = document.GetFieldValue(ISummaryValue);
                                    string paramValue;
                                    if (fieldValue == null)
                                    {
                                        paramValue = null;
                                    }
                                    else
                                    {
                                        paramValue = fieldValue.ToString();
                                    }
                                    string fileName = paramValue;
                                    // A document without a file name is skipped.
                                    if (string.IsNullOrEmpty(fileName))
                                    {
                                        continue;
                                    }
                                    // The local path starts as fileName under the MetCn folder.
                                    // GetFieldValueInFile writes the document field to that file
                                    // and, through ref, may return a different path, which is the
                                    // one copied from.
                                    string localPath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), fileName);
                                    document.GetFieldValueInFile(ILocalPath, ref localPath);
                                    string sharedPath = document.GetFieldValueAsString(ISharedPath);
                                    if (string.IsNullOrEmpty(sharedPath))
                                    {
                                        continue;
                                    }
                                    // Only shared paths under NsharedRoot are used. A document
                                    // with no shared path, or with one outside that root, is
                                    // skipped without any message.
                                    if (!sharedPath.StartsWith(SolrozoCamConstants.NsharedRoot))
                                    {
                                        continue;
                                    }
                                    // Copy failures are logged per document and the loop
                                    // continues, so one failed file does not stop the remaining
                                    // documents or references.
                                    try
                                    {
                                        string sharedFile = Path.Combine(sharedPath, fileName);
                                        // The shared folder is checked. An existing file of the same
                                        // name is overwritten.
                                        if (System.IO.Directory.Exists(Path.GetDirectoryName(sharedFile)))
                                        {
                                            File.Copy(localPath, sharedFile, true);
                                            continue;
                                        }
                                        // A missing shared directory is not created. The error is
                                        // raised as an event and also logged, and processing moves
                                        // to the next document.
                                        this.RaiseSolrozoCAMError("File could not be created in shared path: " + sharedFile);
                                        Log.WriteLog(LogEventType.Error, "File could not be created in shared path: " + sharedFile, "", "");
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(ex, "Error while copying preview to shared folder: " + localPath, "", false);
                                        continue;
                                    }
                                }
                            }
                            // The sheet read from the nesting is passed to every offcut export so
                            // that its drawer fields are copied onto each remnant.
                            IEntity sheet = nestingEntity.GetFieldValueAsEntity(DocumentList_FK);
                            IEntityList offcutList = SolrozoCamHelper.ToContext(this._solrozoCamContext.Context).EntityManager.GetEntityList(DocumentList_FK, ImdnDocumentId, Schema.ConditionOperator.Equal, nestingEntity.Id);
                            offcutList.Fill(false);
                            using (IEnumerator<IEntity> offcutEnumerator = offcutList.GetEnumerator())
                            {
                                while (offcutEnumerator.MoveNext())
                                {
                                    // ExportOffcutDprAndPreview can return a path even when no DPR
                                    // was written, so the message is raised only if the file
                                    // actually exists.
                                    string exportedFile = ExportOffcutDprAndPreview(offcutEnumerator.Current, sheet);
                                    if (System.IO.File.Exists(exportedFile))
                                    {
                                        this.RaiseSolrozoMessageEvent("Exporting dpr file: " + exportedFile);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each bar GUID to the program names of its nestings' files, joined by tabs. For
        /// example, two files named P1 and P2 give "P1\tP2". A GUID with no nestings or no files
        /// gets no entry, and a null name adds only its tab.
        /// </summary>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (barGuids != null && barGuids.Count > 0)
            {
                using (var barGuidNames = barGuids.GetEnumerator())
                {
                    while (barGuidNames.MoveNext())
                    {
                        string barGuidName = barGuidNames.Current;
                        // A GUID listed twice in barGuids is processed twice, so its names are
                        // appended again to the existing entry.
                        IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuidName));
                        if (nestingEntities != null && nestingEntities.Count() > 0)
                        {
                            using (IEnumerator<IEntity> enumerator = nestingEntities.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    IEntity nesting_Entity = enumerator.Current;

                                    // The files are rows of the AGI reference table whose
                                    // NageiPreview field equals the nesting id.
                                    IEntityList filesList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(SolrozoCamNestingAgiRefTable, NageiPreview, Schema.ConditionOperator.Equal, nesting_Entity.Id);
                                    filesList.Fill(false);

                                    using (IEnumerator<IEntity> fileEnumerator = filesList.GetEnumerator())
                                    {
                                        while (fileEnumerator.MoveNext())
                                        {
                                            IEntity current = fileEnumerator.Current;
                                            object fieldValue = current.GetFieldValue(NageiProgramName);
                                            string paramValue;
                                            if (fieldValue == null)
                                            {
                                                paramValue = null;
                                            }
                                            else
                                            {
                                                paramValue = fieldValue.ToString();
                                            }
                                            string programName = paramValue;
                                            // The first name creates the entry, and each later
                                            // name for the same GUID is appended after a tab.
                                            if (!dictionary.ContainsKey(barGuidName))
                                            {
                                                dictionary.Add(barGuidName, programName);
                                                continue;
                                            }
                                            dictionary[barGuidName] += "\t" + programName;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Exports the offcut with the given GUID without a sheet. Returns false when no remnant is
        /// found. Otherwise it returns true whenever the remnant has a DPR value, because a path is
        /// returned then even if no DPR file was written.
        /// </summary>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            bool response = false;
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(this._solrozoCamContext);

            var remnant = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (remnant != null)
                response = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(remnant));

            return response;
        }

        /// <summary>
        /// Writes a remnant's DPR to the offcuts folder with its identifying lines rewritten, and
        /// returns the DPR file path. The remnant's material GUID is normalized and saved first,
        /// and its preview is written beside the DPR.
        /// </summary>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            string filePath = null;
            object dprValue = remnant.GetFieldValue(OffcutDpr);
            // A remnant with no DPR value is deleted and null is returned, which callers treat as
            // nothing exported.
            if (dprValue == null)
            {
                remnant.Delete();
                return null;
            }

            object nameValue = remnant.GetFieldValue(OffcutMaterialGuid);
            string offcutName;
            if (nameValue == null)
            {
                offcutName = null;
            }
            else
            {
                offcutName = nameValue.ToString();
            }
            // For tube names, the TubeVS marker is removed and the IsTube text is replaced by a
            // double-quote character. The cleaned name is saved back to the remnant and used for
            // both file names.
            if (offcutName.Contains(TubeVS))
            {
                offcutName = offcutName.Replace(TubeVS, "").Replace(DeparameterPart.IsTube, StringHelper.QuotedDoubleCharacter.ToString());
            }
            remnant.SetFieldValue(OffcutMaterialGuid, offcutName);
            if (sheet != null)
            {
                CopyDrawerFields(sheet, remnant);
            }
            // Complete is set and the remnant is saved before any file is written, so the cleaned
            // name and copied drawer fields persist even if writing fails later.
            remnant.Complete = true;
            remnant.Save();
            // offcutName now carries the DPR extension. The preview file therefore gets name +
            // DprExtension + PreviewExtension, while the DPR file gets only DprExtension.
            offcutName = string.Format("{0}{1}", offcutName, DefaultValues.DprExtension);
            filePath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), string.Format("{0}{1}", offcutName, DefaultValues.PreviewExtension));
            // The preview is written from OffcutDprStr to that path. filePath is then replaced by
            // the DPR path, which is the value the method returns.
            remnant.GetFieldValueInFile(OffcutDprStr, ref filePath);
            filePath = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), offcutName);
            // Only a byte-array DPR is rewritten and saved. Any other value type, or text that
            // converts to empty, leaves no DPR file, but the path is still returned.
            if (dprValue is byte[])
            {
                byte[] dprBytes = dprValue as byte[];
                string dprText = ConversionFunctions.ByteToString(dprBytes);
                if (!string.IsNullOrEmpty(dprText))
                {
                    // These flags track the design block, which opens at the DESIGN_ID line and
                    // closes at WS_PARAM_NESTING_PART_COMPLETE. The DESIGN_GUID line is replaced
                    // with the remnant's DefaultValue only inside that block and only once.
                    bool guidWritten = false;
                    int designIdLine = -1;
                    bool inDesign = false;
                    // Each lookup runs only when the previous entity exists. A missing link leaves
                    // the sheet ID line or the complex state line untouched.
                    IEntity sheetDesign = remnant.GetFieldValueAsEntity(StockmasterSheetDesign);
                    IEntity design = (sheetDesign != null) ? sheetDesign.GetFieldValueAsEntity(DesignValueFk) : null;
                    IEntity complexState = (design != null) ? design.GetFieldValueAsEntity(DesignComplexState) : null;
                    // Splitting on '\n' alone keeps any '\r' at line ends, and StartsWith still
                    // matches those lines. Rewritten lines lose their '\r', while the other lines
                    // keep it when rejoined.
                    string[] lines = dprText.Split(new char[]
                    {
                        '\n'
                    });
                    for (int i = 0; i < lines.Count<string>(); i++)
                    {
                        string line = lines[i];
                        if (!guidWritten && line.StartsWith("IMAI_V(DPR_V_DESIGN_ID)"))
                        {
                            designIdLine = i;
                            inDesign = true;
                            continue;
                        }
                        if (!guidWritten && inDesign && line.StartsWith("IMAI_V(DPR_V_DESIGN_GUID)"))
                        {
                            lines[i] = string.Format("{0}={1}", "IMAI_V(DPR_V_DESIGN_GUID)", remnant.DefaultValue);
                            guidWritten = true;
                            continue;
                        }
                        if (sheetDesign != null && line.StartsWith("IMAI_V(DPR_V_DESIGN_SHEET_ID)"))
                        {
                            lines[i] = string.Format("{0}={1}", "IMAI_V(DPR_V_DESIGN_SHEET_ID)", sheetDesign.GetFieldValueAsLong(DesignSheetGUID));
                            continue;
                        }
                        if (line.StartsWith("IMAI_V(DPR_V_STOCK_UID)"))
                        {
                            // The stock UID line is built from StockUidFormat using the remnant's
                            // master GUID and job GUID.
                            lines[i] = string.Format(StockUidFormat, "IMAI_V(DPR_V_STOCK_UID)", remnant.GetFieldValueAsLong(StockmasterMasterGuid), remnant.GetFieldValueAsLong(StockmasterJobGuid));
                        }
                        else if (line.StartsWith("IMAI_V(DPR_V_STOCK_ID)"))
                        {
                            lines[i] = string.Format("{0}={1}", "IMAI_V(DPR_V_STOCK_ID)", remnant.GetFieldValueAsLong(StockmasterGuid));
                        }
                        else if (complexState != null && line.StartsWith("IMAI_V(DPR_V_DESIGN_COMPLEX_STATE)"))
                        {
                            lines[i] = string.Format("{0}={1}", "IMAI_V(DPR_V_DESIGN_COMPLEX_STATE)", complexState.DefaultValue);
                        }
                        else if (inDesign && line.StartsWith("IMAI_V(WS_PARAM_NESTING_PART_COMPLETE)"))
                        {
                            inDesign = false;
                        }
                    }
                    if (!guidWritten && designIdLine != -1)
                    {
                        dprText = string.Join("\n", lines.Take(designIdLine + 1));
                        dprText += string.Format("\n{0}={1}\n", "IMAI_V(DPR_V_DESIGN_GUID)", remnant.DefaultValue);
                        dprText += string.Join("\n", lines.Skip(designIdLine + 1));
                    }
                    else
                    {
                        dprText = string.Join("\n", lines);
                    }
                    // System.Text.Encoding.ASCII turns any non-ASCII character into '?'. FileMode.Create
                    // overwrites an existing DPR of the same name.
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(dprText);
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        fileStream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            return filePath;
        }

        /// <summary>
        /// Runs nesting optimization and path finding for each material that has parts to nest,
        /// raising a before event and a completed event around each one. Errors are collected and
        /// returned instead of thrown, so an empty list means no material raised an exception.
        /// </summary>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            List<Exception> list = new List<Exception>();
            try
            {
                using (List<MaterialData>.Enumerator enumerator = materialDataList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        MaterialData current = enumerator.Current;
                        // Materials with null or empty NestParts are skipped without raising
                        // either event.
                        if (current.NestParts != null && current.NestParts.Count != 0)
                        {
                            string rootName = current.GetRootName();
                            this.RaiseBeforeOptimizeEvent(rootName, current);
                            // An exception from either step is tagged with RootName and stored,
                            // and processing moves on to the next material. If the optimization
                            // step throws, RenderNestings is not attempted for that material, but
                            // its completed event is still raised.
                            try
                            {
                                if (doNesterOptimize)
                                {
                                    this.StartMacroProcess(solrozoCamCuttingMachine, maxTime, current, rootName);
                                }
                                if (doPathFinder)
                                {
                                    this.RenderNestings(rootName);
                                }
                            }
                            catch (Exception ex)
                            {
                                ex.Data.Add("RootName", rootName);
                                list.Add(ex);
                            }
                            this.RaiseOptimizeCompletedEvent(rootName, current);
                        }
                    }
                }
            }
            catch (Exception item)
            {
                list.Add(item);
            }
            return list;
        }
    }
}
