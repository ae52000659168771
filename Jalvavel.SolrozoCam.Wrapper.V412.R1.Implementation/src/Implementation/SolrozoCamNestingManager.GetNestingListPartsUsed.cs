/*
 * Gathers, exports and tears down nesting data for bars identified by guid strings. It lists the
 * parts each nesting uses, collects nesting-related entities, resolves program names and versions,
 * restores and deletes nestings, exports drawing and offcut files, and runs optimization per
 * material. GetNestingEntities is the shared lookup behind GetPgmNames and GetNestingsVersion.
 * ExportOffcutDprAndPreview serves both ExportDocumentList and ExportOffcutDprAndPreviewFromGuid.
 * Every entity list taken from the context's entity manager is filled before it is enumerated.
 */
using IEntityList = Wpm.Implement.Manager.IEntityList;
using Directory = System.IO.Directory;
using Actcut.ActcutModelManager;
using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Actcut.ResourceModel;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{

    /// <summary>
    /// Class SolrozoCamNestingManager
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {

        #region " Methods "

        /// <summary>
        /// Get parts used in nesting acg
        /// </summary>
        /// <param name="nesBonFilter">nesBon,nesBon,nesBon</param>
        /// <returns></returns>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
        {
            // The result carries agiFileName and is returned even when nothing matches, so callers
            // get an object with no parts recorded rather than null.
            PartsGuidUsedInAgi res = new PartsGuidUsedInAgi(agiFileName);
            INestingEngine agiMangerObject = NestingEngine.Create();
            // The engine is passed by ref, and its NestingList is read afterwards, but only when
            // the returned entities are non-null and non-empty.
            var entities = FindNestingRefCount(nesBonFilter, ref agiMangerObject);
            if (entities != null && entities.Count() > 0)
            {
                foreach (Actcut.NestingManager.Nesting n in agiMangerObject.NestingList)
                {
                    // The nesting id is read once per nesting, and each nested part's reference
                    // guid is recorded together with that id.
                    string nestingId = n.NestingEntity.GetFieldValueAsString(AgiField.NestingIdString);

                    foreach (INestedPart nPart in n.NestedPartList)
                        res.AddPartGuidUsed(nPart.Part.ReferenceEntity.DefaultValue, nestingId);
                }
            }
            return res;
        }

        /// <summary>
        /// Get SolrozoCam nesting entities
        /// </summary>
        /// <param name="agiName"></param>
        /// <returns></returns>
        public IEnumerable<InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
        {            
            // Four separate lookups for the same name are concatenated in the order NestingList,
            // NestingInfoList, NestingSettingsList, CutDir, and callers treat all four kinds of
            // entity alike.
            return SolrozoCamHelper.FromEntityEnumerable(
                findNestingWorkshop(EntityName.NestingList, agiName)
                .Concat(findNestingWorkshop(EntityName.NestingInfoList, agiName))
                .Concat(findNestingWorkshop(EntityName.NestingSettingsList, agiName))
                .Concat(findNestingWorkshop(EntityName.CutDir, agiName))
                );
        }

        /// <summary>
        /// DeleteAgiFile
        /// </summary>
        /// <param name="agiRootName">in the form 123456543,1234455,1234</param>
        /// <param name="deleteReference">Delete Parts To Nesting List associated to nesting to allow to reopening</param>
        public void DeleteAgiFile(string agiRootName, bool deleteReference)
        {
            // Each loop repeats its step while the step returns true, with a cap. The condition is
            // checked before the counter, so a step that keeps returning true runs 501 times: 500
            // passes with count 0 to 499, plus a final call when count is 500.
            int count = 0;
            // The same error-list reference is passed by ref to every restore call in both loops.
            IErrorMessageList proEd = null;
            IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
            while (RestoreToCutNesting(agiRootName, workshopManager, ref proEd) && count < 500) count++;
            // The counter is reset so the sequenced-nesting loop gets its own cap.
            count = 0;

            while (RestoreSequencedNesting(agiRootName, workshopManager, ref proEd) && count < 500) count++;
            // Cut nestings are restored first, then sequenced nestings, then the part list is
            // removed. Deletion runs only if that removal returns true, and deleteReference is
            // forwarded to it.
            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                // The nesting manager is created only when deletion is going to run.
                IActcutNestingManager nestingManager = ActcutNestingManager.Create();
                count = 0;
                while (DeleteCutNesting(agiRootName, nestingManager) && count < 500) count++;

            }
        }

        /// <summary>
        /// Export nesting drawing from nestingSolrozoRefList
        /// </summary>
        /// <param name="nestingSolrozoRefList"></param>
        public void ExportDocumentList(List<long> nestingSolrozoRefList)
        {
            // A null or empty list returns at once with nothing exported.
            if (nestingSolrozoRefList == null || nestingSolrozoRefList.Count == 0)
                return;
            string pdfPath;
            foreach (long solrozoNestingRef in nestingSolrozoRefList)
            {
                // Each reference is looked up as a NestingInfo entity, and references that yield
                // null are skipped without any message.
                IEntity nesting = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntity(solrozoNestingRef, EntityName.NestingInfo);
                if (nesting != null)
                {
                    // nestingOut
                    IEntityList nestingOutFiles = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(EntityName.GeometryDrawing, FieldName.FkObjectRef, ConditionOperator.Equal, nesting.Id);
                    // Drawings are selected by FkObjectRef equal to the nesting id and filled
                    // before they are enumerated.
                    nestingOutFiles.Fill(false);

                    foreach (IEntity nestingOutFile in nestingOutFiles)
                    {
                        // If the drawing has no file name, it is skipped and the export goes on.
                        string fileName = (nestingOutFile.GetFieldValue(EntityField.FileName) is object value) ? value.ToString() : null;
                        if (string.IsNullOrEmpty(fileName))
                            continue;

                        // The stored file data is written under the local MetCn path using its
                        // stored name. pdfPath is passed by ref, so whatever value it holds after
                        // the call is the copy source below.
                        pdfPath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), fileName);
                        nestingOutFile.GetFieldValueInFile(EntityField.FileData, ref pdfPath);

                        // copy to show for user
                        string outputPath = nestingOutFile.GetFieldValueAsString(EntityField.OutputPath);
                        // Only output paths starting with two backslashes (UNC shares) get a copy,
                        // while empty or local output paths keep just the local file.
                        if (!string.IsNullOrEmpty(outputPath) && outputPath.StartsWith("\\\\"))
                        {
                            try
                            {
                                // File.Copy is called with overwrite true, so an existing file at
                                // the destination is replaced.
                                string destPath = Path.Combine(outputPath, fileName);
                                // The target folder is checked, so a missing subfolder is reported
                                // like an unreachable share.
                                if (Directory.Exists(Path.GetDirectoryName(destPath)))
                                    File.Copy(pdfPath, destPath, true);
                                else
                                {
                                    // A missing folder is reported both as a SolrozoCAM error
                                    // event and in the log, and no exception is thrown.
                                    this.RaiseSolrozoCAMError("SaveNestingExportListDocument Directory not exist - " + destPath);
                                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, "SaveNestingExportListDocument Directory not exist - " + destPath);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Copy exceptions are logged with the source path, and the loop
                                // goes on with the next drawing.
                                Log.WriteLog(ex, "SaveNestingExportListDocument File.Copy() - " + pdfPath);
                            }
                        }
                    }

                    // offcuts
                    IEntity solrozoAlgorithm = nesting.GetFieldValueAsEntity(EntityField.FkAlgorithm);
                    // Every offcut stock of the nesting is exported with the nesting's FkAlgorithm
                    // entity passed as the sheet argument.
                    IEntityList offcutStockList = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(EntityName.OffcutStock, FieldName.FkObjectRef, ConditionOperator.Equal, nesting.Id);
                    offcutStockList.Fill(false);

                    foreach (IEntity offcutStock in offcutStockList)
                    {
                        pdfPath = ExportOffcutDprAndPreview(offcutStock, solrozoAlgorithm);
                        // ExportOffcutDprAndPreview returns null when the offcut has no dPr data,
                        // and File.Exists(null) is false, so no message is raised then.
                        if (File.Exists(pdfPath))
                            RaiseSolrozoMessageEvent("Temporary offcut export - " + pdfPath);
                    }
                }
            }
        }

        /// <summary>
        /// Get entities PGM Name from barguids
        /// </summary>
        /// <param name="barGuids"></param>
        /// <returns>barGuid, pgm names of the bar</returns>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            // Keys are bar guids. A guid with no nesting entities or no NestingInfo children is
            // absent from the result.
            Dictionary<string, string> res = new Dictionary<string, string>();
            if (barGuids != null && barGuids.Count > 0)
            {
                IEnumerable<IEntity> entities;
                foreach (string bGuid in barGuids)
                {
                    // For each of the four entity kinds from GetNestingEntities, the NestingInfo
                    // entities whose FkObjectRef equals that entity's id are read.
                    entities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(bGuid));
                    if (entities != null && entities.Count() > 0)
                    {
                        foreach (IEntity bar in entities)
                        {
                            IEntityList nestinInfoList = SolrozoCamHelper.ToContext(this.solrozoCamContext.Context).EntityManager.GetEntityList(EntityName.NestingInfo, FieldName.FkObjectRef, ConditionOperator.Equal, bar.Id);
                            nestinInfoList.Fill(false);
                            foreach (IEntity nestinInfo in nestinInfoList)
                            {
                                string pgmName = (nestinInfo.GetFieldValue(FieldName.PgmName) is object value) ? value.ToString() : null;
                                // Several program names for one guid are joined with ';' in query
                                // order. Names A then B give "A;B". A null first name stores null,
                                // and a later B then gives ";B".
                                if (!res.ContainsKey(bGuid))
                                    res.Add(bGuid, pgmName);
                                else
                                    res[bGuid] += ";" + pgmName;
                            }
                        }
                    }
                }
            }
            return res;
        }
               

        #endregion " Methods "

        #region " Reimplementation methods "       
        

        /// <summary>
        /// Export offcut drd path
        /// </summary>
        /// <param name="offcutGuid"></param>
        /// <returns></returns>
        public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
        {
            // Returns false when the offcut is not found or when the export returns null or an
            // empty path.
            bool res = false;
            SolrozoCamStockManager solrozoCamStockManager = new SolrozoCamStockManager(this.solrozoCamContext);
            // A stock manager built on this context resolves the guid to an offcut entity.
            IEntity offcut = SolrozoCamHelper.ToEntity(solrozoCamStockManager.GetSolrozoCamOffcutEntity(offcutGuid));
            if (offcut != null)
                res = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(offcut));
            return res;
        }                

        /// <summary>
        /// Export Mbr Preview
        /// </summary>
        /// <param name="remnant"></param>
        ///   and sheet null for offcut Index Exporter
        ///   and sheet null for particular Exporter
        /// <returns></returns>
        internal static string ExportOffcutDprAndPreview(IEntity remnant, IEntity sheet = null)
        {
            // Returns the drawing path whenever dPr data exists, even when that data is not a byte
            // array or its text is empty and so no drawing file is written.
            string path = null;
            string drawingContent = null;
            object dPrDataRemnant = remnant.GetFieldValue(AgiField.dPrData);
            // A remnant without dPr data is deleted and null is returned, which callers read as a
            // failed export.
            if (dPrDataRemnant == null)
            {
                remnant.Delete();
                return null;
            }
            // The Profn token is removed first, and then cProfn is replaced with cOFF in that
            // result.
            string profile = remnant.GetFieldValue(AgiField.Profile)?.ToString();
            // A remnant with no profile value keeps its null profile.
            if (profile != null && profile.Contains(AgiField.Profn))
                profile = profile.Replace(AgiField.Profn, "").Replace(Constants.cProfn, Constants.cOFF);
            // The profile is written back even when it is null.
            remnant.SetFieldValue(AgiField.Profile, profile);
            if (sheet != null)
                CopyFirstEntityInSecond(sheet, remnant);
            // The remnant is marked complete and saved before any file is written, so its field
            // changes persist even if a later file step throws.
            remnant.Complete = true;
            remnant.Save();

            // dpr
            profile = string.Format("{0}{1}", profile, SolrozoConstants.dpr);

            // proglist
            path = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), string.Format("{0}{1}", profile, SolrozoConstants.pgmlist));
            ExportMetResult(remnant, path);

            path = Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(), profile);

            // Only byte-array data produces a drawing file.
            if (dPrDataRemnant is byte[])
            {
                byte[] dPrData = (byte[])dPrDataRemnant;
                drawingContent = ConversionFunctions.ByteToString(dPrData);
                if (!string.IsNullOrEmpty(drawingContent))
                {
                    // find correct 15 posizione
                    bool cut15Written = false;
                    // lengthIndex holds the last OffcutsWidth line seen before the position line
                    // is written, and it marks where a missing position line is inserted.
                    int lengthIndex = -1;
                    bool found = false;
                    string[] drdLines;

                    // The chain FkFather, then FkParow, then FkBasetype yields null as soon as one
                    // link is null. BarId and basetype lines are rewritten only when their entity
                    // exists.
                    IEntity parent = remnant.GetFieldValueAsEntity(EntityField.FkFather);
                    IEntity parentParow = parent != null ? parent.GetFieldValueAsEntity(EntityField.FkParow) : null;
                    IEntity parentParowBasetype = parentParow != null ? parentParow.GetFieldValueAsEntity(EntityField.FkBasetype) : null;

                    // Lines are split on '\n' only, so a trailing '\r' stays on untouched lines. A
                    // rewritten line is replaced whole.
                    drdLines = drawingContent.Split(new char[] { '\n' });
                    for (int index = 0; index < drdLines.Count(); index++)
                    {
                        string dprLine = drdLines[index];
                        // A width line arms found. The first Layer15Position line after an armed
                        // width line is replaced with the remnant's DefaultValue, and only one
                        // replacement is ever made.
                        if (!cut15Written && dprLine.StartsWith(AgiField.OffcutsWidth))
                        {
                            lengthIndex = index;
                            found = true;
                            continue;
                        }

                        if (!cut15Written && found && dprLine.StartsWith(AgiField.Layer15Position))
                        {
                            drdLines[index] = string.Format("{0}={1}", AgiField.Layer15Position, remnant.DefaultValue);
                            cut15Written = true;
                            continue;
                        }

                        // The continue keeps a BarId line out of the parent-stock checks below.
                        if (parent != null && dprLine.StartsWith(AgiField.BarId))
                        {
                            drdLines[index] = string.Format("{0}={1}", AgiField.BarId, parent.GetFieldValueAsLong(EntityField.ExternalId));
                            continue;
                        }

                        // Because of the else-if chain, a line gets at most one of these rewrites,
                        // tested in this order.
                        if (dprLine.StartsWith(AgiField.ParentStockInstanceExtId))
                        {
                            // The external-id line is rewritten to hold the external id and the
                            // instance id, separated by ';'.
                            drdLines[index] = string.Format("{0}={1};{2}", AgiField.ParentStockInstanceExtId, remnant.GetFieldValueAsLong(AgiField.ParentStockInstanceExtId), remnant.GetFieldValueAsLong(AgiField.ParentStockInstanceId));
                        }
                        else if (dprLine.StartsWith(AgiField.ParentStockInstanceId))
                        {
                            drdLines[index] = string.Format("{0}={1}", AgiField.ParentStockInstanceId, remnant.GetFieldValueAsLong(AgiField.ParentStockInstanceId));
                        }
                        else if (parentParowBasetype != null && dprLine.StartsWith(AgiField.ParentStockBasetypeExtId))
                        {
                            drdLines[index] = string.Format("{0}={1}", AgiField.ParentStockBasetypeExtId, parentParowBasetype.DefaultValue);
                        }
                        else if (found && dprLine.StartsWith(AgiField.SectionHeader))
                        {
                            // A section header after a width line disarms found, so a position
                            // line in a later section is not replaced. lengthIndex keeps its
                            // value.
                            found = false;
                        }
                    }

                    // If no position line was replaced but a width line was seen, a new position
                    // line is inserted right after it. Lines W, X, H with W at index 0 become W,
                    // then Layer15Position=value, then X and H.
                    if (!cut15Written && lengthIndex != -1)
                    {
                        drawingContent = string.Join("\n", drdLines.Take(lengthIndex + 1));
                        drawingContent += string.Format("\n{0}={1}\n", AgiField.Layer15Position, remnant.DefaultValue);
                        drawingContent += string.Join("\n", drdLines.Skip(lengthIndex + 1));
                    }
                    else
                        drawingContent = string.Join("\n", drdLines);

                    // ASCII encoding turns any non-ASCII character into '?'.
                    byte[] drdContent = System.Text.Encoding.ASCII.GetBytes(drawingContent);
                    // FileMode.Create replaces any existing file at the path.
                    using (var drdFile = new FileStream(path, FileMode.Create, FileAccess.Write))
                        drdFile.Write(drdContent, 0, drdContent.Length);
                }
            }
            return path;
        }        

        #endregion " Reimplementation methods "

        #region " Optimize "

        /// <summary>
        /// Do optimize and generate PGM files
        /// </summary>
        /// <param name="solrozoCamCuttingMachine"></param>
        /// <param name="materialDataList"></param>
        /// <param name="maxTime"></param>
        /// <param name="doNesterOptimize"></param>
        /// <param name="doPathFinder"></param>
        public List<Exception> Optimize(SolrozoCamCuttingMachine solrozoCamCuttingMachine, List<MaterialData> materialDataList, int maxTime, bool doNesterOptimize, bool doPathFinder)
        {
            // Exceptions are collected and returned, never thrown. Per-material failures carry
            // their barGuid in Data, and the outer catch takes errors from the loop itself, such
            // as a null material list.
            List<Exception> exList = new List<Exception>();
            try
            {
                foreach (MaterialData md in materialDataList)
                {
                    // Materials without parts are skipped and raise no events.
                    if (md.NestParts == null || md.NestParts.Count == 0)
                        continue;

                    var barGuid = md.GetRootName();
                    // The before and completed events are raised for every processed material, and
                    // the completed event is raised even when optimization threw.
                    this.RaiseBeforeOptimizeEvent(barGuid, md);
                    try
                    {
                        // Nesting optimization runs before path finding, and each step can be
                        // switched off on its own.
                        if (doNesterOptimize)
                            applyBatchList(solrozoCamCuttingMachine, maxTime, md, barGuid);
                        if (doPathFinder)
                            sendNestingWorkShop(barGuid);
                    }
                    catch (Exception ex)
                    {
                        ex.Data.Add("barGuid", barGuid);
                        exList.Add(ex);
                    }
                    this.RaiseOptimizeCompletedEvent(barGuid, md);
                }
            }
            catch (Exception ex)
            {
                exList.Add(ex);
            }
            return exList;
        }

        #endregion " Optimize "

        #region " Network methods "

        /// <summary>
        /// Get dictionary(agiGuid, version)
        /// </summary>
        /// <param name="agiName"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetNestingsVersion(string agiName)
        {
            // A comma-separated name is split, and each part is queried recursively. When two
            // parts return the same key, the first version seen is kept.
            Dictionary<string, int> res = new Dictionary<string, int>();
            if (agiName.Contains(','))
            {
                foreach (string lGuid in agiName.Split(',').ToList())
                    foreach (KeyValuePair<string, int> kvp in this.GetNestingsVersion(lGuid))
                        if (!res.ContainsKey(kvp.Key))
                            res.Add(kvp.Key, kvp.Value);
            }
            else
            {
                IEnumerable<IEntity> entities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
                if (entities != null && entities.Count() > 0)
                {
                    foreach (IEntity nesting in entities)
                        res.Add(nesting.DefaultValue, nesting.GetFieldValueAsInt(AgiField.Version));
                }
            }
            return res;
        }

        #endregion " Network methods "
    }
}
