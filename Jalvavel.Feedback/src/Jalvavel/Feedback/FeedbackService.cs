/*
 * Runs the Feedback module as a single-instance WCF service. It loads and saves
 * FeedbackServiceParams, reports licensing diagnostics, and starts FeedbackProcess.Run on a
 * background thread, either from the recurring schedule or on demand through ForceDataCollection.
 * AttemptRun holds attemptLock so only one collector thread it starts is alive at a time. Before
 * starting that thread, SnitchLicenceToCloud fetches a licence update and posts the result to the
 * cloud; the result arrives through the ManageFetchLicenceUpdate callback into the shared
 * cloudLicenceUpdateStatus and updateErrorMessage fields. Snitch2Cloud separately sends a tenant
 * record with execution-history details after a non-Critical diagnostic and after each successful
 * SetConfiguration.
 */
using Jalvavel.AzClient.Client;
using PelneRen.Client;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using VelviLor;
using VelviLor.Enforcers;
using Licensing = VelviLor;
using Jalvavel.Processes.Base.AzClient;
using Jalvavel.Processes.Plm.Feedback;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using System;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;

namespace Jalvavel.Feedback
{
    /// <summary>
    /// With a single instance, every client call and the recurring task share this object, so
    /// consumerThread, attemptLock and the licence-status fields are shared state across concurrent
    /// calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FeedbackService : TeldaRiaBase, SolveVanFeedbackService
    {
        #region Var

        // Title
        public const string ServiceName = "Jalvavel.FeedbackService";

        /// <summary>
        /// The collector thread last started by AttemptRun; it is null until the first run and is
        /// replaced only after the previous thread has finished.
        /// </summary>
        private Thread consumerThread = null;
        /// <summary>
        /// Guards the check-and-start of consumerThread so two concurrent callers cannot both start
        /// a collector.
        /// </summary>
        private object attemptLock = new object();
        #region ServiceBase required declaration
        public override bool NeedProtection { get { return true; } }
        public override bool CanUseRecurrence { get { return true; } }

        protected override string ModuleName { get { return "Feedback"; } }
        #endregion

        /// <summary>
        /// Message from the latest licence fetch, written by FetchUpdateLicence or by the
        /// ManageFetchLicenceUpdate callback, then logged and posted by SnitchLicenceToCloud.
        /// </summary>
        private string updateErrorMessage = string.Empty;
        /// <summary>
        /// Callback handed to PerformFetchUpdates; it points at ManageFetchLicenceUpdate.
        /// </summary>
        private Action<LicenceUpdateStatus, string, string> handleFetchUpdatesErrors;
        /// <summary>
        /// Outcome of the latest licence fetch; it is reset to Unknow at the start of every
        /// FetchUpdateLicence and stays Unknow unless the callback reports a status.
        /// </summary>
        private SpAzClientHelper.CloudLicenceUpdateStatus cloudLicenceUpdateStatus;

        #endregion

        #region Constructor
        /// <summary>
        /// general constructor
        /// </summary>
        public FeedbackService()
        {
            // Built once here so the same delegate instance is passed to every licence fetch.
            this.handleFetchUpdatesErrors = new Action<LicenceUpdateStatus, string, string>(ManageFetchLicenceUpdate);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// class to retrieve service identity
        /// </summary>
        /// <returns></returns>
        public override ServiceIdentity GetIdentity()
        {
            var identity = base.GetIdentity();

            // Marks the identity as exposing the Feedback contract before it is returned to the
            // caller.
            identity.ServiceContract = ServiceContractType.FeedbackContract;
            Log.WriteLog(LogEventType.Trace, identity.ToString());

            return identity;
        }
        /// <summary>
        /// class that load configuration
        /// </summary>
        /// <returns></returns>
        public override int LoadConfiguration()
        {
            Log.WriteLog(LogEventType.Debug, "LoadConfiguration");

            // The type argument makes the base class read the settings into a
            // FeedbackServiceParams, which later code casts parameters back to.
            return base.LoadConfiguration<FeedbackServiceParams>();
        }
        /// <summary>
        /// class that write configuration
        /// </summary>
        /// <returns></returns>
        public override bool WriteConfiguration()
        {
            Log.WriteLog(LogEventType.Debug, "WriteConfiguration");
            return base.WriteConfiguration<FeedbackServiceParams>();
        }
        /// <summary>
        /// class that emit diagnotic code and fix it
        /// </summary>
        /// <returns></returns>
        public override ServiceDiagnostics GetDiagnostic()
        {
            var diag = base.GetDiagnostic();
            // Version is set to 0.0.0 here; SpecificProtectionReset treats 0.0.0 as unset and
            // replaces it with the runtime version.
            Variables.VersionApplication = new Version(0, 0, 0);
            Variables.ModuleName = "Feedback";


            // A warning is added only when Manager is already initialised, a non-blank
            // ProtectionKeyServer is configured, and Manager.SerialNumber differs from it; a blank
            // server or an uninitialised Manager never warns.
            if (!(!Manager.Initialized || (string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer) || Manager.SerialNumber == parameters.ProtectionKeyServer)))
            {
                Log.WriteLog(LogEventType.Error, Act.SERVICE_ERROR_LICENSING, Act.ACTION_RESET);
                diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Warning, Act.SERVICE_ERROR_LICENSING));
            }


