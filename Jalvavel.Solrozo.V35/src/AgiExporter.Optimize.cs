/*
 * Optimizes each material's file in turn, optionally runs sequencing on it, and returns every
 * failure in a list instead of throwing. For each file the code raises a before-event, checks for
 * cancellation, initializes the connection and continues only when get_IsRin returns 0. It then
 * optimizes or reloads the nestings in a Nester document and, when doPathFinder is set, writes
 * nesting fields back through the connection before sequencing the file. The connection is saved
 * after each file, and the COM sequencing document is held across iterations and released at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using PathFinder;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : Base.Applications.AgiApplication
    {
        /// <summary>
        /// Returns an empty list when every file succeeds. A failure inside one file's processing
        /// is recorded and the loop moves to the next file, while a failure outside it ends the
        /// loop.
        /// </summary>
        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime,
            bool doPathFinder, bool doNesterOptimize = true)
        {
            // Declared outside the loop so the per-file catch can tag its exception with the path
            // of the file being processed.
            string agiPath = null;
            // Held outside the loop so the outer finally can release whichever sequencing document
            // was created last.
            Document pathFinderDocument = null;
            var exceptions = new List<Exception>();

            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    agiPath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    RaiseBeforeOptimizeEvent(agiPath, materialData);
                    // Checked after the before-event, so a handler can cancel before this file is
                    // opened; break skips all remaining files.
                    if (CancelPending) break;

                    try
                    {
                        InitializeAgiRin();

                        int isRin = connection.get_IsRin(agiPath);
                        // Any nonzero result skips both optimization and sequencing for this file,
                        // but the finally block below still saves the connection.
                        if (isRin == 0)
                        {
                            var nesterDoc = new global::Nester.Document();
                            try
                            {

                            // With optimization on, the file opens without its nestings and
                            // Optimize rebuilds them within maxTime. Otherwise the existing
                            // nestings are kept and only the graphics are refreshed and saved.
                            if (doNesterOptimize)
                            {
                                nesterDoc.OpenWithoutNestings(agiPath);
                                nesterDoc.Optimize(maxTime, 0);
                            }
                            else
                            {
                                nesterDoc.OpenWithNestings(agiPath);
                            }

                            nesterDoc.UpdateGraphic();
                            nesterDoc.FileSave();
                            }
                            finally
                            {
                                // Closing in finally releases the file even when Optimize or
                                // FileSave throws; that exception then reaches the per-file catch,
                                // so the completed event is not raised.
                                nesterDoc.FileClose();
                            }
                            RaiseOptimizeCompletedEvent(agiPath, materialData);

                            if (doPathFinder)
                            {
                                // Si aucun nesting n'a été chargé, c'est qu'aucun des plans n'a été transformé.
                                if (materialData.PlateNestings == null)
                                {
                                    // Il faut alors reparcourir les plans pour ajouter les informations nécessaires au fichier rin
                                    // Chargement des nestings dans l'objet materialData
                                    ReadAgiFiles(new List<MaterialData> { materialData }, agiOutputPath, "", false, false);

                                    // Mise à jour des champs de chaque plan
                                    if (connection.Nestings?.count > 0)
                                    {
                                        foreach (AgiModels.AgiNesting agiNesting in connection.Nestings)
                                        {
                                            PlateNesting plateNesting = null;

                                            // Matches on OriginalRinName; with no match
                                            // plateNesting stays null and only the material-level
                                            // fields below are written.
                                            plateNesting = materialData.PlateNestings?.Find(delegate (PlateNesting pn)
                                            {
                                                return pn.OriginalRinName.Equals(agiNesting.Filename);
                                            });

                                            if (plateNesting?.StockPlate != null)
                                            {
                                                // An empty order number leaves the existing field
                                                // value untouched.
                                                if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                                    agiNesting.NestInfos.SetFieldValue("customer_stock_order_number", plateNesting.StockPlate.Commande);
                                            }

                                            if (materialData?.StockPlates != null)
                                            {
                                                if (plateNesting != null)
                                                {
                                                    var matPlate = materialData.StockPlates.FirstOrDefault(sp => plateNesting.IsMatch(sp));
                                                    if (matPlate != null)
                                                    {
                                                        UpdateAgiNestingFormatInfos(agiNesting, matPlate);
                                                    }
                                                }

                                            }

                                            // A BundleId of 0 is treated as no bundle, so the
                                            // field is not written.
                                            if (plateNesting != null && plateNesting.BundleId != 0)
                                            {
                                                agiNesting.NestInfos.SetFieldValue("cnc_bundle_number", plateNesting.BundleId);
                                            }

                                            if (materialData.MaterialCodeTyp != MaterialCodeType.Nothing)
                                            {
                                                agiNesting.NestInfos.SetFieldValue("cnc_material_code_typ", (int)materialData.MaterialCodeTyp);
                                            }

                                            // The category is cast to char and written as a
                                            // one-character string; a value of 65 becomes "A".
                                            agiNesting.NestInfos.SetFieldValue("cnc_profile_category", ((char)materialData.ProfileCategory).ToString());
                                        }

                                        // Saved once after all nestings are updated, and only when
                                        // at least one nesting exists.
                                        SaveAgiRin(true, null);
                                    }
                                }

                                RaiseBeforePathFinderEvent(agiPath, materialData);

                                // A new sequencing document is created for every file; the previous
                                // one is released first, and the finally block below releases the
                                // last one.
                                if (pathFinderDocument != null)
                                {
                                    // Closing and releasing the previous document first keeps only
                                    // one sequencing instance alive at a time.
                                    pathFinderDocument.Application.Close();
                                    Marshal.FinalReleaseComObject(pathFinderDocument);
                                    pathFinderDocument = null;
                                }
                                pathFinderDocument = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("840B8376-130E-4D59-95E8-F8A7BAEA66F4")));
                                pathFinderDocument.FileOpen(agiPath);
                                pathFinderDocument.SequenceAllFormat();
                                pathFinderDocument.FileSave();

                                RaisePathFinderCompletedEvent(agiPath, materialData);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Tagging the exception with the path lets the caller tell which file
                        // failed, while the loop continues with the next file.
                        ex.Data.Add("Path", agiPath);
                        exceptions.Add(ex);
                    }
                    finally
                    {
                        // Runs after every file, whether it succeeded or failed.
                        if (connection != null)
                        {
                            connection.Save();
                        }
                    }


                    if (CancelPending) break;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-file try, such as a throwing event handler or
                // GetFileName, and these stop the remaining files.
                exceptions.Add(ex);
            }
            finally
            {
                if (pathFinderDocument != null)
                {
                    try
                    {
                        pathFinderDocument.Application.Close();
                        Marshal.FinalReleaseComObject(pathFinderDocument);
                    }
                    catch (Exception ex)
                    {
                        // Release errors are only logged and are not added to the returned list.
                        Log.WriteLog(ex, "Error SolrozoV35.Agi");
                    }
                    finally
                    {
                        pathFinderDocument = null;
                        // Forcing a collection and waiting for finalizers lets runtime wrappers
                        // that still hold COM references be finalized before the method returns.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }
            return exceptions;
        }
    }
}
