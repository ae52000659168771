/*
 * Runs a fabrication job import in the background with no input file: it logs in to a remote
 * service with the configured options, fetches production control jobs and their statuses, and has
 * the user pick one job and then one cut list in dialogs before passing them to Job. The settings
 * in importOptions drive every server call. The worker form kept in backGroundWorkerPerso carries
 * the log lines, the progress and the dialog calls. Most early exits report progress 100 as
 * "Abandon" in the error colour and show a message, and any exception is caught at the end and
 * shown to the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

using NormeLin.Base;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

using Jalvavel.Interfaces.SollaVio.API.Resp;

using VelviLor;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using Profile_StrictView = NormeLin.Base.Profile_StrictView;
using Profile = NormeLin.Base.Profile;

using LM = VelviLor.Manager;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    public partial class Import : BackgroundImportNoFile, IFabricationJobImport
    {
        private bool active = false;

        private ImportOptions importOptions;

        /// <summary>
        /// Stays null when the license manager is not initialized at construction time.
        /// </summary>
        private FeatureInfo sollaVioInterfaceFeatureInfo;

        /// <summary>
        /// Set again at the start of each run from the sender, so the dialog delegates and the
        /// progress calls all talk to the form that started this run.
        /// </summary>
        private BackGroundWorkerForm backGroundWorkerPerso;

        private Profile_StrictView.Profile_StrictView_Table profileView;

        private Profile.Profile_Table profileTable;

        public Import()
        {
            // The feature lookup is guarded so that constructing the importer works before the
            // license manager is ready.
            if (LM.Initialized)
            {
                sollaVioInterfaceFeatureInfo = LM.CompleteFeatureInfoList[Features.SOLLAVIOInterface];
            }
            bgwImport.StartLogMode(false);
        }

        /// <summary>
        /// importOptions must already be set when this runs, because its mode, credentials, address
        /// and filter flags are read before any other step.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            backGroundWorkerPerso = sender as BackGroundWorkerForm;

            try
            {
                // The helper is disposed only after every step, including Job, has finished, so
                // the logged-in session stays open for the whole import.
                using (SollavioAPIHelper fsApiHelper = new SollavioAPIHelper())
                {
                    // An Unknown mode means the options cannot say how to connect, so the code
                    // throws, and the catch at the end turns that into a message box.
                    if (importOptions.OpMode != OpMode.Unknown)
                    {
                        backGroundWorkerPerso.AddLogMessage(string.Format("Connecting to Tekla EPM using {0} ...", importOptions.URL));
                        fsApiHelper.Login(importOptions.OpMode, importOptions.UserName, importOptions.Password, importOptions.URL, importOptions.IPAddress, importOptions.IPPort, Name);
                        backGroundWorkerPerso.AddLogMessage("OK");

                        backGroundWorkerPerso.AddLogMessage(string.Format("Retrieving control jobs ..."));

                        // FilterValidOnly is passed to the server query, so the job list may
                        // already exclude jobs that are not valid.
                        IEnumerable<fsresGetProductionControlJobs_ProductionControlJob> jobs = fsApiHelper.GetControlJobs(
                            importOptions.FilterValidOnly);
                        // A null result and an empty result both take the "no control job found"
                        // branch.
                        if (jobs != null && jobs.Count() > 0)
                        {
                            IEnumerable<ControlJobListItem> prodCtrlJobs2ChooseFrom = null;

                            backGroundWorkerPerso.AddLogMessage(string.Format("Found {0} jobs", jobs.Count()));
                            backGroundWorkerPerso.AddLogMessage(string.Format("Retrieving statuses for jobs ...", jobs.Count()));

                            // Statuses are requested for the IDs of all jobs found, with
                            // FilterSharedOnly narrowing the query; the dialog lists the returned
                            // statuses, not the raw jobs.
                            IEnumerable<fsresGetProjectStatus> jobStasuses = fsApiHelper.GetProjectStatus(
                                jobs.Select(j => j.ProductionControlID), importOptions.FilterSharedOnly);

                            // The last column has the form valid/total; for example, a status with
                            // ValidCutListCount 3 and five cut lists shows "3/5", and one with no
                            // CutLists shows "3/0". The Select is deferred, so each enumeration
                            // builds new items from jobStasuses.
                            prodCtrlJobs2ChooseFrom = jobStasuses.Select(
                                jstat => new ControlJobListItem(jstat.ProductionControlID, jstat.JobNumber,
                                jstat.JobDescription, jstat.JobLocation, string.Format("{0}/{1}",
                                jstat.ValidCutListCount.ToString(), jstat.CutLists != null && jstat.CutLists.CutList != null
                                ? jstat.CutLists.CutList.Count() : 0)));

                            backGroundWorkerPerso.AddLogMessage(string.Format("{0} job(s) have valid cut list",
                                prodCtrlJobs2ChooseFrom.Count()));
                            List<string> selectedJobs = null;

                            // The delegate writes into the captured local selectedJobs, so the
                            // check below depends on InvokMethod having run the dialog before it
                            // returns; a cancelled dialog leaves it null.
                            backGroundWorkerPerso.InvokMethod(delegate
                            {
                                using (FormSelectProductionControlJobsManager jobForm = new FormSelectProductionControlJobsManager(prodCtrlJobs2ChooseFrom))
                                {
                                    if (jobForm.ShowDialog() == DialogResult.OK)
                                    {
                                        selectedJobs = jobForm.SelectedProductionControlJobs;
                                    }
                                }
                            });

                            if (selectedJobs != null && selectedJobs.Count > 0)
                            {
                                // Only the first selected job is imported, and any further
                                // selections are ignored.
                                string selectedJob = selectedJobs[0];

                                // Job number, description and location are taken from the list
                                // item whose PCID matches the chosen ID, because the dialog
                                // returns only IDs.
                                var vJLFirst = prodCtrlJobs2ChooseFrom
                                    .Where(pcj => pcj.PCID == selectedJob)
                                    .Select(pcj => new
                                    {
                                        JobNumer = pcj.JobNumer,
                                        JobDesc = pcj.JobDesc,
                                        JobLocation = pcj.JobLocation
                                    })
                                    .FirstOrDefault();

                                string jobNumber = vJLFirst.JobNumer;
                                string jobDescription = vJLFirst.JobDesc;
                                string jobLocation = vJLFirst.JobLocation;

                                // The full status for the same ID is looked up again to reach its
                                // cut lists, which the list items do not carry.
                                fsresGetProjectStatus jobStatus = jobStasuses
                                    .Where(stat => stat.ProductionControlID == selectedJob)
                                    .FirstOrDefault();
                                if (jobStatus != null && jobStatus.CutLists != null && jobStatus.
                                    CutLists.CutList != null && jobStatus.CutLists.CutList.Count() > 0)
                                {

                                    List<string> selectedCutLists = null;

                                    backGroundWorkerPerso.InvokMethod(delegate
                                    {
                                        // The cut list dialog gets both the job's cut lists and
                                        // importOptions.
                                        using (FormSelectCutListManager cutListForm = new FormSelectCutListManager(
                                            jobStatus.CutLists.CutList.ToList(), importOptions))
                                        {
                                            if (cutListForm.ShowDialog() == DialogResult.OK)
                                            {
                                                selectedCutLists = cutListForm.SelectedCutList;
                                            }
                                        }
                                    });
                                    if (selectedCutLists != null && selectedCutLists.Count > 0)
                                    {
                                        // As with jobs, only the first chosen cut list is passed
                                        // on.
                                        string selectedCutList = selectedCutLists[0];
                                        // Progress is set to 10 before Job runs, so the bar moves
                                        // as soon as the import itself starts.
                                        bgwImport.ReportProgress(10);
                                        Job(backGroundWorkerPerso, fsApiHelper, jobNumber,
                                            jobDescription, jobLocation, selectedCutList, e);
                                        // Cancellation is checked only after Job returns, so a
                                        // cancel request made during Job is reported here as
                                        // "Abandon".
                                        if (SafeCheckCancellation(e))
                                        {
                                            backGroundWorkerPerso.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Error));
                                            MessageBox.Show(Traduction.TradWord("OPERATION ANNULER PAR L'UTILISATEUR"),
                                                Traduction.TradWord("Aborting"), SP_Message_Image.Error);

                                        }
                                    }
                                    else
                                    {
                                        backGroundWorkerPerso.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Error));
                                        MessageBox.Show(Traduction.TradWord("No cut list selected"), Traduction.TradWord("Aborting"),
                                            SP_Message_Image.Error);
                                    }
                                }
                                else
                                {
                                    backGroundWorkerPerso.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Error));
                                    MessageBox.Show(Traduction.TradWord("No cut list in selected job."), Traduction.TradWord("AVERTISSEMENT"),
                                        SP_Message_Image.Warning);
                                }
                            }
                            else
                            {
                                backGroundWorkerPerso.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Error));
                                MessageBox.Show(Traduction.TradWord("No control job selected"), Traduction.TradWord("Aborting"),
                                    SP_Message_Image.Error);
                            }
                        }
                        else
                        {
                            // In this branch the log line and the message come first, and the
                            // final progress report follows after the user closes the message.
                            backGroundWorkerPerso.AddLogMessage(Traduction.TradWord("No control job found in Tekla EPM"));
                            MessageBox.Show(Traduction.TradWord("No control job found in Tekla EPM"), Traduction.TradWord("AVERTISSEMENT"),
                                SP_Message_Image.Warning);
                            backGroundWorkerPerso.ReportProgress(100, new BackgroundWorkerUserState("Abandon", true, eProgressBarItemColor.Error));
                        }

                    }
                    else
                    {
                        backGroundWorkerPerso.AddLogMessage(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                        // exception de code
                        throw new Exception(Traduction.TradWord("AMBIGUOUS CONFIGURATION"));
                    }
                }
            }

            catch (Exception ex)
            {
                // Every failure ends here, including a failed login, a server error and the
                // configuration exception above. The exception is shown to the user and not
                // rethrown, so it does not leave this method.
                MessageBox.Show(ex);
            }
        }
    }
}
