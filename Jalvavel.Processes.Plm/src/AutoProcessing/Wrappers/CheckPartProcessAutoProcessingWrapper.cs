using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Cad;

namespace Jalvavel.Processes.Plm.AutoProcessing.Wrappers
{
    /// <summary>
    ///     <para> Processus automatique lançant la vérification des pièces.</para>
    /// </summary>
    internal class CheckPartProcessAutoProcessingWrapper : ApplicationProcess<CheckPartProcessAutoProcessingOptions, object>, IAutoAction
    {
        #region Variables

        /// <summary>
        ///     <para> Le nom du process. </para>
        /// </summary>
        private static String processName = "CheckPartProcess";

        /// <summary>
        ///     Le contexte de l'action sur les pièces.
        /// </summary>
        private IPartActionContext PartContext;

        /// <summary>
        ///     Les paramètres du process.
        /// </summary>
        private CheckPartProcessAutoProcessingOptions Options;

        /// <summary>
        ///     Process lancé par cette classe.
        /// </summary>
        private CheckPartProcess CheckPartProcess = null;

        /// <summary>
        ///     Le nombre d'éléments à vérifier.
        /// </summary>
        private int NbToCheck = 0;

        /// <summary>
        ///     La progression courante, en pourcentage.
        /// </summary>
        private Int32 CurrentProgress = -1;

        /// <summary>
        ///     Indique si le processus est en cours ou non.
        /// </summary>
        private bool IsBusy = false;

        /// <summary>
        ///     Les résultats produits par le processus lancé lors de cet essai.
        /// </summary>
        private UpdateData[] Datas;

        #endregion

        #region Constructor

        /// <summary>
        ///     <para> Initialise le processus avec les paramètres envoyés.</para>
        /// </summary>
        /// <param name="options"> <see cref="CheckPartProcessAutoProcessingOptions" /> : Les paramètres du process.</param>
        public CheckPartProcessAutoProcessingWrapper(CheckPartProcessAutoProcessingOptions options) : base()
        {
            Options = options;
            // The same context is held both here and in Options. UpdateRows reads it through
            // Options.
            PartContext = options.PartContext;
        }

        /// <summary>
        ///     <para> Initialise le processus avec le contexte <see cref="IPartActionContext" />.</para>
        /// </summary>
        /// <param name="partActionForm"> <see cref="IPartActionContext" /> : Le contexte de l'action.</param>
        public CheckPartProcessAutoProcessingWrapper(IPartActionContext partActionForm) : base()
        {
            PartContext = partActionForm;
            Options = new CheckPartProcessAutoProcessingOptions();
            Options.PartContext = partActionForm;
            // Without supplied options, the check defaults to the component level with the
            // Caleconnage filter. NoImport stays at -1, so parts come from the selection.
            Options.CheckPartLevel = CheckPartLevel.Part;
            Options.CheckPartFilter = CheckPartFilter.Caleconnage;
        }
        #endregion

        #region Methods, Process events

        private void hookEventHandlers(CheckPartProcess checkPart)
        {
            checkPart.Started += checkPart_Started;
            checkPart.ProgressChanged += checkPart_ProgressChanged;
            checkPart.Initializing += checkPart_Initializing;
            checkPart.Initialized += checkPart_Initialized;
            checkPart.Cancelled += checkPart_Cancelled;
            checkPart.Aborted += checkPart_Aborted;
            checkPart.Completed += checkPart_Completed;
            checkPart.Log += checkPart_OnLog;
        }

        private void unHookEventHandlers(CheckPartProcess checkPart)
        {
            checkPart.Started -= checkPart_Started;
            checkPart.ProgressChanged -= checkPart_ProgressChanged;
            checkPart.Initializing -= checkPart_Initializing;
            checkPart.Initialized -= checkPart_Initialized;
            checkPart.Aborted -= checkPart_Aborted;
            checkPart.Completed -= checkPart_Completed;
            checkPart.Log -= checkPart_OnLog;
        }
        #endregion

        #region Update methods

