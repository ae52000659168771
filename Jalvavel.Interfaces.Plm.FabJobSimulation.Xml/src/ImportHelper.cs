/*
 * Applies a simulation response XML file to an exported production tree. UpdateTree deserializes
 * the response through ImportFileToSimulationRun and checks its version against the minimum kept
 * in the export options. It then copies the order, the timing and the chosen flag from each
 * response batch and transform onto the matching objects of the export's single fabrication job.
 * Progress goes out through the static ReportProgress event and runs from 5 to about 50 percent. A
 * mismatch between response and export throws, and by then the batches handled earlier have
 * already been changed in place.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

using Batch = Jalvavel.Processes.Plm.ProductionTree.Serialization.Batch;
using Transform = Jalvavel.Processes.Plm.ProductionTree.Serialization.Transform;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    public static class ImportHelper
    {
        /// <summary>
        /// Static, so every subscriber receives progress from every import in the process; the
        /// sender is always null and the ProgressArg travels in UserState.
        /// </summary>
        public static event ProgressChangedEventHandler ReportProgress;

        /// <summary>
        /// Returns true once every response batch and transform has been applied; failures are
        /// thrown and are never returned as false. Accepting a newer simulation version also writes
        /// that version into linkOptions.
        /// </summary>
        static public bool UpdateTree(ExportOptions linkOptions, Project export, string responseXmlFile, out SimulationRun simRet)
        {
            if (export == null)
            {
                throw new ArgumentNullException("Export xml is null");
            }

            Jalvavel.Processes.Plm.ProductionTree.Serialization.FabricationJob fabricationJob = null;

            // The export must hold exactly one fabrication job; zero jobs and several jobs both
            // throw, and the response is held to the same rule below.
            if (export.FabricationJobs.Count == 1)
            {
                fabricationJob = export.FabricationJobs[0];
            }
            else
            {
                throw new NotImplementedException("This version of SIMBase manage only one fabrication job per SIMBase. Please erase others Fabrication jobs to use this feature");
            }

            try
            {
                simRet = ImportFileToSimulationRun(responseXmlFile);

                OnReportProgress(ProgressArgType.Text, 5, Traduction.TradWord("Mise à jour des tables..."));

                if (simRet != null)
                {
                    Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization.FabricationJob simFab = null;

                    if (simRet.FabricationJobs.Count == 1)
                    {
                        simFab = simRet.FabricationJobs[0];
                    }
                    else
                    {
                        throw new NotImplementedException("SIMBase expert");
                    }
                    
                    DateTime minSimulationVersion = DateTime.MinValue;
                    DateTime simulationVersion = DateTime.MinValue;
                    
                    if (simRet.Version.Length <= 0)
                    {
                        throw new Exception(Traduction.TradWord("Impossible de lire la version de la simulation"));
                    }
                    else
                    {
                        try
                        {
                            simulationVersion = DateTime.Parse(simRet.Version);
                        }
                        catch
                        {
                            throw new Exception(Traduction.TradWord("Impossible de lire la version de la simulation"));
                        }
                    }

                    try
                    {
                        // The stored minimum has an underscore between date and time, as the Yes
                        // branch below writes it, so the underscore is turned back into a space
                        // for DateTime.Parse. A null linkOptions throws here, and the catch then
                        // sets the minimum to the simulation version, so neither check fires. An
                        // unparsable stored value gives DateTime.MinValue, so any parsed version
                        // goes on to the prompt.
                        minSimulationVersion = DateTime.Parse(linkOptions.MinSimulVersion.Replace('_', ' '));
                    }
                    catch
                    {
                        if (linkOptions == null)
                        {
                            minSimulationVersion = simulationVersion;
                        }
                        else
                        {
                            minSimulationVersion = DateTime.MinValue;
                        }
                    }

                    if (simulationVersion < minSimulationVersion)
                    {
                        throw new Exception(Traduction.TradWord("Ce fichier xml a été créé avec une version de la simulation jugée obsolète par le SIMBase expert"));
                    }

                    // A version equal to the minimum passes with no prompt. A newer one asks the
                    // user: Cancel aborts, and Yes saves this version as the new minimum in
                    // yyyy-MM-dd_HH:mm:ss form so later imports of it pass silently. No carries on
                    // without saving it.
                    if (simulationVersion > minSimulationVersion)
                    {
                        switch (MessageBox.Show(Traduction.TradWord("Cette réponse a été généré par une version de la simulation jugée trop recente par l'expert SIMBase. " +
                            "Si vous forcez l'importation du fichier, cette version de la simulation vous sera compatible pour les prochains calculs. " +
                            "Désirez vous forcer tout de même l'importation de ce fichier ?"), Traduction.TradWord("Attention !"),
                            System.Windows.Forms.MessageBoxButtons.YesNoCancel))
                        {
                            case DialogResult.Cancel:
                                throw new Exception(Traduction.TradWord("Impossible de lire la version de la simulation"));
                            case DialogResult.Yes:
                                linkOptions.MinSimulVersion = string.Format("{0:yyyy-MM-dd_HH:mm:ss}", simulationVersion);
                                break;
                        }
                    }

                    // SelectedOrder is numbered from 1 in the order the batches appear in the
                    // response, not in the export.
                    int selectedOrder = 1;
                    int progress = 5;
                    // 45 percent is split evenly across the batches and truncated; with 4 batches
                    // each gets 11, so progress goes 5, 16, 27, 38 and ends at 49 rather than 50.
                    int batchTimePrc = (int)(45.0 / simFab.Batches.Count);

                    foreach (Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization.Batch batch in simFab.Batches)
                    {
                        string batchId = batch.ID;
                        OnReportProgress(ProgressArgType.Text, progress + 1, string.Format(Traduction.TradWord("Mise à jour de l'OF {0}"), batchId));

                        // Batches and transforms are matched by ID only; a response ID missing
                        // from the export throws, and the batches processed before it stay
                        // updated.
                        Batch exportBatch = fabricationJob.Batches.GetById(batchId);

                        if (exportBatch != null)
                        {
                            exportBatch.SelectedOrder = selectedOrder;

                            selectedOrder++;

                            // Each transform's share of the batch slice is truncated again; with a
                            // slice of 11 and 3 transforms, the reports go out at progress+2, +5
                            // and +8.
                            int transformTimePrc = (int)((double)batchTimePrc / batch.Transforms.Count);
                            int batchProgress = progress + 2;

                            foreach (Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization.Transform transform in batch.Transforms)
                            {
                                string transformID = transform.ID;

                                OnReportProgress(ProgressArgType.Text, batchProgress, string.Format(Traduction.TradWord("Mise à jour de la gamme {0}"), transformID));

                                Transform exportTransform = exportBatch.Transforms.GetById(transformID);

                                if (exportTransform != null)
                                {
                                    // Only matched transforms are marked chosen; the export's
                                    // other transforms in this batch keep their current Chosen
                                    // value.
                                    exportTransform.Chosen = true;
                                    exportTransform.Duration = transform.Duration;
                                    exportTransform.StartTime = transform.StartTime;
                                    exportTransform.EndTime = transform.EndTime;
                                }
                                else
                                {
                                    throw new Exception("Transform == null");
                                }

                                batchProgress += transformTimePrc;
                            }

                            // The whole batch slice is added here rather than the sum of the
                            // transform steps, so truncation inside a batch does not make the
                            // overall figure drift.
                            progress += batchTimePrc;

                            continue;
                        }
                        else
                        {
                            throw new Exception("Export Batch == null");
                        }
                    }

                    return true;
                }
                else
                {
                    throw new Exception(Traduction.TradWord("Impossible de lire le fichier de reponse"));
                }
            }
            catch(Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Opens the file read-only and deserializes its root as a SimulationRun. If the default
        /// serializer cannot read the root element, it retries on the same XmlReader with a
        /// serializer whose default XML namespace is the fixed simulation namespace. A missing or
        /// unreadable file, or XML that neither serializer accepts, comes out as an exception.
        /// </summary>
        static SimulationRun ImportFileToSimulationRun(string responseXmlFile)
        {
            XmlSerializer serializer;
            XmlReader xmlReader;
            SimulationRun simRet = null;

            try
            {
                //Import xml file to object
                using (TextReader textReader = new StreamReader(new FileStream(responseXmlFile, FileMode.Open, FileAccess.Read)))
                {
                    serializer = new XmlSerializer(typeof(SimulationRun));

                    xmlReader = XmlReader.Create(textReader);

                    if (!serializer.CanDeserialize(xmlReader))
                    {
                        serializer = new XmlSerializer(typeof(SimulationRun), "com.telveren.simulation");
                    }
                
                    simRet = (SimulationRun)serializer.Deserialize(xmlReader);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return simRet;
        }

        /// <summary>
        /// Does nothing when no handler is attached, so an import can run with no progress
        /// listener.
        /// </summary>
        static void OnReportProgress(ProgressArgType type, int prc, string text)
        {
            if (ReportProgress != null)
            {
                ReportProgress(null, new ProgressChangedEventArgs(prc, new ProgressArg(type, text)));
            }
        }
    }
}