            // Licensing is initialised lazily: a blank ProtectionKeyServer falls back to
            // RMSUnifiedHelper.LocalLS, and any exception from InitLicensing is caught and
            // recorded as a Critical item instead of failing the diagnostic.
            if (!Manager.Initialized)
            {
                try
                {
                    Manager.InitLicensing(string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer) ? RMSUnifiedHelper.LocalLS : parameters.ProtectionKeyServer);
                    Log.WriteLog(LogEventType.Information, Act.NOTICE_PROTECTION_INITIALIZED, Act.ACTION_RESET);
                    diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, Act.NOTICE_PROTECTION_INITIALIZED));
                }
                catch
                {
                    Log.WriteLog(LogEventType.Error, Act.NOTICE_PATH_NOT_EXIST, Act.ACTION_RESET);
                    diag.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Critical, Act.NOTICE_PATH_NOT_EXIST));
                }
            }


            // The cloud report is skipped when the collected diagnostics end up Critical, for
            // example after a failed licensing initialisation if that item sets the overall
            // status.
            if (diag.OveralStatus != ServiceDiagnosticStatus.Critical)
            {
                Snitch2Cloud();
            }

            return diag;
        }

        /// <summary>
        /// class that setup processus and recurrence
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public override bool SetConfiguration(object config)
        {
            var configured = base.SetConfiguration(config);

            // The execution-history report is sent after each successful configuration, so the
            // cloud receives the current settings and schedule summary; a failed SetConfiguration
            // sends nothing.
            if (configured)
            {
                Snitch2Cloud();
            }

            //return
            return configured;
        }

        /// <summary>
        /// method that run in recurence
        /// </summary>
        public override void PerformReccuringTask()
        {
            Log.WriteLog(LogEventType.Debug, "PerformReccuringTask");
            // CanRun comes from the base class; when it is false, the recurring run is logged and
            // dropped, not deferred.
            if (!CanRun)
            {
                Log.WriteLog(LogEventType.Error, "Service is unprotected : Reccuring tasks disallowed");
                return;
            }

            // The false argument marks this as a scheduled run, which only changes the log
            // messages in AttemptRun.
            AttemptRun(false);
        }

        /// <summary>
        /// Force a cron task (method for SolveVanFeedbackService contract)
        /// </summary>
        /// <returns></returns>
        public int ForceDataCollection()
        {
            Log.WriteLog(LogEventType.Debug);
            //Check if service can run
            if (!CanRun)
            {
                Log.WriteLog(LogEventType.Error, "Service is unprotected : Running tasks disallowed");
                return -1;
            }

            // Returns AttemptRun's code: 0 when a collector was started and 1 when one was already
            // running; the -1 above means the service may not run.
            return AttemptRun(true);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// method for execute a thread
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private int AttemptRun(bool mode)
        {
            FeedbackServiceParams parameter;
            // Inside the lock, the licence fetch runs synchronously before the thread starts, so a
            // concurrent caller waits for it and then sees the new thread as alive.
            lock (attemptLock)
            {
                // A new collector starts when none was ever started or the previous one has ended;
                // a live thread makes the call return 1 after only logging.
                if (consumerThread == null || !consumerThread.IsAlive)
                {
                    SnitchLicenceToCloud();
                    consumerThread = new Thread(FeedbackProcess.Run);
                    // The collector thread uses Variables.Culture rather than the calling thread's
                    // culture.
                    consumerThread.CurrentCulture = Variables.Culture;
                    // The parameters go to FeedbackProcess.Run as its thread argument; the as-cast
                    // yields null if parameters is not a FeedbackServiceParams.
                    consumerThread.Start(parameter = (parameters as FeedbackServiceParams));
                    if (mode)
                    {
                        Log.WriteLog(LogEventType.Information, "Starting collector process forced");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, "Starting collector process");
                    }

                    return 0;
                }
                else
                {
                    if (mode)
                    {
                        Log.WriteLog(LogEventType.Information, "Collector process is already running.");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, "Cronjob is bypassed cause Collector process is already running.");
                    }

                    return 1;
                }
            }


        }

        /// <summary>
        /// Repeats the licensing checks of GetDiagnostic, recording items only when svcDiag is
        /// given, and returns whether Manager ended up initialised, so an InitLicensing failure
        /// returns false.
        /// </summary>
        protected override bool SpecificProtectionReset(ServiceDiagnostics svcDiag = null)
        {
            // 0.0.0 is the value GetDiagnostic sets; here it is replaced with the running CLR
            // version from Environment.Version, while any other version is kept.
            if (Variables.VersionApplication == new Version(0, 0, 0))
            {
                Variables.VersionApplication = Environment.Version;
            }
            Variables.ModuleName = "Feedback";
            if (!(!Manager.Initialized || (string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer) || Manager.SerialNumber == parameters.ProtectionKeyServer)))
            {
                Log.WriteLog(LogEventType.Error, Act.SERVICE_ERROR_LICENSING, Act.ACTION_RESET);
                svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Warning, Act.SERVICE_ERROR_LICENSING));
            }


            if (!Manager.Initialized)
            {
                try
                {
                    Manager.InitLicensing(string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer) ? RMSUnifiedHelper.LocalLS : parameters.ProtectionKeyServer);
                    Log.WriteLog(LogEventType.Information, Act.NOTICE_PROTECTION_INITIALIZED, Act.ACTION_RESET);
                    svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, Act.NOTICE_PROTECTION_INITIALIZED));
                }
                catch
                {
                    Log.WriteLog(LogEventType.Error, Act.NOTICE_PATH_NOT_EXIST, Act.ACTION_RESET);
                    svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Critical, Act.NOTICE_PATH_NOT_EXIST));
                }
            }


            return Manager.Initialized;
        }



        /// <summary>
        /// Sends a TENANT record carrying one EXECUTE_HIST for the current customer. Nothing is
        /// sent when Manager is not initialised or Param.TestEnv is set, and any exception is
        /// logged rather than thrown, so callers such as GetDiagnostic are not interrupted.
        /// </summary>
        private void Snitch2Cloud()
        {
            if (Manager.Initialized)
            {
                if (Param.TestEnv)
                {
                    Log.WriteLog(LogEventType.Information, $"Cloud's account desactivated", $"Feedback", $"Remark: parameter.TestEnv");
                    return;
                }
                try
                {
                    Log.WriteLog(LogEventType.Information, $"Snitch cloud and send plm execution history for {Manager.CustomerName}", "Feedback", "");

                    var tier = CloudConnectionVariant.Prod;
                    // The command line selects the cloud tier: "-umz" picks the development account and takes
                    // priority over "-core", which picks the test account; otherwise production is used.
                    if (Environment.CommandLine.IndexOf("-umz", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        tier = CloudConnectionVariant.Dev;
                    }
                    else if (Environment.CommandLine.IndexOf("-core", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        tier = CloudConnectionVariant.Test;
                    }

                    if (tier != CloudConnectionVariant.Prod)
                    {
                        // A non-production tier is logged at Error level so its use stands out in
                        // the log.
                        Log.WriteLog(LogEventType.Error, "Current Cloud's stack used is => " + tier.ToString(), "Feedback", "");

                    }

                    // EXH_DLL_VER below takes the version of the first loaded assembly whose full
                    // name contains this looked-up string; with no match it stays null because of
                    // the ?. operator.
                    var lmiApp = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.Contains(UnifiedPLM.GetString(97)));
                    var lmiVersion = lmiApp.FirstOrDefault();

                    // EXH_PLM_VER uses the entry assembly's informational version, formatted with
                    // a looked-up pattern, when that attribute exists, and otherwise falls back to
                    // the assembly version.
                    var attrs = Variables.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                    var executehist_model = new Az.Model.EXECUTE_HIST()
                    {
                        EXH_DLL_VER = lmiVersion?.GetName().Version.ToString(),
                        EXH_PLM_VER = attrs == null || attrs.Length == 0
                           ? Variables.GetEntryAssembly().GetName().Version.ToString()
                           : string.Format(UnifiedPLM.GetString(98), ((AssemblyInformationalVersionAttribute)attrs[0]).InformationalVersion),
                        EXH_OS_VER = Environment.OSVersion.VersionString,
                        EXH_SQL_VER = Variables.SQLVersion,
                        EXH_SVR_GEO = string.Format("{0} {1}", System.Globalization.RegionInfo.CurrentRegion.EnglishName, System.TimeZone.CurrentTimeZone.StandardName),
                        EXH_SVR_LNG = System.Threading.Thread.CurrentThread.CurrentCulture.EnglishName,
                        EXH_SVR_ID = Env.MachineID,
                        EXH_DATE_START = DateTime.UtcNow,
                        EXH_RECUR = Parameters.ScheduleSummary,
                    };

                    // TEN_USE_METRIC is 1 when Param.Unite is Metric and 0 for any other unit; the
                    // history start and both tenant timestamps are taken in UTC.
                    var tenant = new Az.Model.TENANT
                    {
                        TEN_NAM = Manager.CustomerName,
                        EXECUTE_HIST = executehist_model,
                        TEN_USE_METRIC = Param.Unite == Unite.Metric ? (byte)1 : (byte)0,
                        DATM = DateTime.UtcNow,
                        DATC = DateTime.UtcNow
                    };

                    // The proxy is set or cleared on every send, so it follows the current
                    // parameters: a non-blank ProxyUser in FeedbackServiceParams sets it, and a
                    // null password is passed as empty.
                    if (parameters is FeedbackServiceParams && !string.IsNullOrWhiteSpace((parameters as FeedbackServiceParams).ProxyUser))
                    {
                        FeedbackServiceParams excelConversionParams = (parameters as FeedbackServiceParams);
                        SnitchQueueHelper.SetProxy(excelConversionParams.ProxyUser, excelConversionParams.ProxyPassword ?? string.Empty);
                    }
                    else
                    {
                        SnitchQueueHelper.ClearProxy();
                    }

                    // The tier chosen from the command line decides which cloud account receives
                    // the record.
                    SnitchQueueHelper.SendExecuteHistory(tenant, tier);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, $"Snitch cloud and send plm execution history", "Feedback", true);
                }
            }
        }

        /// <summary>
        /// Fetches a licence update and posts its status and message. It refreshes the protection
        /// tables when the status is OK, and posts the licence snitch when the licence was updated
        /// or SpAzClientHelper reports that no licence is needed. The inner catch logs fetch and
        /// post failures; the outer one logs anything else.
        /// </summary>
        private void SnitchLicenceToCloud()
        {
            if (Manager.Initialized)
            {
                try
                {
                    Log.WriteLog(LogEventType.Information, $"Snitch current licensing to Cloud for {Manager.CustomerName}", "Licence", "");
                    try
                    {
                        FetchUpdateLicence();
                        Log.WriteLog(LogEventType.Information, updateErrorMessage, "Licence", "");

                        SpAzClientHelper.PostPlmLicenceFetchResult(SpAzClientHelper.CloudProgramSource.Feedback_Service,
                         cloudLicenceUpdateStatus,
                         updateErrorMessage);
                        // Only a StatusOk callback yields OK; AlreadyUpToDate maps to NoUpdate, so
                        // it neither refreshes the tables nor by itself triggers the snitch.
                        bool licenceUpdated = cloudLicenceUpdateStatus == SpAzClientHelper.CloudLicenceUpdateStatus.OK;
                        if (licenceUpdated)
                        {
                            UpdateLicenceModules();
                        }


                        if (licenceUpdated || !SpAzClientHelper.IsPlmLicenceNeeded())
                        {
                            SpAzClientHelper.PostPlmLicenceSnitch(SpAzClientHelper.CloudProgramSource.Feedback_Service);
                        }
                    }
                    catch (Exception ex)
                    {

                        Log.WriteLog(ex, "SnitchCloud licence fetch ");
                    }

                    Log.WriteLog(LogEventType.Information, $"End of {"Licence"}", "", "");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, $"SnitchCloud licence", "Licence", true);
                }
            }
        }

        private void UpdateLicenceModules()
        {
            //Update all ProtectionManagers
            var dal = new DataBaseSourceModule();
            dal.UpdateTableWithProtectManager();
        }
        /// <summary>
        /// Sets updateErrorMessage on each failure path: SERVICE_ERROR_LICENSING without
        /// initialised licensing, NOTICE_PATH_NOT_EXIST without an enforcement helper,
        /// ERROR_SENTINEL when the helper is not an LDKHelper, ERROR_GLOBAL when
        /// PerformFetchUpdates returns false, or the exception text. It returns true only when
        /// PerformFetchUpdates returns true.
        /// </summary>
        private bool FetchUpdateLicence()
        {
            bool updatedByCloud = false;

            cloudLicenceUpdateStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Unknow;
            if (!Manager.Initialized)
            {
                updateErrorMessage = Act.SERVICE_ERROR_LICENSING;
            }
            else
            {
                var enforcer = Manager.EnforcementHelper;
                if (enforcer == null)
                {
                    updateErrorMessage = Act.NOTICE_PATH_NOT_EXIST;
                }
                else
                {
                    try
                    {
                        var ldkHelper = enforcer as Licensing.LDKHelper;
                        if (ldkHelper != null)
                        {
                            // If the callback runs during this call, it sets the status and
                            // message; a false return then overwrites the message with
                            // ERROR_GLOBAL.
                            if (!ldkHelper.PerformFetchUpdates(this.handleFetchUpdatesErrors))
                            {
                                updateErrorMessage = Act.ERROR_GLOBAL;
                            }
                            else
                            {
                                updatedByCloud = true;
                            }
                        }
                        else
                        {
                            updateErrorMessage = Act.ERROR_SENTINEL;
                        }
                    }
                    catch (Exception ex)
                    {
                        updateErrorMessage = "An exception happened with SnitchCloud licence fetch :" + ex.Message;
                    }
                }
            }
            return updatedByCloud;
        }

        /// <summary>
        /// Translates the fetch status into the cloud status enum, turning any unlisted status into
        /// Unknow, and always replaces updateErrorMessage with the supplied message, even on
        /// success.
        /// </summary>
        private void ManageFetchLicenceUpdate(LicenceUpdateStatus status, string licenseString, string errorMessage)
        {
            switch (status)
            {
                case LicenceUpdateStatus.StatusOk:
                    cloudLicenceUpdateStatus = SpAzClientHelper.CloudLicenceUpdateStatus.OK;
                    break;

                case LicenceUpdateStatus.AlreadyUpToDate:
                    cloudLicenceUpdateStatus = SpAzClientHelper.CloudLicenceUpdateStatus.NoUpdate;
                    break;

                case LicenceUpdateStatus.UpdateFailed:
                    cloudLicenceUpdateStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Error;
                    break;

                default:
                    cloudLicenceUpdateStatus = SpAzClientHelper.CloudLicenceUpdateStatus.Unknow;
                    break;
            }

            updateErrorMessage = errorMessage;
        }
        #endregion

    }
}