        /// <summary>
        ///     Récupère la liste des composants à tester.
        /// </summary>
        /// <returns>La liste des objets.</returns>
        private Row[] UpdateRows()
        {
            Int32 noImport = this.Options.NoImport;
            DataTable dataTable;
            // A positive import number takes priority over the selection. Zero or a negative
            // value, including the default of -1, falls through to the selected level.
            if (noImport > 0)
                dataTable = Part_Factory.GetPartInfoForElementList(noImport);
            else if (Options.PartContext.SelectedLevel.HasValue)
            {
                // The raw-material flag comes from the global parameter rather than from these
                // options.
                Boolean withRawMaterial = ValvoNia.Base.Param.bPreAssemblage;
                dataTable = Part_Factory.GetPartInfoForElementList(Options.PartContext.SelectedLevel.Value, Options.Ids, withRawMaterial);
            }
            else
                throw new InvalidOperationException();

            // A HashSet keeps each part id once, even when several element rows point to the same
            // part.
            var pceIds = new HashSet<Int32>();
            foreach (DataRow dataRow in dataTable.Rows)
                if (CanImport(dataRow))
                    pceIds.Add(dataRow["PCE_ID"].ToInt32(0));
            // At the component level of a selection, the caller's own Rows objects are kept and
            // filtered by the retained part ids. For an import or any other level, the parts are
            // loaded again from that id set.
            return noImport <= 0 && Options.PartContext.SelectedLevel == Level.Part ? Options.Rows.Where(r => pceIds.Contains(((Part_Row)r).PCE_ID.ToInt32(0))).ToArray() : Part_Factory.GetByIdList(pceIds).ToArray();
        }
        #endregion

        #region pas rangé

        /// <summary>
        ///     Indique si la pièce de la row doit être vérifiée.
        /// </summary>
        /// <param name="dr"> la row à contrôler.</param>
        private bool CanImport(DataRow dr)
        {
            ProcessingObject processing = this.Options.Processing;
            MasterPartState masterPartState = dr["FromMasterPce"].ToEnumType<MasterPartState>(default(MasterPartState));
            FinishedPieceState finishedPieceState = dr["PceFinitionState"].ToEnumType<FinishedPieceState>(default(FinishedPieceState));
            bool canImport = false;
            bool isOtherPart = true;
            // A part can be both finished and master. It is then kept if either of the two
            // switches is on.
            if (finishedPieceState == FinishedPieceState.Yes)
            {
                if (processing.ActiveOnFinishedParts)
                    canImport = true;
                isOtherPart = false;
            }
            if (masterPartState == MasterPartState.Yes)
            {
                if (processing.ActiveOnMasterParts)
                    canImport = true;
                isOtherPart = false;
            }
            // A part counts as "other" only when it is neither finished (open or closed) nor
            // master or reference. Missing states fall back to the enum defaults.
            if (isOtherPart && processing.ActiveOnOtherParts)
                canImport = true;
            return canImport;
        }
        #endregion

        #region Process Status

        /// <summary>
        ///     Met à jour la progression courante à partir du texte d'état.
        /// </summary>
        /// <param name="pProgress"> Le texte d'état.</param>
        private void UpdateStatut(String pProgress)
        {
            int startIndex = pProgress.IndexOf('[');
            int slashIndex = pProgress.IndexOf('/');
            // This reads the integer between '[' and the character just before '/' and scales it
            // by NbToCheck. For example, 10 out of 40 parts to check gives 25.
            double progress = (double)pProgress.Substring(startIndex + 1, slashIndex - startIndex - 2).Trim().ToInt32(0) / (double)this.NbToCheck * 100.0;
            // The percentage is truncated toward zero, so 33.9 becomes 33.
            this.CurrentProgress = (int)progress;
        }

        /// <summary>
        ///     Trace les événements de progression.
        /// </summary>
        private void checkPart_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only events reported at 100 percent are relayed. Overall progress is rebuilt from
            // the count in their status text rather than taken from e.Percent.
            if (e.Percent == 100)
            {
                this.UpdateStatut(e.StatusText);
                this.OnProgressChanged(this.CurrentProgress, e.StatusText);
            }
        }

        /// <summary>
        ///     Relaie les journaux de l'action.
        /// </summary>
        void checkPart_OnLog(object sender, LogEventArgs e)
        {
            base.OnLog(this, e);
        }

