/*
 * Runs a cancellable extraction whose actual loading is left to a subclass through SpecificRun.
 * OnRun checks the arguments, keeps the run parameter in runParam, resets the processed count and
 * then calls SpecificRun. SpecificRun fills a dictionary of named DataTables, and OnRun stores
 * that dictionary in the result's BilanData. An exception raised inside the try block is logged
 * and passed to OnAborted. Cancellation goes through CancelPending, which can also cancel a
 * database command that a subclass has placed in currentCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Plm.Analysis;
using Jalvavel.Processes.Base;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Analysis
{
    public abstract class BilanAnalysisLoader : ApplicationProcess<BilanAnalysisLoaderArgs, BilanAnalysisLoaderResult>
    {
        #region "MEMBRE"
        protected RunParam<BilanAnalysisLoaderArgs, BilanAnalysisLoaderResult> runParam;
        /// <summary>
        /// CancelPending calls Cancel on this command only when it is non-null, so a subclass must
        /// assign it while a query runs for cancellation to interrupt that query.
        /// </summary>
        protected DbCommand currentCommand;

        /// <summary>
        /// OnRun passes the dictionary in as null, so the implementation must assign it; whatever
        /// it leaves, including null, becomes BilanData.
        /// </summary>
        protected abstract void SpecificRun(ref Dictionary<string, DataTable> dicResults);
        #endregion

        #region Proprietes
        public override string Name
        {
            get
            {
                return "BilanAnalysisLoader";
            }
        }

        public override string Text
        {
            get
            {
                return "Extraction des données Bilan";
            }
        }
        #endregion

        #region Fonctions

        #region Run
        protected override void OnRun(RunParam<BilanAnalysisLoaderArgs, BilanAnalysisLoaderResult> param)
        {
            List<Exception> exceptionList = null;
            Dictionary<string, DataTable> dicResults = null;

            // This check sits before the try block, so a missing Args reaches the caller as an
            // exception instead of going to OnAborted.
            if (param.Args == null)
                throw new ArgumentNullException(nameof(param.Args));

            // Kept in a field so that SpecificRun and the cancellation code can reach the
            // arguments and the result without taking parameters.
            runParam = param;

            OnLog(LogEventType.Information, String.Format("Début du processus {0} : {1}", DateTime.Now, Text), "");

            OnStarted(Core.Base.Traduction.TradWord("Extraction des données Bilan"));

            try
            {
                Initialize();

                OnInitializing(Core.Base.Traduction.TradWord("Initialisation des paramètres"));

                SpecificRun(ref dicResults);

                // A result is created only if none was supplied, so an existing result object is
                // kept and only its BilanData is replaced.
                if (runParam.Result == null)
                    runParam.Result = new BilanAnalysisLoaderResult();

                runParam.Result.BilanData = dicResults;

                if (exceptionList != null && exceptionList.Count > 0)
                    runParam.Result.Exceptions = new List<Exception>(exceptionList);

                OnLog(LogEventType.Information, String.Format("Fin du processus {0} : {1}", DateTime.Now, Text), "");
                OnCompleted(Core.Base.Traduction.TradWord("Extraction des données Bilan effectuée"));
            }
            catch (Exception ex)
            {
                // Failures from Initialize, SpecificRun or the result assignment all end here;
                // OnCompleted is then not raised for this run.
                OnLog(ex, "Erreur fatal sur le processus d'Extraction " + Text + " !");
                OnAborted(ex);
            }
        }
        #endregion

        #region Annulation
        /// <summary>
        /// Returns true after logging, cancelling currentCommand and raising OnCancelled, but only
        /// when Cancel is set; otherwise it does nothing and returns false, so a subclass can poll
        /// it between steps to stop early.
        /// </summary>
        protected bool CancelPending()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Warning, Text + " annulé", "");

                //Si le process à une commandeSql on l'annule
                if (currentCommand != null)
                {
                    OnLog(LogEventType.Information, "Annulation de la commande SQL...", "");
                    currentCommand.Cancel();
                }

                OnCancelled("");
                return true;
            }
            return false;
        }

        protected override void OnCancel()
        {
            // The base handler runs first, and CancelPending then acts only if Cancel is true at
            // that point.
            base.OnCancel();

            CancelPending();
        }
        #endregion

        #region Initialisation
        protected void Initialize()
        {
            // Called at the start of each run so that counts from an earlier run are not carried
            // over.
            NbProcessed = 0;
        }
        #endregion
        #endregion
    }
}
