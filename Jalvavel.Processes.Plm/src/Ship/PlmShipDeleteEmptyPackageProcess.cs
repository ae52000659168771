/*
 * Deletes the empty packages of one company by running a single database command that
 * Package_Factory builds from the company id in the arguments. OnRun stores the run parameters,
 * resets the processed counter, checks for cancellation, runs the command, checks again, and only
 * then sets a result and reports completion. IsCancelled is the shared cancellation path: it reads
 * the Cancel flag and cancels the command held in _command when there is one.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Jalvavel.Processes.Plm.Ship
{
    /// <summary>
    /// Processus pour supprimer les packages vides
    /// </summary>
    public class DeleteEmptyPackageProcess : ApplicationProcess<DeleteEmptyPackageProcessArgs, DeleteEmptyPackageProcessResult>
    {
        /// <summary>
        /// Kept from OnRun so a result can be set on it once the command has run.
        /// </summary>
        private RunParam<DeleteEmptyPackageProcessArgs, DeleteEmptyPackageProcessResult> _param = null;

        /// <summary>
        /// Held as a field so IsCancelled can call Cancel on it; it is null until OnRun builds the
        /// command.
        /// </summary>
        private DbCommand _command = null;

        public override string Name
        {
            get
            {
                return "DeleteEmptyPackageProcess";
            }
        }

        public override string Text
        {
            get
            {
                return "Delete Empty Package";
            }
        }
        public DeleteEmptyPackageProcess()
        {
            this.TradStatus = false;
        }

        /// <summary>
        /// Emet des logs si annulé
        /// </summary>
        private bool IsCancelled()
        {
            // Returns true only after logging, cancelling any command and raising OnCancelled, so
            // callers just stop their work when it returns true.
            if (this.Cancel)
            {
                this.OnLog(LogEventType.Warning, this.Text + " Cancelled", "");
                if (this._command != null)
                {
                    this.OnLog(LogEventType.Information, "Call Cancel", "");
                    this._command.Cancel();
                }

                this.OnCancelled("");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Initialise le compteur d'éléments traités
        /// </summary>
        private void InitPackage()
        {
            this.NbProcessed = 0;

        }


        /// <summary>
        /// Démarrage
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<DeleteEmptyPackageProcessArgs, DeleteEmptyPackageProcessResult> param)
        {
            // Thrown before the try block, so a missing argument object reaches the caller instead
            // of being reported through OnAborted.
            if (param.Args == null)
            {
                throw new ArgumentNullException("Arguments");
            }

            this._param = param;



            try
            {
                this.OnStarted(Traduction.TradWord("Lancement du processus de \"Suppression des palettes vide\""));
                {

                    this.InitPackage();
                    if (!IsCancelled())
                    {
                       

                        // Built only after the first cancellation check, so a process cancelled at
                        // the start never creates or runs the command.
                        this._command = Package_Factory.GetCommandDeleteEmptyPackages(_param.Args.ComId);
                        this.OnProgressChanged(-1, Traduction.TradWord("Envoi des commandes de suppression des packages vide pour ") + " " + "Société: " + _param.Args.ComName + " ...", null);
                        // The scalar value is not read; only the deletion done by the command
                        // matters here, and any database exception goes to the catch block below.
                        this._command.ExecuteScalar();

                        // Checked again after the command returns; a cancel requested in the
                        // meantime skips the result and the completion event.
                        if (!IsCancelled())
                        {

                            // A result object is created only on this path; after a cancellation
                            // or an exception, the Result of the run parameters keeps whatever it
                            // held before.
                            this._param.Result = new DeleteEmptyPackageProcessResult();


                            this.OnLog(LogEventType.Information, Text + " are finished", "");
                            this.OnCompleted(Traduction.TradWord("Processus terminé"));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported through OnAborted and are not rethrown, so
                // the caller learns of the failure only through those events.
                this.OnLog(ex, "Exception in process " + Text);
                this.OnAborted(ex);
            }

        }

    }

    /// <summary>
    /// Arguments
    /// </summary>
    public class DeleteEmptyPackageProcessArgs
    {

        private int _comId = 0;
        public int ComId
        {
            set
            {
                this._comId = value;
            }
            get
            {
                return this._comId;
            }
        }
        /// <summary>
        /// Used only in the progress message; a null name shows as nothing after the label.
        /// </summary>
        private string _comName = null;
        public string ComName
        {
            set
            {
                this._comName = value;
            }
            get
            {
                return this._comName;
            }
        }
    }

    /// <summary>
    /// Le résultat contient la liste des erreurs
    /// </summary>
    public class DeleteEmptyPackageProcessResult
    {

        /// <summary>
        /// Starts null, so readers must check for null before using the list.
        /// </summary>
        private List<Exception> _exceptions = null;
        /// <summary>
        /// Les exceptions doivent elles etre remontés
        /// </summary>
        public List<Exception> Exceptions
        {
            set
            {
                this._exceptions = value;
            }
            get
            {
                return this._exceptions;
            }
        }


    }
}
