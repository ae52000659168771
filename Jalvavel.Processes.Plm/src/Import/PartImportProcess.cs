/*
 * Runs a part import as an application process: OnRun checks and stores the arguments, then
 * RunImport drives an import manager through ProjectImport and, depending on a flag that manager
 * reports, rebuilds the 3D assembly through Update3DAssy. The private steps reach the arguments
 * through the myParam field, so OnRun must set it before anything else runs. Progress and log
 * events from the import manager and from the 3D refresher are forwarded to the process's own
 * OnProgressChanged and OnLog. A cancel is checked after each step, and an exception raised inside
 * the run is logged and turned into an abort.
 */
using Core = ValvoNia;
using Data = NormeLin;
using System;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.ImportManager;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// Input for one run; the constructor presets LinkId to -1 and ExecutionMode to Synchro, so a
    /// caller that sets nothing gets a synchronous import with that link id.
    /// </summary>
    public class PartImportProcessArgs 
    {
        public PartImportProcessArgs()
        {
            this.LinkId = -1;
            this.ExecutionMode = Core.Base.Enums.ExecutionMode.Synchro;
        }
        public int LinkId { get; set; }
        public bool Restitution { get; set; }
        public Core.Base.Enums.ExecutionMode ExecutionMode { get; set; }
    }
    /// <summary>
    /// Carries no data; the run reports its outcome through logging and the status callbacks.
    /// </summary>
    public class PartImportProcessResult 
    { }
    public class PartImportProcess : ApplicationProcess<PartImportProcessArgs, PartImportProcessResult>
    {

        #region Members
        /// <summary>
        /// Set by OnRun and read by ProjectImport for LinkId, Restitution and ExecutionMode; it is
        /// null until the first run.
        /// </summary>
        private RunParam<PartImportProcessArgs, PartImportProcessResult> myParam;
        #endregion

        #region Properties 
        public override string Name
        {
            get { return "PLMImport"; }
        }
        public override string Text
        {
            get { return "PLM Import import"; }
        }
        #endregion

        #region Ctor
        public PartImportProcess()
        {

            CanCancel = true;
            TradStatus = false;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Returns true and reports the cancellation when the Cancel flag is set; RunImport uses it
        /// as a checkpoint after each step.
        /// </summary>
        private bool CheckCancel()
        {
            if (Cancel)
            {
                OnLog(Core.Base.Enums.LogEventType.Warning, Text + " Cancelled by user");
                OnCancelled();

                return (true);
            }

            return (false);
        }
        private void InitProcess()
        {
            NbProcessed = 0; 
        }
        private void RunImport()
        {
            bool DataCompareNeeded = false;

            OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("--------------------"));
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("-- {0} --", Traduction.TradWord("Part import")));
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("--------------------"));
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);

            // The returned id is the manager's NoImport after the import, and it is the link the
            // 3D update works on.
            int newLinkId = ProjectImport(out DataCompareNeeded);

            OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("{0}", Traduction.TradWord("Step completed")));

            // A cancel requested while the import ran skips the 3D update.
            if (CheckCancel())
                return;

            if (DataCompareNeeded)
            {
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("--------------------"));
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("-- {0} --", Traduction.TradWord("3D update")));
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("--------------------"));
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);

                Update3DAssy(newLinkId);

                OnLog(Core.Base.Enums.LogEventType.Debug, string.Empty);
                OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("{0}", Traduction.TradWord("Step completed")));

                // The result is ignored because nothing follows; a cancel here still logs the
                // warning and raises OnCancelled, and OnRun then stops without logging "done" or
                // calling OnCompleted.
                CheckCancel();
            }
        }
        #endregion

        #region Override base methods
        protected override void OnRun(RunParam<PartImportProcessArgs, PartImportProcessResult> param)
        {
            // ProjectImport would fail on myParam.Args without arguments, so the run is refused up
            // front; this throw comes before the try block, so it reaches the caller instead of
            // OnAborted.
            if (param.Args == null)
                throw new ArgumentNullException("param.Args");

            myParam = param;

            OnLog(Core.Base.Enums.LogEventType.Information, Text + " begins");
            this.OnStarted(Traduction.TradWord("Importation MFG en cours"));
            try
            {
                OnInitializing(Traduction.TradWord("Initialisation import"));
                InitProcess();

                RunImport();
                // IsBusy is false once a cancel has been raised in RunImport, so the completed
                // status is not reported on top of the cancelled one.
                if (!IsBusy)
                    return;

                OnLog(Core.Base.Enums.LogEventType.Information, Text + " done");
                OnCompleted(Traduction.TradWord( "Import OK"));
            }
            catch (Exception ex)
            {
                // Failures from any step, the import and the 3D update included, land here; the
                // run is logged and aborted rather than rethrown.
                OnLog(ex, "An error occured while executing " + Text + ". Type : Initialization");
                OnAborted(ex);
            }
        }
        #endregion

        #region Project import
        private int ProjectImport(out bool DataCompareNeeded)
        {
            int linkId = myParam.Args.LinkId;
            DataCompareNeeded = false;
            ProjectImportOptions o = new ProjectImportOptions();
            o.DataCompare = Core.Base.Enums.ProjectCompareMode.Colorisation;
            o.DrawingDispatching = false;

            o.CodePage = (Core.Base.Enums.CodePage)(-1);
            o.Restitution = myParam.Args.Restitution;

            o.AutoSetProfileGroup = true;
            o.DrillChecking = false;
            o.DrillCheckingGap = 0 ;
            ProjectImportManagerBase PartIpm = null;
            // Any mode other than Asynchro builds a fresh manager from the link id and options. In
            // Asynchro mode a subscriber to ProjectImportManagerRequired may supply the manager;
            // if none does, one is built as in the other case. LinkId is reassigned afterwards so
            // a supplied manager works on this run's link, while a supplied manager keeps its own
            // options, since o is not passed to it.
            if (myParam.Args.ExecutionMode != Core.Base.Enums.ExecutionMode.Asynchro) 
            {
                PartIpm = new ProjectImportManagerBase(linkId, o);
            }
            else
            {
                PartIpm = InitIpm();
                if (PartIpm == null)
                    PartIpm = new ProjectImportManagerBase(linkId, o);
                PartIpm.LinkId = linkId;
            }

                // Handlers are attached before StartImport so progress and log messages raised
                // during the import are forwarded.
                PartIpm.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(IpmProgressChanged);
                PartIpm.LogMessageAdded += new LogMessageAddedEventHandler(IpmLogMessageAdded);
                PartIpm.StartImport();
            // RunImport performs the 3D update when this flag is true, that is when the manager's
            // NeedRefresh3D is false after the import.
            DataCompareNeeded = !PartIpm.NeedRefresh3D;

            return PartIpm.NoImport;
        }
        /// <summary>
        /// Lets a host provide the import manager for asynchronous runs; the handler returns it,
        /// and a null return makes ProjectImport build its own.
        /// </summary>
        public event ProjectImportManagerRequiredEventHandler ProjectImportManagerRequired;
        private ProjectImportManagerBase InitIpm()
        {
            ProjectImportManagerBase ipm = null;
            // With no subscriber the method returns null.
            if (ProjectImportManagerRequired != null)
                ipm = ProjectImportManagerRequired();
            return (ipm);
        }
        #endregion

        #region Project Update
        private void Update3DAssy(int newLinkId)
        {
            // The refresher works at import level and is given the new link id and the current
            // company's ID together in one array.
            Refresh3D pRefresh3d = new Refresh3D(Core.Base.Enums.Refresh3DPartLevel.Import, new int[] { newLinkId, CurrentCompany.ID
    }, Data.Cam3DUpdateToolingsSource.Undefined, false);
            pRefresh3d.ProgressChanged += PRefresh3d_ProgressChanged;
            // NbTotal is read before Run, so this first line logs the count of items to refresh.
            OnLog(Core.Base.Enums.LogEventType.Information, "Re-calcul du 3D de l'assemblage [ " + pRefresh3d.NbTotal.ToString() + " ]");
            pRefresh3d.Run();
            // Verified is processed minus errors; for 10 processed with 2 errors the line reads 8
            // ver. / 2 err.
            OnLog(Core.Base.Enums.LogEventType.Information, "Re-calcul du 3D de l'assemblage [ " + (pRefresh3d.NbProcessed - pRefresh3d.NbError).ToString() + " ver. / " + pRefresh3d.NbError.ToString() + " err. ]");
        }
        #endregion

        #region Events manage
        private void IpmProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // UserState becomes the status text through Convert.ToString, which yields an empty
            // string for null.
            OnProgressChanged(e.ProgressPercentage, Convert.ToString(e.UserState));
        }
        private void IpmLogMessageAdded(object sender, LogMessageAddedEventArgs e)
        {
            // Manager messages are logged at Debug level with a prefix marking them as coming from
            // the import.
            OnLog(Core.Base.Enums.LogEventType.Debug, string.Format("En import : {0}", e.LogMessage));
        }
        private void PRefresh3d_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Refresher progress goes to the same OnProgressChanged as the import's, so both steps
            // report through one progress channel.
            OnProgressChanged(e.Percent, e.StatusText);
        }
        #endregion

        #region Dispose
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
