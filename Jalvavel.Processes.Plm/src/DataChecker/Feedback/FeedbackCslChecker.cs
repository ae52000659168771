/*
 * Cleans production feedback data in four passes, run in order: duplicate rows in the Alr, Rtm and
 * Fbk feedback tables, then orphan export flags. Each pass asks its factory for a count. Unless
 * the mode is Checking, it then calls the factory's delete method batch by batch, passing 100000
 * as the row argument, until the computed batch count is reached. The passes share the inherited
 * NbTotal and NbProcessed counters, and each pass that deletes resets them, so StrProgress shows
 * that pass's batches. Cancel is polled before each batch, and any exception thrown from a pass
 * ends the whole run through OnAborted.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Feedback.FeedbackAlrCsl;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Feedback.FeedbackRtmCsl;
using System;

namespace Jalvavel.Processes.Plm.DataChecker.Feedback
{
    [ApplicationProcessDescription("Remontee", "Remonte de production")]
    class FeedbackCslChecker : DataCheckerProcess
    {
        #region ApplicationProcess

        public override string Name
        {
            get
            {
                return "FeedbackCslChecker";
            }
        }
        public override string Text
        {
            get
            {
                return "Nettoyage remonte de production";
            }
        }

        public FeedbackCslChecker() : base()
        { }

        /// <summary>
        /// The run header comes from the ApplicationProcessDescription attribute of the runtime
        /// type, whose Category and DisplayName each go through TradWord before OnStarted.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format("{0}/{1}", ValvoNia.Base.Traduction.TradWord(description.Category), ValvoNia.Base.Traduction.TradWord(description.DisplayName)));

            // This value is the row argument for every delete call and the divisor for each pass's
            // batch count, so changing it changes both how much each call is asked to remove and
            // how many calls are made.
            int nbrows = 100000;

            // pour eviter du time out
            try
            {
                OnInitializing(ValvoNia.Base.Traduction.TradWord("Controle de la cohérence des données de remonte en cours .............."));

                NbTotal = 0;
                OnProgressChanged(0, StrProgress(), null);

                // A multi-company context passes -1 to every factory call, which matches the
                // passes' default; otherwise the current company ID scopes the counts and deletes.
                int Company = (CurrentCompany.Multi) ? -1 : CurrentCompany.ID;

                // The four passes run one after another. A pass that reports a cancel clears
                // IsBusy and stops the run; a delete failure returns from that pass only, so the
                // next pass still runs.
                SolrozoCheckFeedbackAlrCsl(nbrows, Company);
                if (!IsBusy) return;
                SolrozoCheckFeedbackRtmCsl(nbrows, Company);
                if (!IsBusy) return;
                SolrozoCheckFeedbackFbkCsl(nbrows, Company);
                if (!IsBusy) return;
                SolrozoCheckExportFlag(nbrows, Company);
                if (!IsBusy) return;

                // This is reached only when all four passes returned with IsBusy still set, so the
                // final 100 and the completion message are skipped after a cancel.
                OnProgressChanged(100, StrProgress(), null);
                OnCompleted(ValvoNia.Base.Traduction.TradWord("Fin du contrôle"));

            }
            catch (Exception ex)
            {
                // Catches failures from any pass, including the factory calls, logs them with the
                // process name and reports the run as aborted instead of completed.
                OnLog(ex, "*** ******" + Name + " -> Une erreur s'est produite. Contactez votre service informatique.");
                OnAborted(ex);
            }
        }

        #endregion

        /// <summary>
        /// Formats the shared counters as "processed / total"; inside the passes these count delete
        /// batches, not records.
        /// </summary>
        string StrProgress()
        {
            return String.Format("{0} / {1}", NbProcessed, NbTotal);
        }

        /// <summary>
        /// The Rtm, Fbk and export flag passes below follow the same count, guard, batch loop and
        /// exit rules as this one; only the factory and the messages differ.
        /// </summary>
        private void SolrozoCheckFeedbackAlrCsl(int NbRows, int Company = -1)
        {
            OnWorking(ValvoNia.Base.Traduction.TradWord("CONTROLES DES DOUBLONS.............."));

            // The count is fetched and shown in every mode, so Checking mode still reports how
            // many duplicates exist.
            var NbToTreat = FeedbackAlrCsl_Factory.GetFeedbackAlrCslDuplicatedCount(Company);
            OnWorking("Enregistrements: " + NbToTreat.ToString() + " " + Traduction.TradWord(" enregistrement(s) doublon trouvé(s)"));

            // Deletion runs only outside Checking mode and only when something was found. With
            // zero duplicates, NbTotal and NbProcessed keep the values they already held.
            if (NbToTreat > 0 && Mode != DataCheckerMode.Checking)
            {

                // Integer division truncates, so one batch is added for the remainder. For
                // example, 250000 duplicates give 250000 / 100000 + 1 = 3 delete calls, and 5
                // duplicates give 0 + 1 = 1.
                NbTotal = NbToTreat / NbRows + 1;
                NbProcessed = 0;
                while (NbProcessed < NbTotal)
                {
                    // Checked before each batch, so a batch already handed to the factory finishes
                    // before the cancel takes effect.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Exception, this.Text + " annulation de la vérification.", "");
                        OnCancelled("");
                        return;
                    }
                    // The extra text lines appear only beyond 100 batches, which at 100000 rows
                    // means at least 10000000 records. Even then they appear only on every tenth
                    // batch (0, 10, 20...).
                    if (NbTotal > 100)
                    {
                        if (NbProcessed % 10 == 0)
                            OnWorking("Enregistrements: " + NbProcessed.ToString() + " / " + NbTotal.ToString());
                    }
                    // A false result stops this pass without cancelling and leaves NbProcessed
                    // below NbTotal in the progress text.
                    if (!FeedbackAlrCsl_Factory.DeleteFeedbackAlrCslDuplicated(NbRows, Company))
                    {
                        OnLog(LogEventType.Error, Traduction.TradWord("Un problème est survenu sur la suppression des doublons, veuillez contacter votre service informatique."), "");
                        return;
                    }
                    // The batch is counted only after a successful delete, then reported with -1
                    // where OnRun passes 0 and 100.
                    NbProcessed++;
                    OnProgressChanged(-1, StrProgress(), null);
                }
            }
        }

        private void SolrozoCheckFeedbackRtmCsl(int NbRows, int Company = -1)
        {
            OnWorking(ValvoNia.Base.Traduction.TradWord("CONTROLES DES DOUBLONS.............."));

            var NbToTreat = FeedbackRtmCsl_Factory.GetFeedbackRtmCslDuplicatedCount(Company);
            OnWorking("Enregistrements: " + NbToTreat.ToString() + " " + Traduction.TradWord(" enregistrement(s) doublon trouvé(s)"));

            if (NbToTreat > 0 && Mode != DataCheckerMode.Checking)
            {

                NbTotal = NbToTreat / NbRows + 1;
                NbProcessed = 0;
                while (NbProcessed < NbTotal)
                {
                    if (Cancel)
                    {
                        OnLog(LogEventType.Exception, this.Text + " annulation de la vérification.", "");
                        OnCancelled("");
                        return;
                    }
                     if (NbTotal > 100)
                    {
                        if (NbProcessed % 10 == 0)
                            OnWorking("Enregistrements: " + NbProcessed.ToString() + " / " + NbTotal.ToString());
                    }
                    if (!FeedbackRtmCsl_Factory.DeleteFeedbackRtmCslDuplicated(NbRows, Company)) 
                    {
                        OnLog(LogEventType.Error, Traduction.TradWord("Un problème est survenu sur la suppression des doublons, veuillez contacter votre service informatique."), "");
                        return;
                    }
                    NbProcessed++;
                    OnProgressChanged(-1, StrProgress(), null);
                }
            }
        }

        private void SolrozoCheckFeedbackFbkCsl(int NbRows, int Company = -1)
        {
            OnWorking(ValvoNia.Base.Traduction.TradWord("CONTROLES DES DOUBLONS............"));

            var NbToTreat = FeedbackFbkCsl_Factory.GetFeedbackFbkCslDuplicatedCount(Company);
            OnWorking("Enregistrements: " + NbToTreat.ToString() + " " + Traduction.TradWord(" enregistrement(s) doublon trouvé(s)"));

            if (NbToTreat > 0 && Mode != DataCheckerMode.Checking)
            {

                NbTotal = NbToTreat / NbRows + 1;
                NbProcessed = 0;
                while (NbProcessed < NbTotal)
                {
                    if (Cancel)
                    {
                        OnLog(LogEventType.Exception, this.Text + " annulation de la vérification.", "");
                        OnCancelled("");
                        return;
                    }
                     if (NbTotal > 100)
                    {
                        if (NbProcessed % 10 == 0)
                            OnWorking( "Enregistrements: " + NbProcessed.ToString() + " / " + NbTotal.ToString());
                    }
                    if (!FeedbackFbkCsl_Factory.DeleteFeedbackFbkCslDuplicated(NbRows, Company)) 
                    {
                        OnLog(LogEventType.Error, Traduction.TradWord("Un problème est survenu sur la suppression des doublons, veuillez contacter votre service informatique."), "");
                        return;
                    }
                    NbProcessed++;

                    OnProgressChanged(-1, StrProgress(), null);
                }
            }
        }
        
        /// <summary>
        /// Last pass. It targets orphan export flags through the NormeLin.Base.ExportFlag factory
        /// rather than a feedback factory.
        /// </summary>
        private void SolrozoCheckExportFlag(int NbRows, int Company = -1)
        {
            OnWorking(ValvoNia.Base.Traduction.TradWord("CONTROLES DES FLAGS ORPHELINS............."));

            var NbToTreat = NormeLin.Base.ExportFlag.ExportFlag_Factory.GetExportFlagOrphanCount(Company);
            OnWorking("Enregistrements: " + NbToTreat.ToString() + " " + Traduction.TradWord(" enregistrement(s) orphelin(s) trouvé(s)"));

            if (NbToTreat > 0 && Mode != DataCheckerMode.Checking)
            {

                NbTotal = NbToTreat / NbRows + 1;
                NbProcessed = 0;
                while (NbProcessed < NbTotal)
                {
                    if (Cancel)
                    {
                        OnLog(LogEventType.Exception, this.Text + " annulation de la vérification.", "");
                        OnCancelled("");
                        return;
                    }
                    if (NbTotal > 100)
                    {
                        if (NbProcessed % 10 == 0)
                            OnWorking("Enregistrements: " + NbProcessed.ToString() + " / " + NbTotal.ToString());
                    }
                    // A failure here returns to OnRun, which still reports completion because only
                    // a cancel clears IsBusy.
                    if (!NormeLin.Base.ExportFlag.ExportFlag_Factory.DeleteExportFlagOrphan(NbRows, Company)) 
                    {
                        OnLog(LogEventType.Error, Traduction.TradWord("Un problème est survenu sur la suppression des flags orphelins, veuillez contacter votre service informatique."), "");
                        return;
                    }
                    NbProcessed++;
                    OnProgressChanged(-1, StrProgress(), null);
                }
            }
        }

    }
}