        /// <summary>
        ///     Les événements liés à la fin de l'action.
        /// </summary>
        void checkPart_Completed(object sender, CompletedEventArgs e)
        {
            // IsBusy is cleared on completion, abort and cancellation alike, so IsCurrentlyRunning
            // falls back to false however the check ends.
            IsBusy = false;
            OnCompleted(e.StatusText);
        }

        /// <summary>
        ///     Les événements liés au démarrage de l'action.
        /// </summary>
        void checkPart_Started(object sender, StartedEventArgs e)
        {
            // IsBusy is set only once the inner process reports that it has started, not when
            // OnRun begins.
            IsBusy = true;
            OnStarted(e.StatusText);
        }

        /// <summary>
        ///     Les événements liés à l'arrêt de l'action.
        /// </summary>
        void checkPart_Aborted(object sender, AbortedEventArgs e)
        {
            IsBusy = false;
            OnAborted(e.Exception);
        }

        /// <summary>
        ///     Les événements liés au cancel de l'action.
        /// </summary>
        void checkPart_Cancelled(object sender, CancelledEventArgs e)
        {
            IsBusy = false;
            OnCancelled(e.StatusText);
        }

        /// <summary>
        ///     Les événements liés à l'initialisation.
        /// </summary>
        void checkPart_Initialized(object sender, InitializedEventArgs e)
        {
            OnInitialized(e.StatusText);
        }

        /// <summary>
        ///     Les événements liés à la préparation de l'action.
        /// </summary>
        void checkPart_Initializing(object sender, InitializingEventArgs e)
        {
            OnInitializing(e.StatusText);
        }


        /// <summary>
        ///     Le nom du process.
        /// </summary>
        public override String Name => processName;
        /// <summary>
        /// The static name lets the exception text be built without an instance.
        /// </summary>
        public static String ProcessName => processName;

        /// <summary>
        ///     Retourne le Process en cours.
        /// </summary>
        public CheckPartProcess RunningCheckPartProcess => CheckPartProcess;

        /// <summary>
        ///     Retourne si le traitement est en cours.
        /// </summary>
        public new Boolean IsCurrentlyRunning => IsBusy;

        /// <summary>
        ///     Lance le traitement.
        /// </summary>
        void IAutoAction.Run()
        {
            // The explicit interface run goes through the base Run, which in turn calls OnRun.
            base.Run();
        }

        /// <summary>
        ///     Retourne les derniers résultats du Process.
        /// </summary>
        public UpdateData[] Results => Datas;
        #endregion

        #region Methods, de ShellProcess
        /// <summary>
        ///     <para> Méthode chargée d'éxecuter le process. </para>
        /// </summary>
        /// <param name="param">
        ///     <para> L'objet contenant les données transmises au process.</para>
        ///     <para> Le résultat du processs sera mis dans le champ <see cref="RunParam{TParam,TResult}.Result" />.</para>
        /// </param>
        protected override void OnRun(RunParam<CheckPartProcessAutoProcessingOptions, object> param)
        {
            // On vérifie d'abord que le moteur 3D est activé.
            if (!ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
                throw new CheckPartAutoProcessingException(ValvoNia.Base.Traduction.TradWord("NoEngineMsg"), null);

            // The parts are gathered before the check process is created, so a missing import or
            // selection fails here and no check process is started.
            Row[] rows = this.UpdateRows();
            // This must be set before the check runs, because progress events divide by it to turn
            // a part count into a percentage.
            this.NbToCheck = rows.Length;
            using (CheckPartProcess checkPart = new CheckPartProcess())
            {
                CheckPartArgs options = new CheckPartArgs(this.Options.CheckPartLevel, rows, this.Options.CheckPartFilter);
                // The running process is kept in a field so RunningCheckPartProcess can expose it
                // while Run is in progress.
                this.CheckPartProcess = checkPart;
                // Handlers are attached before Run, so its Started, progress and log events reach
                // this wrapper's listeners.
                this.hookEventHandlers(checkPart);
                this.Datas = checkPart.Run(options);
                this.unHookEventHandlers(checkPart);
                // A null result counts as zero processed parts, while NbTotal still reports every
                // part that was sent to the check.
                this.NbProcessed = this.Datas != null ? this.Datas.Length : 0;
                base.NbTotal = rows.Length;
                param.Result = this.Datas;
            }
        }
        #endregion
    }

