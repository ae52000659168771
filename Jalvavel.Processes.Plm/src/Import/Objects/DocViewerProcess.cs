#region Using Directives

using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Timers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.ActionScript;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;


#endregion Using Directives
namespace Jalvavel.Processes.Plm.Import.Objects
{
    public partial class DocViewerProcess : ApplicationProcess<DocViewerArgs, Dictionary<MaterialData, int>>, IDisposable
    {
        #region Fields

        private System.Timers.Timer _timerCancellation;
        /// <summary>
        /// Timer-driven cancellation: OnTimed polls the Cancel flag and forwards it to
        /// _SourceToReplicatProc, which CreateDocToPrint is expected to observe.
        /// </summary>
        private System.Threading.Tasks.Task _threadComponentUpdater;
        private System.Threading.CancellationTokenSource _SourceToReplicatProc;
        private RunParam<DocViewerArgs, Dictionary<MaterialData, int>> _params;
        private List<Exception> _exceptions = null;

        #endregion Fields

      

        #region Public Properties

        /// <summary>
        /// Gets the name of the process. Globally unique identifier of the process.
        /// </summary>
        /// <value>The name of the process.</value>
        public override string Name
        {
            get
            {
                return "DocViewer";
            }
        }

        /// <summary>
        /// Gets the displayable text of the process.
        /// </summary>
        /// <value>The text of the process.</value>
        public override string Text
        {
            get
            {
                return "Visualisation des documents";
            }
        }

        /// <summary>
        /// Stays null until the first failure. Callers should test it for null rather than for an
        /// empty list.
        /// </summary>
        public List<Exception> Exceptions
        {
            get => _exceptions;
            private set => _exceptions = value;
        }
        #endregion Public Properties

        #region Constructors

        public DocViewerProcess()
        {
            // Tell if the application can be cancelled.
            this.CanCancel = true;

            // Tell the task status setter to do nothing. We are doing it on the OnStarted method.
            this.TradStatus = false;
        }

        #endregion Constructors

        #region Methods


        /// <summary>
        /// Handle a new exception.
        /// </summary>
        private void HandleException(Exception ex)
        {
            if (this.Exceptions == null)
                this.Exceptions = new List<Exception>();

            this.Exceptions.Add(ex);
        }

        private bool CheckState()
        {
            if (this.Cancel)
            {
                OnLog(LogEventType.DebugLevel2, this.Text + " Arrêt du thread.");

                OnCancelled();

                return true;
            }
            else
            {
                return false;
            }
        }

       

        /// <summary>
        /// Runs on a timer thread, so Stop and Cancel can race with a tick that is already running.
        /// A second Cancel on the token source has no further effect.
        /// </summary>
        private void OnTimed(object sender, ElapsedEventArgs e)
        {
            // Check for abort request.
            if (CheckState())
            {
                // Thread abort request.
                // There is a potential concurency problem but not crucial.

                _timerCancellation.Stop();

                _SourceToReplicatProc.Cancel();
            }
        }

        #endregion Methods

        #region ApplicationProcess Members

        /// <summary>
        /// This method is the start of the process.
        /// </summary>
        protected override void OnRun(RunParam<DocViewerArgs, Dictionary<MaterialData, int>> param)
        {

            OnLog(LogEventType.DebugLevel5, this.Text + " Debut.");

            OnStarted(Traduction.TradWord("Preparation de l'impression des documents."));

            _params = param;

            try
            {
                // Args is required, and an empty BradavanMaterialData is also rejected; both cases end
                // in OnAborted with the exception kept in Exceptions.
                if (_params.Args == null)
                {
                    throw new System.ArgumentNullException("Args nonDefinit");
                }

                if (_params.Args != null && _params.Args.BradavanMaterialData.Count > 0)
                {
                    // A fresh result dictionary is created on every run, so results from an
                    // earlier run are not carried over.
                    param.Result = new Dictionary<MaterialData, int>();
                  

                    this.NbTotal = _params.Args.BradavanMaterialData.Count;
                    // A value of -1 reports progress with no item number, before any material has
                    // been handled.
                    OnProgressChanged(-1, Traduction.TradWord(Text), null);

                    CreateDocToPrint();
                }
                else
                    throw new ArgumentOutOfRangeException("BradavanMaterialData est vide");
                OnLog(LogEventType.DebugLevel5, this.Text + " Fin.");

                OnCompleted(Traduction.TradWord("Termine."));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                OnLog(ex, "Erreur durant le traitement de " + this.Text + ".");
                OnAborted(ex);

            }
        }

        #endregion ApplicationProcess Members

    }
}
