/*
 * Runs the external nesting and path-sequencing COM programs over each material's AGI file in
 * turn, and collects every failure instead of stopping at the first. For each material it raises
 * the before-optimize event, then either optimizes the nesting or runs a configured macro, and
 * raises the completed event. When sequencing is requested, it may first rewrite the header fields
 * of the file's nestings from the material's plate and stock data, and then sequences and saves
 * the file. The shared `context` is closed after every material, and the last sequencing document
 * is released once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AgiModels;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Returns the exceptions from all materials, each tagged with its AGI file path, plus any
        /// error that ended the loop early; an empty list means no processed material failed.
        /// Cancellation is checked both before and after each material, so a cancel requested
        /// during a material's handling lets that material finish first.
        /// </summary>
        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            // Declared outside the loop so that the per-material catch can tag the exception with
            // the file that was being processed.
            string agiFile = null;
            // Kept across iterations so that one sequencing document is alive at a time and the
            // outer finally can release whichever one is left.
            PathFinder.Document pathFinderDocument = null;
            List<Exception> exceptions = new List<Exception>();
            try
            {
                foreach (MaterialData material in materialDataList)
                {
                    agiFile = Path.Combine(agiOutputPath, material.GetFileName());
                    // This call sits outside the per-material try, so an exception thrown by an
                    // event handler ends the whole loop and reaches the outer catch.
                    base.RaiseBeforeOptimizeEvent(agiFile, material);
                    if (base.CancelPending)
                    {
                        break;
                    }

                    try
                    {
                        try
                        {
                            // The nesting program is created by its COM class id; creation fails
                            // if that class is not registered.
                            global::Nester.Document nesterDocument = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("25273EDE-D2C6-4C87-9E0B-30375486E77F")));
                            if (doNesterOptimize)
                            {
                                try
                                {
                                    // The file is opened without its nestings, re-optimized within
                                    // `maxTime`, redrawn and saved. The finally closes the file
                                    // even when one of these steps throws.
                                    nesterDocument.OpenWithoutNestings(agiFile);
                                    nesterDocument.Optimize(maxTime, 0);
                                    nesterDocument.UpdateGraphic();
                                    nesterDocument.FileSave();
                                }
                                finally
                                {
                                    nesterDocument.FileClose();
                                }
                            }
                            else
                            {
                                // Overwrites `agis.txt` with this single file path, so the file
                                // only ever names the current material's file while the macro
                                // runs.
                                File.WriteAllLines(Path.Combine(agiOutputPath, "agis.txt"), new string[1]
                                {
                                    agiFile
                                });
                                string macroFile = Path.Combine(base.AppPath, "Config", "RunMacro.mac");
                                if (!File.Exists(macroFile))
                                {
                                    // A missing macro counts as a failure of this material only
                                    // and is added to the returned list.
                                    throw new Exception(Traduction.TradWord("Macro file not found"));
                                }

                                nesterDocument.Application.RunMacro(macroFile);
                            }

                            base.RaiseOptimizeCompletedEvent(agiFile, material);

                            if (doPathFinder)
                            {
                                Log.WriteLog(LogEventType.Information, "Renum Headers");
                                // Header fields are refreshed only when the material has no plate
                                // nestings. In that case the nestings are read back from the AGI
                                // file into `context.agis`.
                                if (material.PlateNestings == null)
                                {
                                    Log.WriteLog(LogEventType.Information, "STOCK NOT AVAILABLE");
                                    ReadAgiFiles(new List<MaterialData>
                                    {
                                        material
                                    }, agiOutputPath, "", false, false);
                                    if (context.agis?.Count > 0)
                                    {
                                        foreach (dynamic item in context.agis)
                                        {
                                            AgiNesting agiNesting = (AgiNesting)item;
                                            // Finds the plate nesting whose header is this AGI
                                            // nesting. When there is no match, or `PlateNestings`
                                            // is still null, only the subcategory and category
                                            // fields below are written.
                                            PlateNesting plateNesting = material.PlateNestings?.Find(x => x.Impl.AgiHeader == agiNesting);
                                            if (plateNesting?.StockPlate != null)
                                            {
                                                if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                                {
                                                    agiNesting.NestInfos.SetFieldValue("SIS_COMMANDE", plateNesting.StockPlate.Commande);
                                                }
                                            }
                                            if (material?.StockPlates != null)
                                            {
                                                if (plateNesting?.StockPlate != null)
                                                {
                                                    // Takes the first stock plate with the same material
                                                    // id for which `CoreUtils.FloatAboveOrEqual` holds
                                                    // on width, length and thickness against the
                                                    // nesting's plate. The list order therefore decides
                                                    // which stock plate is chosen when several qualify.
                                                    StockPlate stockPlate = material.StockPlates.FirstOrDefault(d => (d.MaterialId == plateNesting.StockPlate.MaterialId) && (CoreUtils.FloatAboveOrEqual(d.Width, plateNesting.StockPlate.Width)) && (CoreUtils.FloatAboveOrEqual(d.Length, plateNesting.StockPlate.Length)) && (CoreUtils.FloatAboveOrEqual(d.Thickness, plateNesting.StockPlate.Thickness)));
                                                    if (stockPlate != null)
                                                    {
                                                        base.UpdateAgiNestingFormatInfos((object)agiNesting, stockPlate);
                                                    }
                                                }
                                            }
                                            // A bundle id of 0 is treated as unset, so the field
                                            // is left as it was. With `BundleId` 12 the field is
                                            // written as 12.
                                            if (plateNesting != null && plateNesting.BundleId != 0)
                                            {
                                                agiNesting.NestInfos.SetFieldValue("SIS_BUNDLEID", plateNesting.BundleId);
                                            }
                                            if (material.MaterialCodeTyp != MaterialCodeType.Nothing)
                                            {
                                                agiNesting.NestInfos.SetFieldValue("SIS_SOUSCATEGORIE", (int)material.MaterialCodeTyp);
                                            }
                                            // The category is written as a one-character string
                                            // made from the enum value cast to `char`, while the
                                            // subcategory above is written as its integer value.
                                            agiNesting.NestInfos.SetFieldValue("SIS_CATEGORIE", ((char)material.ProfileCategory).ToString());
                                        }
                                        // Saves once, after all headers have been updated, and
                                        // only when at least one nesting was read.
                                        SaveAgiRin(true, null);
                                    }
                                }

                                Log.WriteLog(LogEventType.Information, "Path Finder optimization");
                                base.RaiseBeforePathFinderEvent(agiFile, material);
                                // The sequencing document is created again for each material; the
                                // previous one is closed and released first, and the last one in
                                // the outer finally.
                                if (pathFinderDocument != null)
                                {
                                    // If `Close` throws, the COM object is still released and the
                                    // reference cleared, and the exception becomes this material's
                                    // failure.
                                    try
                                    {
                                        pathFinderDocument.Application.Close();
                                    }
                                    finally
                                    {
                                        Marshal.FinalReleaseComObject(pathFinderDocument);
                                        pathFinderDocument = null;
                                    }
                                }
                                // The sequencing program opens the file only after the nesting
                                // step has saved it, so it works on the optimized nestings and any
                                // refreshed headers.
                                pathFinderDocument = (PathFinder.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F8E07C8B-9F19-4A37-84FD-96BD1403A518")));
                                pathFinderDocument.FileOpen(agiFile);
                                Log.WriteLog(LogEventType.Information, "Sequence all formats");
                                pathFinderDocument.SequenceAllFormat();
                                Log.WriteLog(LogEventType.Information, "Saving agi file");
                                pathFinderDocument.FileSave();
                                Log.WriteLog(LogEventType.Information, "Path Finder optimization done");
                                base.RaisePathFinderCompletedEvent(agiFile, material);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The material's error is recorded with its file path, and the loop
                            // goes on to the next material.
                            ex.Data.Add("AgiFile", agiFile);
                            exceptions.Add(ex);
                        }
                    }
                    finally
                    {
                        if (context != null)
                        {
                            // Runs after every material, including failed ones, so no state read
                            // for one file is left open for the next.
                            context.Close();
                        }
                    }

                    if (base.CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by errors outside the per-material handling, such as an event
                // handler throwing. Materials after that point are not processed.
                exceptions.Add(ex);
            }
            finally
            {
                if (pathFinderDocument != null)
                {
                    try
                    {
                        // Errors while closing the last sequencing document are only logged, not
                        // added to the returned list.
                        pathFinderDocument.Application.Close();
                        Marshal.FinalReleaseComObject(pathFinderDocument);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "PathFinder.Document close error");
                    }
                    finally
                    {
                        pathFinderDocument = null;
                        // Forces a collection and waits for finalizers so that COM wrappers left
                        // without a reference are released before the method returns.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }

            return exceptions;
        }
    }
}
