/*
 * Checks the manufacturing jobs that still need their production progress calculated, and in clean
 * mode runs that calculation before checking them again. The job table is read once, and its row
 * count becomes the total for the progress display. In clean mode, when there are rows, a
 * CalcProdProgress run happens first and the same query is then read again. Each original job is
 * then looked up in that second read, and jobs not found there are counted as errors. The loop
 * reports a message and advances the processed count for every job. A final summary is then sent
 * before completion, and any exception is logged and aborts the run.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Fabjob;
using Jalvavel.Processes;
using System;
using Jalvavel.Processes.Plm.ProgressMonitor;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    /// <summary>
    /// Contrôle la liste des jobs remontés des mises en fabrication de la planification
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Remontee", "Mise en fabrication", true, true)]
    public class FabjobProgressMonitorChecker : DataCheckerProcess
    {
        #region Public constructors

        public FabjobProgressMonitorChecker()
            : base()
        {
        }

        #endregion Public constructors

        #region Public properties

        public override string Name { get { return @"FabjobProgressMonitorChecker"; } }

        public override string Text { get { return @"Fabjob Progress Monitor Checker"; } }

        #endregion Public properties

        private string CountText()
        {
            return string.Format(@"{0} sur {1} traités", base.NbProcessed, base.NbTotal);
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = Jalvavel.Processes.ApplicationProcessTools.GetDescription(this.GetType());
            base.OnStarted(string.Format(@"Chargement des {0} : {1}", ValvoNia.Base.Traduction.TradWord(description.Category), ValvoNia.Base.Traduction.TradWord(description.DisplayName)));
            try
            {
                base.OnInitializing(ValvoNia.Base.Traduction.TradWord(@"Initialisation des données"));
                // Passes -1 instead of the current company's ID when the current company is in
                // multi mode, and the same value feeds both reads of the job table.
                int nIDCompany = ValvoNia.Base.CurrentCompany.Multi ? -1 : ValvoNia.Base.CurrentCompany.ID;
                // Zeroing the total first makes the opening progress text read "0 sur 0 traités"
                // until the real row count is known.
                base.NbTotal = 0;
                base.OnProgressChanged(0, this.CountText(), null);

                // Fabjobs à remonter
                NormeLin.Plm.Fabjob.Fabjob_Table tblFabjobNeedProgress = NormeLin.Plm.Fabjob.Fabjob_Factory.GetNeedCalcProd(nIDCompany);
                tblFabjobNeedProgress.SetPrimaryKey(@"MEF_ID");

                NormeLin.Plm.Fabjob.Fabjob_Table tblExists = null;
                int progressMonitorCount = 0;
                int erreurCount = 0;
                // The total is set from the first read, so the progress text counts against the
                // jobs as they were before any calculation runs.
                base.NbTotal = tblFabjobNeedProgress.Count;

                // Outside clean mode no calculation runs and tblExists stays null, so each job
                // only gets a "Traitement" message and no errors are counted.
                if ((base.Mode == DataCheckerMode.Clean))
                {
                    if (tblFabjobNeedProgress.Count > 0)
                    {
                        ProgressMonitor.CalcProdProgress cpp = new CalcProdProgress(NormeLin.Base.Enums.ProgressBarLevel.Fabrication, null); // the other version's Level7: the jobs' (fabrication) progress
                        // The progress calculation must finish before the second read, because
                        // that read is what the jobs are checked against.
                        cpp.Run();

                        // Fabjobs existants
                        tblExists = NormeLin.Plm.Fabjob.Fabjob_Factory.GetNeedCalcProd(nIDCompany);
                        // The MEF_ID key is what lets FindPrimaryKey below look up each original
                        // job by its ID.
                        tblExists.SetPrimaryKey(@"MEF_ID");
                    }
                }

                foreach (Fabjob_Row drJobRow in tblFabjobNeedProgress)
                {
                    // Cancelling ends the run at once, with no final summary and no completion
                    // call.
                    if ((base.Cancel))
                    {
                        base.OnLog(LogEventType.Cancelled, this.Text + @" : annul", "");
                        base.OnCancelled("");
                        return;
                    }

                    #region Contrle des remontes

                    // Converts the job ID with 0 as the fallback value; the result is the key
                    // looked up in the second read.
                    int nIDJob = ((object)drJobRow.MEF_ID).ToInt32(0);
                    string strJobName = ((object)drJobRow.MEF_NAM).ToString();
                    string strMessage;
                    if ((!(tblExists == null)))
                    {
                        // A job present in the first read but absent from the second is reported
                        // as "n'existe plus" and counted as an error. For example, with 3 jobs
                        // read first and 2 of them found again, erreurCount ends at 1.
                        if ((tblExists.FindPrimaryKey(nIDJob) == null))
                        {
                            strMessage = string.Format(@"Fabjob: {0} n'existe plus", strJobName);
                            erreurCount = erreurCount + 1;
                        }
                        else
                        {
                            strMessage = string.Format(@"Ok: Fabjob {0}", strJobName);
                        }
                    }
                    else
                    {
                        strMessage = string.Format(@"Traitement: Fabjob {0}", strJobName);
                    }

                    #endregion Contrle des remontes

                    base.OnWorking(strMessage);

                    #region Comptage

                    // Counts every job that gets through the loop, so after a full run it equals
                    // the number of rows read.
                    progressMonitorCount = progressMonitorCount + 1;

                    #endregion Comptage

                    base.NbProcessed = (base.NbProcessed + 1);
                    base.OnProgressChanged(-1, this.CountText(), null);
                }

                #region Rapport final

                // Outside clean mode the summary gives the number of jobs handled; in clean mode
                // it gives the number of jobs missing from the second read.
                if ((base.Mode != DataCheckerMode.Clean))
                {
                    base.OnWorking((@"" + (progressMonitorCount.ToString() + (@" FabjobProgressMonitor pour les donnes " + ValvoNia.Base.Traduction.TradWord(@"remontandes dans la base")))));
                }
                else
                {
                    base.OnWorking((@"" + (erreurCount.ToString() + (@" FabjobProgressMonitor pour les donnes " + ValvoNia.Base.Traduction.TradWord(@"a detecter")))));
                }

                #endregion Rapport final

                base.OnProgressChanged(100, this.CountText(), null);
                base.OnCompleted(ValvoNia.Base.Traduction.TradWord(@"Donnes chargs: Succs"));
            }
            catch (Exception ex)
            {
                // Any exception from the reads, the calculation or the loop ends up here, and the
                // run is aborted instead of completed.
                base.OnLog(ex, @"Une erreur a t rencontre lors du traitement du " + this.Name + " . Contactez votre administrateur systme pour analyse complementaire.");
                base.OnAborted(ex);
            }
        }
    }
}
