/*
 * Runs nesting optimization on each material's AGI file through late-bound COM calls, then can tag
 * the resulting nestings with stock-plate data and sequence the file in a PathFinder document. For
 * each material the loop builds the file path, raises a before event, prepares the connection and
 * continues only when a late-bound call on the connection returns zero. A failure on one material
 * is recorded with its file path, and the loop moves on to the next material. The connection file
 * is closed after each material, and cancellation is checked before and after each one. Caught
 * exceptions are returned rather than thrown, and the last PathFinder document is released in the
 * outer finally.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V37
{
    partial class AgiFileGenerator : AgiApplication
    {
        /// <summary>
        /// Returns the caught exceptions, so an empty list means nothing failed. When
        /// doNesterOptimize is false, PathFinderNest is called with the file path instead of
        /// InputRin followed by Nest(maxTime, 0).
        /// </summary>
        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            // These are declared outside the loop so the catch can attach the path of the failing
            // material and the outer finally can release the last document.
            string agiFilePath = null;
            PathFinder.Document agiDocument = null;
            var exceptions = new List<Exception>();
            try
            {
                foreach (var materialData in materialDataList)
                {
                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    RaiseBeforeOptimizeEvent(agiFilePath, materialData);
                    // This check comes after the before event, so a handler can cancel before any
                    // work starts on this material.
                    if (CancelPending)
                        break;
                    try
                    {
                        InitializeAgiRin();
                        // The file is processed only when this call returns zero. On any other
                        // result the material is skipped without recording an exception, and the
                        // finally still closes the connection file.
                        if ((int)((object)connection).GetType().InvokeMember(StringTable.GetString(25317), BindingFlags.InvokeMethod, null, (object)connection, new object[] { agiFilePath }) == 0)
                        {
                            // Load Module
                            Type agiModuleType = Type.GetTypeFromProgID("Agi34.Application");
                            object AgiModule = Activator.CreateInstance(agiModuleType);
                            if (doNesterOptimize)
                            {
                                agiModuleType.InvokeMember("InputRin", BindingFlags.InvokeMethod, null, AgiModule, new object[] { agiFilePath });
                                agiModuleType.InvokeMember("Nest", BindingFlags.InvokeMethod, null, AgiModule, new object[] { maxTime, 0 });
                            }
                            else
                                agiModuleType.InvokeMember("PathFinderNest", BindingFlags.InvokeMethod, null, AgiModule, new object[] { agiFilePath });
                            // SaveIndex and the two calls after it run after either nesting
                            // branch, in this order and with no arguments.
                            agiModuleType.InvokeMember("SaveIndex", BindingFlags.InvokeMethod, null, AgiModule, null);
                            agiModuleType.InvokeMember(StringTable.GetString(25090), BindingFlags.InvokeMethod, null, AgiModule, null);
                            agiModuleType.InvokeMember(StringTable.GetString(25115), BindingFlags.InvokeMethod, null, AgiModule, null);
                            // The completed event is raised before tagging and path finding, so
                            // handlers see the file as the nester left it.
                            RaiseOptimizeCompletedEvent(agiFilePath, materialData);

                            if (doPathFinder)
                            {
                                // Tagging runs only when the material has no plate nestings yet.
                                // ReadAgiFiles is expected to fill PlateNestings; if it leaves them
                                // null, no nesting finds a plate nesting below.
                                if (materialData.PlateNestings == null)
                                {
                                    // Reads back only this material's file, so connection.Nestings
                                    // holds the nestings just produced.
                                    ReadAgiFiles(new List<MaterialData>() { materialData }, agiOutputPath, "", false, false);
                                    if (connection.Nestings?.Length > 0)
                                    {
                                        foreach (AgiModel.AgiNesting agiNesting in connection.Nestings)
                                        {
                                            // NEST_NAME is split at underscores. The first part
                                            // must parse as an integer equal to the stock plate
                                            // Id, and the second part must equal the position part
                                            // keys joined with semicolons. For example, "12_A1;A2"
                                            // matches a plate nesting on plate 12 with positions
                                            // A1 then A2, while "12" alone gives empty part marks.
                                            // Find returns the first match or null.
                                            var plateNesting = materialData.PlateNestings?.Find(pn =>
                                            {
                                                string nestName = agiNesting.NestInfos.GetFieldValue("NEST_NAME")?.ToString() ?? "";
                                                string nestCode = nestName.Split('_').First();
                                                string partMarks = nestName.Split('_').Skip(1).FirstOrDefault() ?? "";
                                                if (!int.TryParse(nestCode, out int sheetCode) || sheetCode != pn.StockPlate?.Id) return false;
                                                return string.Join(";", pn.Positions?.Select(p => p.PartKey)) == partMarks;
                                            });
                                            if (plateNesting?.StockPlate != null)
                                            {
                                                // COMMANDE is written only when the order value is
                                                // non-empty, so an existing field value is otherwise
                                                // kept.
                                                if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                                    agiNesting.NestInfos.SetFieldValue("COMMANDE", plateNesting.StockPlate.Commande);
                                            }
                                            if (materialData?.StockPlates != null)
                                            {
                                                if (plateNesting != null)
                                                {
                                                    // Format infos come from the material's own
                                                    // StockPlates entry with the matching Id, not from
                                                    // the plate nesting's StockPlate object.
                                                    var stockPlate = materialData.StockPlates.FirstOrDefault(sp => sp.Id == plateNesting.StockPlate?.Id);
                                                    if (stockPlate != null)
                                                    {
                                                        UpdateAgiNestingFormatInfos(agiNesting, stockPlate);
                                                    }
                                                }
                                            }
                                            // A BundleId of 0 leaves the BUNDLE field untouched.
                                            if (plateNesting != null && plateNesting.BundleId != 0)
                                                agiNesting.NestInfos.SetFieldValue("BUNDLE", plateNesting.BundleId);
                                            // STEEL_TYPE gets the enum's integer value unless the
                                            // type is All. PROFIL_TYPE below gets the profile
                                            // category cast to a char.
                                            if (materialData.MaterialCodeTyp != MaterialCodeType.All)
                                                agiNesting.NestInfos.SetFieldValue("STEEL_TYPE", (int)materialData.MaterialCodeTyp);
                                            agiNesting.NestInfos.SetFieldValue("PROFIL_TYPE", ((char)materialData.ProfileCategory).ToString());
                                        }
                                        // Saves once, after every nesting has been tagged, and
                                        // only when nestings were read.
                                        SaveAgiRin(true);
                                    }
                                }

                                RaiseBeforePathFinderEvent(agiFilePath, materialData);
                                // A new CAM document object is created for each material; the
                                // previous one is closed and released first, and the last one in
                                // the outer finally.
                                if (agiDocument != null)
                                {
                                    try
                                    {
                                        agiDocument.Application.Close();
                                    }
                                    finally
                                    {
                                        Marshal.FinalReleaseComObject(agiDocument);
                                        agiDocument = null;
                                    }
                                }
                                // The document opens the nested file, sequences all formats and
                                // saves it in place.
                                agiDocument = (PathFinder.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1CB8FB57-463D-11D2-A12D-00400573EC97")));
                                agiDocument.FileOpen(agiFilePath);
                                agiDocument.SequenceAllFormat();
                                agiDocument.FileSave();
                                RaisePathFinderCompletedEvent(agiFilePath, materialData);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Stores the file path under the key "agiFilePath" so callers can tell
                        // which material failed.
                        ex.Data.Add(nameof(agiFilePath), agiFilePath);
                        exceptions.Add(ex);
                    }
                    finally
                    {
                        if (connection != null)
                            connection.CloseFile();
                    }
                    // This check stops the loop after a finished material, so the remaining
                    // materials are never started.
                    if (CancelPending)
                        break;
                }
            }
            catch (Exception ex) { exceptions.Add(ex); }
            finally
            {
                if (agiDocument != null)
                {
                    try
                    {
                        // Errors while closing are logged and swallowed, so the collected
                        // exceptions are still returned.
                        agiDocument.Application.Close();
                        Marshal.FinalReleaseComObject(agiDocument);
                    } catch (Exception ex) { Log.WriteLog(ex, "Agi32/AgiApplication.cs/Optimize(finnaly)", ""); }
                    finally
                    {
                        agiDocument = null;
                        // Forcing a collection and waiting for finalizers lets COM wrappers that
                        // are no longer referenced be finalized before the method returns.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }
            return exceptions;
        }
    }
}