    /// <summary>
    ///     <para> Les paramètres de configuration pour la Classe <see cref="CheckPartProcessAutoProcessingWrapper" />.</para>
    /// </summary>
    internal class CheckPartProcessAutoProcessingOptions
    {
        #region variables

        /// <summary>
        ///     <see cref= "Core.Base.Enums.CheckPartFilter" />.
        /// </summary>
        private CheckPartFilter _checkPartFilter;

        /// <summary>
        ///     <see cref="Core.Base.Enums.CheckPartLevel" />.
        /// </summary>
        private CheckPartLevel _checkPartLevel;

        /// <summary>
        ///     <see cref="Data.Row" />.
        /// </summary>
        private Row[] _rows;

        /// <summary>
        ///     Indices d'enregistrements dans la table de niveau courant.
        /// </summary>
        private HashSet<Int32> ids;

        /// <summary>
        ///     Numéro d'import à traiter.
        /// </summary>
        private Int32 _noImport = -1;

        /// <summary>
        ///     Le contexte de l'action sur les pièces.
        /// </summary>
        private IPartActionContext PartsContext;

        /// <summary>
        ///     Indique sur quelles pièces l'action est active.
        /// </summary>
        private ProcessingObject _processing;
        #endregion

        #region Properties

        /// <summary>
        ///     <para><see cref= "Core.Base.Enums.CheckPartFilter" />. </para>
        /// </summary>
        public CheckPartFilter CheckPartFilter
        {
            get
            {
                return _checkPartFilter;
            }
            set
            {
                _checkPartFilter = value;
            }
        }

        /// <summary>
        ///     <para><see cref="Core.Base.Enums.CheckPartLevel" />. </para>
        /// </summary>
        public CheckPartLevel CheckPartLevel
        {
            get
            {
                return _checkPartLevel;
            }
            set
            {
                _checkPartLevel = value;
            }
        }

        /// <summary>
        ///     <para>Les rows des composants. </para>
        /// </summary>
        public Row[] Rows
        {
            get
            {
                return _rows;
            }
            set
            {
                _rows = value;
            }
        }

        /// <summary>
        ///     <para> Les Id indexant <see cref="Rows" />.</para>
        /// </summary>
        public HashSet<Int32> Ids
        {
            get
            {
                return ids;
            }
            set
            {
                ids = value;
            }
        }

        /// <summary>
        ///     Le numéro d'import à traiter ; s'il est positif, seules les pièces de cet import sont traitées.
        /// </summary>
        public Int32 NoImport
        {
            get
            {
                return _noImport;
            }
            set
            {
                _noImport = value;
            }
        }

        /// <summary>
        ///     Le contexte de l'action sur les pièces.
        /// </summary>
        public IPartActionContext PartContext
        {
            get
            {
                return PartsContext;
            }
            set
            {
                PartsContext = value;
            }
        }

        /// <summary>
        ///     Indique sur quelles pièces l'action est active.
        /// </summary>
        public ProcessingObject Processing
        {
            get
            {
                return _processing;
            }
            set
            {
                _processing = value;
            }
        }
        #endregion
    }

    internal class CheckPartAutoProcessingException : BaseException
    {
        /// <summary>
        /// This prefix is translated once, when the type is first used, and the same text is then
        /// reused for every exception.
        /// </summary>
        private static string info = ValvoNia.Base.Traduction.TradWord("CheckPartAutoProcessingException") + ":'" + ValvoNia.Base.Traduction.TradWord(CheckPartProcessAutoProcessingWrapper.ProcessName) + "'" + Environment.NewLine;

        /// <summary>
        /// A null or empty message leaves only the prefix. The metadata argument is accepted but
        /// not passed to the base class.
        /// </summary>
        public CheckPartAutoProcessingException(string message = null, object metadata = null) : base(String.IsNullOrEmpty(message) ? info : info + message, ExceptionType.Critical)
        {
        }
    }
}
