/*
 * Turns part rows into STEP files in a temporary folder for nesting, detaches a parameter-request
 * handler, and deletes drafter parts recorded for given nesting ids. UploadPartToCam loads the
 * rows for one part id, fills a memory stream per row by one of two STEP routes, writes each
 * non-empty stream to disk and collects a NestPart pointing at it. Clean works on the shared
 * fileCreationModes map under a lock, deleting each matched name through a drafter proxy before
 * removing it from the map. ClearWsParam needs WsParamGetter to be set when called, since it
 * unsubscribes from it before clearing it.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Enums;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Services.Cad.Modeler;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Plm.CadFile;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Returns null rather than an empty list when no row is found or no row yields STEP data,
        /// so callers must check for null.
        /// </summary>
        private List<NestPart> UploadPartToCam(int projId, int partId)
        {
            // The folder is created up front so that the FileStream opened later for each part
            // does not fail on a missing directory.
            String tmpDirPath = SolrozoHelper.GetPlmTempRootDir();
            if (!Directory.Exists(tmpDirPath))
                Directory.CreateDirectory(tmpDirPath);
            var unitConverter = new UnitConverter();
            var parts = Part_Factory.GetByIdList(new HashSet<int>() { partId } );
            
            List<NestPart> nestUpParts = null;
            if (parts != null && parts.Count > 0)
            {
                var convertToStepFileOptions = new ConvertToStepFileOptions();
                var partUid = string.Empty;
                int cprId = 0;

                foreach (var partRow in parts)
                {
                    // cprId is taken from the first row whose PRF_ID is non-zero, and rows before
                    // it are skipped; after that, no row is checked. For PRF_ID values 0, 5, 0,
                    // the first row is skipped and the second and third are converted.
                    if(cprId == 0)
                    {
                        cprId = partRow.PRF_ID.ToInt32();
                        if (cprId == 0)
                        {
                            continue;
                        }
                    }
                    var current = new Part_Table(new NormeLin.SP_DataTable());
                    current.Add(partRow);
                    var memoryStream = new MemoryStream();
                    // Custom parts are converted from a one-row table by ConvertPartToStepFile.
                    // Other parts use the first part of their Cam3D project structure, exported as
                    // a precise, shell-only STEP preview.
                    if(partRow.PCE_ANL.ToEnumType<PartAnalysis>() == PartAnalysis.Custom)
                    {
                        using (var convertPartToStepFile = new ConvertPartToStepFile(current, convertToStepFileOptions))
                        {
                            convertPartToStepFile.Run(memoryStream);
                        }
                    }
                    else
                    {

                        var part = partRow.Cam3D.ProjectStructure.Parts.FirstOrDefault();
                        // With no project part, the stream stays empty, so the length check below
                        // leaves this row out of the result.
                        if (part != null)
                        {
                            var viewportOptions = new ViewportOptions()
                            {
                                RepresentationLevel = RepresentationLevel.Precise
                            };
                            var modeler3D = ValvoNia.Services.Cad.Modeler.Modeler3D.GetInstance();
                            modeler3D.GetNewPartPreview(part, PreviewStyle.Shaded, PreviewStreamFormat.STEP,
                                RepresentationMode.ShellOnly, memoryStream, viewportOptions);
                                
                        }
                    }

                    if (memoryStream != null && memoryStream.Length > 0)
                    {
                        // The file name comes from the part name alone. An existing file is
                        // deleted first, so rows that share a name leave only the last one's data
                        // at that path.
                        var fullName = Path.Combine(tmpDirPath, partRow.Name + ".stp");
                        if (File.Exists(fullName))
                            File.Delete(fullName);
                        using (FileStream fileStream = new FileStream(fullName, FileMode.Create, FileAccess.Write))
                        {
                            memoryStream.WriteTo(fileStream);
                            fileStream.Close();
                        }
                            
                        memoryStream.Close();
 
                        // PartId comes from PCE_ID, while DprFilePath holds the STEP file just
                        // written.
                        var nestPart = new NestPart { PartName = partRow.Name, DprFilePath = fullName, PartId = partRow.PCE_ID.ToInt32() };
                        if(nestUpParts == null)
                        {
                            nestUpParts = new List<NestPart>();
                        }
                        nestUpParts.Add(nestPart);
                    }
                }
            }
            return nestUpParts;
        }
        internal void ClearWsParam()
        {
            // The handler is detached before the getter is cleared, and the flag is reset so that
            // a later subscription can happen again.
            WsParamGetter.WsParamRequired -= OnWsParamRequired;
            wsParamRequiredSubscribed = false;
            WsParamGetter = null;
        }
        internal void Clean(string[] nestdetUids, FileCreationMode? mode)
        {
            try
            {
                // Nothing is deleted when either the id list or the map is null or empty.
                if (nestdetUids != null && nestdetUids.Count() > 0 && fileCreationModes != null && fileCreationModes.Count > 0)
                {
                    // The fileCreationModes lookup and the removals run under one lock, so another thread cannot
                    // change fileCreationModes while it is being filtered and trimmed.
                    lock (fileCreationModes)
                        {
                            // A null mode matches entries of every creation mode, while a given
                            // mode keeps only entries recorded with it.
                            var filenames = fileCreationModes.Where(item => nestdetUids.Contains(item.Key) && (mode == null || item.Value == mode)).Select(item => item.Key).ToList();
                            if (filenames != null && filenames.Count > 0)
                            {
                                using (var drafter = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance()))
                                {
                                    if (drafter != null)
                                    {
                                        foreach (var filename in filenames)
                                        {
                                            // An entry is dropped from fileCreationModes only after DeletePart
                                            // returns, so a failing delete leaves it listed; the
                                            // error is logged and rethrown.
                                            drafter.Obj.DeletePart(filename);
                                            fileCreationModes.Remove(filename);
                                        }
                                    }
                                }
                            }
                        }
                    }
                
            }
            catch (Exception e)
            {
                // The failure is logged with the full exception text and then rethrown, so callers
                // still see the error.
                OnLog(LogEventType.Error, "Cleaning Nestings failed!", e.ToString());
                throw;
            }
        }

        internal string GetDprFilePath(Nestdet_Row nestdetRow)
        {
            // The row's id is returned as the file path value itself.
            return nestdetRow.GetId();
        }

    }
}
