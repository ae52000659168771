/*
 * Runs an optimization pass over each material's file in turn and, when asked, a path-finding
 * pass, collecting failures instead of stopping on them. For each entry the method builds a path
 * under the output folder and raises a before-event. It then opens the file through the shared
 * agiSession and drives a late-bound server object by member name through a fixed sequence of
 * calls. With path finding on, nestings read back from the files can get job, stock-plate, bundle
 * and material fields written and saved before a PathFinder document sequences and saves the same
 * file. The session is closed after each file, while the last PathFinder document is released only
 * after the loop.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.InteropServices;

using AgiFormats;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Returns the exceptions caught while processing, per-file ones tagged with a Filename
        /// entry in their Data; an empty list means nothing was caught. maxTime is passed
        /// unchanged, together with a zero, to LaunchOptimize.
        /// </summary>
        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            // Kept outside the loop so the per-file catch can tag the exception with the file
            // being worked on.
            string filename = default;
            PathFinder.Document pathFinderDoc = default;
            List<Exception> exceptions = new List<Exception>();
            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    filename = Path.Combine(agiOutputPath, materialData.GetFileName());

                    RaiseBeforeOptimizeEvent(filename, materialData);

                    // Checked right after the before-event, so a cancel set by then skips this
                    // file without opening it.
                    if (CancelPending)
                        break;

                    try
                    {
                        // The session is set up again for each file, since the finally below
                        // closes it after every file.
                        InitializeAgiRin();

                        // A nonzero return skips optimization and path finding for this file
                        // without recording an error; the session is still closed.
                        if (agiSession.FileOpen(filename) == 0)
                        {
                            // The server is resolved by ProgID and called by member name through
                            // reflection, so a missing member fails only at run time, as an
                            // exception caught below.
                            Type t = Type.GetTypeFromProgID(Jalvavel.Solrozo.Api.Constants.ServerId);
                            dynamic o = Activator.CreateInstance(t);
                            // With nester optimization the file is formatted and then optimized;
                            // otherwise MemoryToNew is called instead. Both branches then run the
                            // same save, dispose and standard-process calls in that order.
                            if (doNesterOptimize)
                            {
                                t.InvokeMember("FormatOptimize", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { filename });
                                t.InvokeMember("LaunchOptimize", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { maxTime, 0 });
                            }
                            else
                            {
                                t.InvokeMember("MemoryToNew", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { filename });
                            }

                            t.InvokeMember("SaveToMemory", System.Reflection.BindingFlags.InvokeMethod, null, o, null);
                            t.InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, o, null);
                            t.InvokeMember("ExecStdProcessOnModeless2", System.Reflection.BindingFlags.InvokeMethod, null, o, null);

                            // Raised only when FileOpen returned zero and none of the server calls
                            // threw.
                            RaiseOptimizeCompletedEvent(filename, materialData);

                            if (doPathFinder)
                            {
                                //On a pas de sortie pour l'imbrication
                                if (materialData.PlateNestings == null)
                                {
                                    // Reading the files back fills materialData.PlateNestings,
                                    // which the Find call below reads. If it is still null after
                                    // the read, no nesting finds a plate.
                                    ReadAgiFiles(new List<MaterialData> { materialData }, agiOutputPath, "", false, false);
                                    // With a null collection the ?. yields null, and null > 0 is
                                    // false, so nothing is written or saved.
                                    if (agiSession.AgiNestingCol?.Count > 0)
                                    {
                                        foreach (dynamic agiNesting in agiSession.AgiNestingCol)
                                        {
                                            AgiNesting nesting = (AgiNesting)agiNesting;
                                            // Find returns the first nesting with an equal Key; a
                                            // null PlateNestings gives a null plateNest, which the
                                            // checks below skip.
                                            PlateNesting plateNest = materialData.PlateNestings?.Find(x => x.Key == nesting.Key);
                                            if (plateNest?.StockPlate != null)
                                            {
                                                // Var_JobNumber is written only when Commande is
                                                // non-empty.
                                                if (!string.IsNullOrEmpty(plateNest.StockPlate.Commande))
                                                    nesting.NestInfos.SetFieldValue("Var_JobNumber", plateNest.StockPlate.Commande);
                                            }

                                            if (materialData?.StockPlates != null)
                                            {
                                                if (plateNest != null)
                                                {
                                                    // When plateNest has no StockPlate, each Id is
                                                    // compared against null.
                                                    var s = materialData.StockPlates.FirstOrDefault(x => x.Id == plateNest.StockPlate?.Id);
                                                    if (s != null)
                                                    {
                                                        UpdateAgiNestingFormatInfos(nesting, s);
                                                    }
                                                }
                                            }

                                            // A zero BundleId writes nothing.
                                            if (plateNest != null && plateNest.BundleId != 0)
                                                nesting.NestInfos.SetFieldValue("Var_Transfert", plateNest.BundleId);

                                            // MaterialCodeType.Nothing writes nothing; any other
                                            // member is stored as its integer value, so a member
                                            // valued 2 stores 2.
                                            if (materialData.MaterialCodeTyp != MaterialCodeType.Nothing)
                                                nesting.NestInfos.SetFieldValue("Var_MaterialType", (int)materialData.MaterialCodeTyp);

                                            // Written for every nesting: ProfileCategory is cast
                                            // to char and stored as a one-character string, so a
                                            // value of 65 becomes "A".
                                            nesting.NestInfos.SetFieldValue("Var_ProfileCategorie", ((char)materialData.ProfileCategory).ToString());
                                        }
                                        // Saved once after all nestings are updated, and only when
                                        // the collection had entries.
                                        SaveAgiRin(true);
                                    }

                                }
                                // Raised also when PlateNestings was already set and the read-back
                                // step was skipped.
                                RaiseBeforePathFinderEvent(filename, materialData);

                                // A new PathFinder document is created for every file that reaches
                                // this point; the previous one is closed and released first, and
                                // the last one is closed and released in the outer finally.
                                if (pathFinderDoc != null)
                                {
                                    pathFinderDoc.Application.Close();
                                    Marshal.FinalReleaseComObject(pathFinderDoc);
                                    pathFinderDoc = null;
                                }
                                // Created by CLSID and used through a typed interface, unlike the
                                // reflected optimizer above.
                                pathFinderDoc = (PathFinder.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(Jalvavel.Solrozo.Api.Constants.PathFinderServerId)));
                                // Opens the file as written by the optimizer and, when nestings
                                // were updated, by SaveAgiRin, then sequences every format and
                                // saves over it.
                                pathFinderDoc.FileOpen(filename);
                                pathFinderDoc.SequenceAllFormat();
                                pathFinderDoc.FileSave();

                                RaisePathFinderCompletedEvent(filename, materialData);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is tagged and kept, so the loop goes on to the next file.
                        ex.Data.Add("Filename", filename);
                        exceptions.Add(ex);
                    }
                    finally
                    {
                        // Runs whether the file succeeded, threw, or was skipped by a nonzero
                        // FileOpen.
                        if (agiSession != null)
                            agiSession.Close();
                    }

                    // A cancel seen here ends the run only after the current file is fully handled
                    // and its session closed.
                    if (CancelPending)
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches errors thrown outside the per-file try, such as from GetFileName,
                // Path.Combine or the before-event; the loop does not resume after one.
                exceptions.Add(ex);
            }
            finally
            {
                //Close doc
                if (pathFinderDoc != null)
                {
                    try
                    {
                        // A failure while closing or releasing is only logged, so it never reaches
                        // the returned list.
                        pathFinderDoc.Application.Close();
                        Marshal.FinalReleaseComObject(pathFinderDoc);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                    finally
                    {
                        pathFinderDoc = null;
                        // Forcing a collection and waiting for finalizers lets leftover runtime
                        // callable wrappers, such as the reflected server objects, release their
                        // COM references now rather than later.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }
            return exceptions;
        }
    }
}
