/*
 * Runs a maintenance plan on a background thread. The recurring scheduler reaches it through
 * PerformReccuringTask, and a direct contract call reaches it through
 * PerformApplicationLevelMaintenancePlan. Both entry points check CanRun and then call AttemptRun,
 * which starts a new worker only when no earlier one is still alive. The worker copies the backup
 * path and history-day count from MaintenancePlanServiceParams into a MaintenancePlanProcess and
 * runs it. Configuration is loaded and saved through the base generic methods with that same
 * parameter type, and GetDiagnostic checks the backup folder and the history-day value.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using ValvoNia.Base.Enums;
using Data = NormeLin;
using Directory = System.IO.Directory;

namespace Jalvavel.MaintenancePlan
{
    /// <summary>
    /// A single instance serves every call, so the maintenancePlanThread field is shared by
    /// scheduled runs and contract calls alike.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MaintenancePlanService : TeldaRiaBase, SolveVanMaintenancePlanService
    {
        #region constructor
        public MaintenancePlanService()
        {
        }
        #endregion constructor
        #region Public Properties

        /// <summary>
        /// Get a value indicatin if the service needs to be granted with protection rights
        /// </summary>
        public override bool NeedProtection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get a value indicating a reccuring task is set in the service
        /// </summary>
        public override bool CanUseRecurrence
        {
            get
            {
                return true;
            }
        }

        protected override string ModuleName { get { return ResourceLoader.Lookup(39176); } }
        #endregion Public Properties


        #region Private Variables
        /// <summary>
        /// Holds the most recent worker; it is null before the first run and is replaced only after
        /// that worker has reached Stopped.
        /// </summary>
        private Thread maintenancePlanThread;
        #endregion

        #region Public Methods

        /// <summary>
        /// Get information about the service
        /// </summary>
        public override ServiceIdentity GetIdentity()
        {
            ServiceIdentity ret = base.GetIdentity();
            ret.ServiceContract = ServiceContractType.MaintenancePlanContract;
            Log.WriteLog(LogEventType.Debug, ret.ToString());
            return ret;
        }

        /// <summary>
        /// Execute the reccuring task
        /// </summary>
        public override void PerformReccuringTask()
        {
            Log.WriteLog(LogEventType.Information, ResourceLoader.Lookup(39270));
            if (!CanRun)
            {
                Log.WriteLog(LogEventType.Warning, ResourceLoader.Lookup(39356));
                return;
            }
            AttemptRun(false);
        }
        /// <summary>
        /// Load the configuration of the service with the parameters
        /// </summary>
        public override int LoadConfiguration()
        {
            Log.WriteLog(LogEventType.Information, ResourceLoader.Lookup(39373));
            return LoadConfiguration<MaintenancePlanServiceParams>();
        }

        /// <summary>
        /// Save the configuration
        /// </summary>
        public override bool WriteConfiguration()
        {
            Log.WriteLog(LogEventType.Information, ResourceLoader.Lookup(39400));
            return WriteConfiguration<MaintenancePlanServiceParams>();
        }

        /// <summary>
        /// Get diagnostic about the service
        /// </summary>
        public override ServiceDiagnostics GetDiagnostic()
        {
            ServiceDiagnostics ret = base.GetDiagnostic();
            // If Parameters is not a MaintenancePlanServiceParams, only the base diagnostic items
            // are returned.
            MaintenancePlanServiceParams maintenancePlanParameters = Parameters as MaintenancePlanServiceParams;
            if (maintenancePlanParameters != null)
            {
                try
                {
                    // There are three outcomes for the path: an existing folder the server knows
                    // adds a Warning that shows the recurrence interval, an existing but unknown
                    // folder adds an Error, and a missing folder adds a different Error.
                    if (Directory.Exists(maintenancePlanParameters.BackupPath))
                    {
                        if (Data.ConnexionManager.PlmMain.ServerKnowDirectory(maintenancePlanParameters.BackupPath))
                            ret.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Warning, string.Format(ResourceLoader.Lookup(38991), Parameters.RecurrenceInterval)));
                        else
                            ret.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, ResourceLoader.Lookup(39038)));
                    }
                    else
                        ret.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, ResourceLoader.Lookup(39047)));
                    // This check runs whatever the path result was, so a zero or negative day
                    // count adds its own Error next to any path item.
                    if (maintenancePlanParameters.BackupHistoryDay <= 0)
                        ret.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, ResourceLoader.Lookup(39117)));
                }
                catch
                {
                    // Any exception from the checks above is reduced to one Error item, so the
                    // diagnostic is still returned.
                    ret.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, ResourceLoader.Lookup(39708)));
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns Error without starting anything when CanRun is false; otherwise it returns
        /// AttemptRun's status, with mode true choosing the contract-call log messages.
        /// </summary>
        public PerformApplicationLevelMaintenancePlanStatus PerformApplicationLevelMaintenancePlan()
        {
            Log.WriteLog(LogEventType.Information, ResourceLoader.Lookup(39690));
            if (!CanRun)
            {
                Log.WriteLog(LogEventType.Warning, ResourceLoader.Lookup(39719));
                return PerformApplicationLevelMaintenancePlanStatus.Error;
            }
            return AttemptRun(true);
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The mode only selects log text. The result is InProgress when a new worker was started,
        /// OK when a previous worker is still alive and none is started, and Error when creating or
        /// starting the thread throws.
        /// </summary>
        private PerformApplicationLevelMaintenancePlanStatus AttemptRun(bool mode)
        {
            PerformApplicationLevelMaintenancePlanStatus ret = PerformApplicationLevelMaintenancePlanStatus.OK;
            try
            {
                // Only a state exactly equal to Stopped allows a restart; a worker in any other
                // state, such as Running, counts as busy.
                if (maintenancePlanThread == null || (maintenancePlanThread != null && maintenancePlanThread.ThreadState == ThreadState.Stopped))
                {
                    maintenancePlanThread = new Thread(new ThreadStart(Run));
                    // The worker formats and parses with ValvoNia.Base.Variables.Culture instead
                    // of the default culture a new thread gets.
                    maintenancePlanThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
                    maintenancePlanThread.Start();
                    if (mode)
                        Log.WriteLog(LogEventType.SpSystem, ResourceLoader.Lookup(39777));
                    else
                        Log.WriteLog(LogEventType.SpSystem, ResourceLoader.Lookup(39860));
                    // InProgress means a run was started in the background, not that it finished; the
                    // result of the plan itself is never reported here.
                    return PerformApplicationLevelMaintenancePlanStatus.InProgress;
                }
                // Reached only when a previous worker is still alive, so this call does no
                // maintenance work and returns OK.
                if (mode)
                    Log.WriteLog(LogEventType.SpSystem, ResourceLoader.Lookup(39872));
                else
                    Log.WriteLog(LogEventType.SpSystem, ResourceLoader.Lookup(39436));
                ret = PerformApplicationLevelMaintenancePlanStatus.OK;
            }
            catch (Exception ex)
            {
                // Only catches failures while creating or starting the thread; exceptions thrown
                // inside Run happen on the worker and do not reach this handler.
                Log.WriteLog(ex, ResourceLoader.Lookup(39496));
                ret = PerformApplicationLevelMaintenancePlanStatus.Error;
            }
            return ret;
        }
        private void Run()
        {
            // If the parameters are not a MaintenancePlanServiceParams, the worker ends at once
            // without running a plan.
            MaintenancePlanServiceParams p = Parameters as MaintenancePlanServiceParams;
            if (p != null)
            {
                MaintenancePlanProcess c = new MaintenancePlanProcess();
                c.BackupDirectory = p.BackupPath;
                c.HistoryDays = p.BackupHistoryDay;
                // Runs synchronously on the worker; when it returns the thread reaches Stopped,
                // which lets the next AttemptRun start a fresh one.
                c.Run();
            }
        }
        #endregion Private Methods
    }
}
