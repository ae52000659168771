/*
 * Hosts a single shared service instance that starts side services, runs a recurring interface
 * process on a worker thread, and reacts to message-broker and machine events. Initialize creates
 * one cancellation source and starts two long-running hosting tasks from it: a self-hosted Web
 * API, started only when WebApi links exist, and a SignalR web app. If the RabbitMQ settings load,
 * it also registers the backup, feedback, service-request and service-config consumers. It then
 * registers Rensaren machines and exports macro buffers. PerformReccuringTask goes through
 * AttemptRun, which keeps at most one RunInterfaceServiceProcess thread alive; that thread runs
 * the interface process in a separate domain, reconciles workstation alarms into SignalR
 * broadcasts, retries broker registration and posts built CAM files through the feedback consumer.
 * QueryStop sets stop flags before tearing the consumers down, so later runs and registrations do
 * nothing.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Owin.Hosting;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.TaskQueue;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Handling;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.InterfaceService;
using Jalvavel.Processes.Plm.Macro;
using Jalvavel.Processes.Plm.RensarenEvent;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using Swashbuckle.Application;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Xml.Linq;
using Core = ValvoNia;
using Data = NormeLin;
using Debugger = System.Diagnostics.Debugger;
using Usinage = ValvoNia.Base.Enums.Usinage;


namespace Jalvavel.InterfaceService
{
    // ATTENTION : définissez InstanceContextMode sur Single pour qu'une instance unique de service soit utilisée pour gérer toutes les requêtes, et sur PerSession pour avoir une instance séparée pour chaque session de connexion.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class InterfaceService : TeldaRiaBase, SolveVanInterfaceService
    {
        #region "Déclarations de variables privées"

        /// <summary>
        /// Static suffix shared by the Web API base URI and its HTTP ACL reservation, so the
        /// registered path and the hosted path use the same value.
        /// </summary>
        private static string baseUriSuffix = l.br(3584);

        /// <summary>
        /// Worker thread for RunInterfaceServiceProcess; AttemptRun only replaces it, under
        /// attemptLock, when it is null or has finished, so runs never overlap.
        /// </summary>
        private Thread runThread;

        public const string ServiceName = "Jalvavel.InterfaceService";

        /// <summary>
        /// Created cold by GetConfiguredWebApisTask and started in Initialize; it stays null when
        /// no WebApi link exists.
        /// </summary>
        private Task webAPI = null;
        private Task signalRWebApp = null;

        /// <summary>
        /// One source shared by the Web API and SignalR hosting tasks; both poll its token every
        /// 500 ms, so cancelling it ends both hosting loops and disposes their servers.
        /// </summary>
        private CancellationTokenSource cancelTknSrc = null;
        /// <summary>
        /// Set by the SignalR task only after WebApp.Start succeeds; it becomes
        /// InterfaceServiceProcessArgs.CheckAlarms, so alarm reconciliation and broadcasting stay
        /// off until the hub is hosted.
        /// </summary>
        private bool signalRStarted = false;
        /// <summary>
        /// Set once in Initialize when the broker configuration loads; it gates the first consumer
        /// registration and the reconnect attempt at the end of each run.
        /// </summary>
        private bool rabbitMQServerDefined = false;
        /// <summary>
        /// Serializes the check-and-start of runThread in AttemptRun, so two recurrence ticks
        /// cannot both see a dead thread and start two workers.
        /// </summary>
        private object attemptLock = new object();
        /// <summary>
        /// Guards pendingWsAlarmList and publishedWsAlarmList while a run compares, publishes and
        /// removes alarms.
        /// </summary>
        private object alarmLock = new object();

        /// <summary>
        /// Backup queue consumer; it is non-null only between a RegisterBackupConsumer call and
        /// UnregisterBackupConsumer.
        /// </summary>
        private BackupConsumer backupConsumer;
        /// <summary>
        /// Starts true and then holds the result of RegisterConsummer; it is reported by
        /// GetDiagnostic, and once false RegisterBackupConsumer creates nothing until a run resets
        /// it.
        /// </summary>
        private bool allowBackupRegister = true;
        /// <summary>
        /// Once true, AttemptRun returns OK without starting a thread and a run already queued
        /// returns early; nothing in this class sets it back to false.
        /// </summary>
        private bool queryStop = false;

        private FeedbackConsumer feedbackConsumer;
        /// <summary>
        /// Also acts as the broker health flag: it gates the service-request and config consumers
        /// and the handling pass, and while false each run tries a full broker reconnect.
        /// </summary>
        private bool allowFeedbackRegister = true;

        /// <summary>
        /// Consumer of service-configuration commands; it is registered only after the feedback
        /// consumer registered successfully.
        /// </summary>
        private ServiceMessageConsumer feedbackConfig;
        
        /// <summary>
        /// Alarms returned by the process that are not sent yet, either because their delay has not
        /// elapsed or because the SignalR send failed; retried on each run.
        /// </summary>
        private WsAlarmList pendingWsAlarmList;
        /// <summary>
        /// MemoryCache keyed by GetAlarmKey, created on the first publish; each entry expires 3600
        /// s after it is set, and a key found here is not queued again.
        /// </summary>
        private ObjectCache publishedWsAlarmList;

        /// <summary>
        /// Consumer of service requests; it is registered only while feedback registration is
        /// allowed.
        /// </summary>
        private ServiceMessageConsumer serviceRequestConsumer;
        /// <summary>
        /// Incremented at the start of every run, including runs that return early, and passed to
        /// the process as RecurrenceCount.
        /// </summary>
        private int recurrenceCount = 0;
        /// <summary>
        /// Last read of available handling rows; both the run's handling pass and the feedback
        /// handler reassign it.
        /// </summary>
        private Handling_Table handlingTable;

        /// <summary>
        /// Reader for the grouped CAM file of one piece; it is opened and closed within each piece
        /// iteration, so it is null between iterations.
        /// </summary>
        private StreamReader camFic;

        /// <summary>
        /// Stays null when no workstation row has a parseable IP address; UnregisterRensarenMessage
        /// checks for that.
        /// </summary>
        private RensarenEventsManager rensarenEventsManager;

        /// <summary>
        /// Both are assigned inside the Web API hosting task, not in Initialize, so they are null
        /// until that task runs.
        /// </summary>
        private Uri baseURI;
        private HttpSelfHostConfiguration selfHostConfig;

        /// <summary>
        /// Filled by the Web API task with each plugin that WebApiHelper.TryAddLinkObject accepted,
        /// together with the assembly it came from.
        /// </summary>
        private List<ILinkWebApi> apiPluginsList = null;
        private List<Assembly> controllerAssemblies = null;
        #endregion "Déclarations de variables privées"

        #region "Propriétés publiques"



        public override bool NeedProtection { get { return true; } }
        public override bool CanUseRecurrence { get { return true; } }

        protected override string ModuleName { get { return l.br(7375); } }

        /// <summary>
        /// Returns the current consumer, which is null between UnregisterFeedbackConsumer and a
        /// successful RegisterFeebackConsumer.
        /// </summary>
        internal FeedbackConsumer FeedbackConsumer { get { return feedbackConsumer; } }
        #endregion "Propriétés publiques"

        //----------------- SecureService INTERFACE

        #region SecureService routine Methods

        public override ServiceIdentity GetIdentity()
        {
            // Takes the identity built by the base class, logs it, and stamps the interface
            // contract type on it before returning it.
            ServiceIdentity result = base.GetIdentity();
            Core.Base.Log.WriteLog(LogEventType.Error, result.ToString(), "");
            result.ServiceContract = ServiceContractType.InterfaceServiceContract;
            return result;
        }

        public override void PerformReccuringTask()
        {
            // When the service cannot run and no stop was requested, this returns; once a stop is
            // requested AttemptRun is still called but returns at once.
            Core.Base.Log.WriteLog(LogEventType.Debug, l.br(7813), "");

            if (!CanRun && !queryStop)
            {
                Core.Base.Log.WriteLog(LogEventType.Trace, l.br(7867), "");
                return;
            }

            AttemptRun(false);
        }

        public override int LoadConfiguration()
        {
            Core.Base.Log.WriteLog(LogEventType.Debug, l.br(8035), "");
            // The generic overload binds the stored configuration to InterfaceServiceParams, the
            // type the rest of this class expects in Parameters.
            return LoadConfiguration<InterfaceServiceParams>();
        }

        public override bool WriteConfiguration()
        {
            // Both consumers are recreated before the parameters are written, so re-registration
            // uses the Parameters object as it stands at this point.
            ChangeBackupConsumer();

            Core.Base.Log.WriteLog(LogEventType.Debug, l.br(7966), "");
            ChangeFeedbackConsumer();

            return WriteConfiguration<InterfaceServiceParams>();
        }

        public override ServiceDiagnostics GetDiagnostic()
        {
            // Adds items only when Parameters is InterfaceServiceParams; otherwise the base
            // diagnostics come back unchanged.
            ServiceDiagnostics serviceDiagnostics = base.GetDiagnostic();
            if (Parameters is InterfaceServiceParams)
            {
                try
                {
                    // The backup and feedback items read the allow flags, which hold the outcome
                    // of the last registration attempt and are false after QueryStop.
                    if (allowBackupRegister)
                        serviceDiagnostics.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, string.Format(l.br(6629))));
                    else
                        serviceDiagnostics.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, string.Format(l.br(6532))));

                    //check log connection
                    if (allowFeedbackRegister)
                    {
                        serviceDiagnostics.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, string.Format(l.br(6574))));

                        // The base-directory write test runs only when feedback registration is
                        // allowed.
                        CheckBaseDirectoryAccess(serviceDiagnostics);
                    }
                    else
                    {
                        serviceDiagnostics.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, string.Format(l.br(6578))));
                    }
                }
                catch
                {
                    // Any exception while building the items becomes a single error entry; items
                    // added before the exception remain in the list.
                    serviceDiagnostics.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, l.br(6744)));
                }
            }

            return serviceDiagnostics;
        }

        protected override bool SpecificProtectionReset(ServiceDiagnostics svcDiag = null)
        {
            // Resets the application version to 0.0.0 and sets the module name before the
            // licensing check.
            Variables.VersionApplication = new Version(0, 0, 0);
            Variables.ModuleName = l.br(6778);

            // When licensing is already initialized against a different server than the configured
            // one, this reports an error item but returns Manager.Initialized, which is true in
            // this branch.
            if (Manager.Initialized)
                if ((!string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer))
                   && (Manager.SerialNumber != parameters.ProtectionKeyServer))
                {
                    Core.Base.Log.WriteLog(LogEventType.Trace, l.br(6782), l.br(6878));
                    svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, l.br(6782)));
                    return Manager.Initialized;
                }

            //process server URL only for initial creation (i.e. SerialNumber member is null)
            //then try connexion to server only for initial test (i.e. SerialNumber member is null)
            if (!Manager.Initialized)
            {
                try
                {
                    // A blank ProtectionKeyServer falls back to RMSUnifiedHelper.LocalLS; for
                    // example an empty setting initializes against the local server and a set
                    // value against that value.
                    Manager.InitLicensing(string.IsNullOrWhiteSpace(parameters.ProtectionKeyServer) ? RMSUnifiedHelper.LocalLS : parameters.ProtectionKeyServer);
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(6896), l.br(6878));
                    svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.OK, l.br(6896)));
                }
                catch
                {
                    // A failed initialization is logged and reported; the method then returns
                    // Manager.Initialized as it stands after the failed call.
                    Core.Base.Log.WriteLog(LogEventType.Trace, l.br(7003), l.br(6878));
                    svcDiag?.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, l.br(7003)));
                }
            }
            return Manager.Initialized;
        }

        public override bool Initialize(string ipAddress, int portNumber)
        {
            // Everything below runs only when the base initialization succeeded; the base result
            // is returned unchanged either way.
            bool originValue = base.Initialize(ipAddress, portNumber);

            if (originValue)
            {
                Variables.Langue = Param.MainLanguage;

                // A new source is created before both task factories, because each task captures
                // this source and its token.
                cancelTknSrc = new CancellationTokenSource();

                // Returns null when there are no WebApi links; the factories build tasks
                // unstarted, so they are started here.
                webAPI = GetConfiguredWebApisTask(cancelTknSrc);
                if (webAPI != null)
                {
                    if (webAPI.Status != TaskStatus.Running)
                        webAPI.Start();
                }
                else
                {
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(7132));
                }

                // The SignalR factory always returns a task; the null branch below only logs.
                signalRWebApp = GetConfiguredSignalRWebAppTask(cancelTknSrc);
                if (signalRWebApp != null)
                {
                    if (signalRWebApp.Status != TaskStatus.Running)
                        signalRWebApp.Start();
                }
                else
                {
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(7160));
                }

                // if rabbitMQServer is not define, don't start backup consumer
                Dictionary<string, string> parameterNames = new Dictionary<string, string>
                {
                    { l.br(7047), null },
                    { l.br(7070), null },
                    { l.br(7081), null }
                };

                // Success alone marks the broker as defined; consumer registration follows right
                // after.
                if (ConfigurationHelper.LoadServiceDatabaseConfiguration(Variables.RabbitMQRootConfigName, parameterNames))
                {
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(7072));
                    rabbitMQServerDefined = true;
                }
                else
                {
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(5192));
                }

                // if rabbitMQServer is defined, start backup and feedback consumer
                if (rabbitMQServerDefined)
                    InitializeRabbitMQSvc();

                // Rensaren registration and macro export run whether or not a broker is defined.
                RegisterRensarenMessage();

                // Runs after Rensaren registration; it fills the robot, mill and stozza ini
                // buffers in Variables.
                InitializeTelsazoMacros();
            }
            else
            {
                // When the base initialization fails, no task, consumer or Rensaren manager is
                // created.
                Core.Base.Log.WriteLog(LogEventType.Warning, l.br(5205));
            }

            return originValue;
        }

        /// <summary>
        /// Générer la tâche permettant de lancer le WebApp SignalR
        /// </summary>
        /// <param name="cancelTknSrc">token source</param>
        /// <returns>Tâche de traitement</returns>
        private Task GetConfiguredSignalRWebAppTask(CancellationTokenSource cancelTknSrc)
        {
            // The local function reaches the instance through this variable to read Parameters and
            // set signalRStarted.
            InterfaceService svc = this;

            // LongRunning gives the hosting loop its own thread; the token passed here only stops
            // a task cancelled before it starts, while the loop itself polls the token.
            return new Task(LaunchWebApp, null, cancelTknSrc.Token, TaskCreationOptions.LongRunning);

            void LaunchWebApp(object o)
            {
                string url = null;
                try
                {
                    // Default port 7001; a positive configured SignalRPort replaces it, so 0 gives
                    // 7001 and 8080 gives 8080.
                    int signalRPort = 7001;
                    InterfaceServiceParams parameters = svc.Parameters as InterfaceServiceParams;
                    if (parameters != null && parameters.SignalRPort > 0 && parameters.SignalRPort != signalRPort)
                        signalRPort = parameters.SignalRPort;
                    url = string.Format(l.br(7202), signalRPort);

                    // In interactive runs the URL ACL reservation for the port is ensured first; a
                    // failure is logged, waits for console input and returns without hosting, so
                    // signalRStarted stays false.
                    if (Environment.UserInteractive)
                    {
                        try
                        {
                            HttpACLHelper.EnsureReservation(ServiceAccount.User, signalRPort);
                        }
                        catch (Exception ex)
                        {
                            Core.Base.Log.WriteLog(ex);
                            Console.ReadLine();
                            Core.Base.Log.WriteLog(LogEventType.Exception, l.br(7399));
                            return;
                        }
                    }

                    // The OWIN host lives until the using block ends, so the polling loop below is
                    // what keeps SignalR running.
                    using (WebApp.Start<InterfaceServiceWebAppStartup>(url))
                    {
                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(7495), url));
                        // Set only after hosting started, which turns on alarm checks in later
                        // runs.
                        svc.signalRStarted = true;

                        // Polls cancellation every 500 ms; leaving the loop disposes the host.
                        while (cancelTknSrc.Token.IsCancellationRequested == false)
                        {
                            Thread.Sleep(500);
                        }

                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(7424), url));

                        Debugger.Break();
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including failing to start the host, is logged with the URL,
                    // which stays null if building it failed.
                    Core.Base.Log.WriteLog(exception);
                    Core.Base.Log.WriteLog(LogEventType.Exception, string.Format(l.br(7480), url));
                }
            }
        }

        public override bool QueryStop()
        {
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(5372));

            // Set first so that a run started after this point returns at once and AttemptRun
            // starts no new thread.
            queryStop = true;

            // Both allow flags are cleared before unregistering, so no Register method can create
            // a consumer again afterwards.
            allowBackupRegister = false;

            UnregisterBackupConsumer();

            allowFeedbackRegister = false;

            UnregisterFeedbackConsumer();

            // Consumers are torn down before base.QueryStop, whose result is returned.
            UnregisterFeedbackConfig();

            UnregisterServiceRequestConsumer();

            UnregisterRensarenMessage();
            return base.QueryStop();
        }

        #endregion SecureService routines Methods

        #region SolveVanInterfaceService

        /// <summary>
        /// Méthode de retour de statut du service
        /// </summary>
        /// <returns>statut du service</returns>
        public InterfaceServiceStatusResponse GetStatus()
        {
            // Returns a new, default-constructed response; no service state is copied into it.
            return new InterfaceServiceStatusResponse();
        }

        /// <summary>
        /// Permet la lecture du stream de log du service
        /// </summary>
        /// <returns></returns>
        public RemoteLogInfo GetLogStream()
        {
            // Returns a new, default RemoteLogInfo; no log content is attached here.
            return new RemoteLogInfo();
        }

        #endregion SolveVanInterfaceService

        #region Méthodes privées

        private void RegisterRensarenMessage()
        {
            // Builds one RensarenEventsMachine per workstation row returned by
            // GetWsRensarenMessaging and starts a manager only when at least one row is usable.
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(5264));

            List<RensarenEventsMachine> bradavanRensarenEventsMachine = new List<RensarenEventsMachine>();

            foreach (DataRow row in Data.Plm.Ws.Ws_Factory.GetWsRensarenMessaging().Rows)
            {
                IPAddress plmWorkstationIpAddress = null;

                string machineName = row[l.br(5454)].ToString().Trim();

                // A row whose address does not parse is logged and skipped, so it never reaches
                // the manager.
                if (!IPAddress.TryParse(row[l.br(5296)].ToString(), out plmWorkstationIpAddress))
                {
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(5469) + machineName + l.br(5496));
                    continue;
                }

                // The numeric column is converted with a default of 0, so a missing or invalid
                // value gives machine id 0.
                RensarenEventsMachine rensarenEventsMachine = new RensarenEventsMachine(Core.Base.Extensions.ObjectExtensions.ToInt32(row[l.br(5447)], 0), machineName, plmWorkstationIpAddress);
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(5469) + machineName);
                bradavanRensarenEventsMachine.Add(rensarenEventsMachine);
            }

            // The list is always created above, so in practice this tests only that at least one
            // machine was added.
            if (bradavanRensarenEventsMachine != null && bradavanRensarenEventsMachine.Count > 0)
            {
                // il est nécessaire de préinitialiser  la licence Eyeshot avant de lancer le thread de connexion au rensaren car si le serveur rensaren n'est pas joighnable, des exceptions se produisent empêchant le chargement de la licence Eyeshot
                EyeshotHelper.UnlockLicense();

                Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(5639), bradavanRensarenEventsMachine.Count));
                // Both handlers are attached before Start, so events raised while starting reach
                // them.
                rensarenEventsManager = new RensarenEventsManager(bradavanRensarenEventsMachine);
                rensarenEventsManager.AvailableExecutionData += RensarenEventsManagerAvailableExecutionData;
                rensarenEventsManager.AvailableWorkingArea += RensarenEventsManagerAvailableWorkingArea;
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(5694));
                // Waits at most 10000 ms for all start tasks; after the timeout Initialize carries
                // on even if some machines are still connecting.
                Task.WaitAll(rensarenEventsManager.Start().Values.ToArray(), 10000);
            }
        }

        /// <summary>
        /// Execution data and working-area events run the same action; only the third argument
        /// differs, true here and false in the working-area handler.
        /// </summary>
        private void RensarenEventsManagerAvailableExecutionData(object sender, StringEventArgs e)
        {
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(5819) + e.Machine.Name + l.br(5978) + e.Value);

            try
            {
                RensarenEventsAction actions = new RensarenEventsAction();
                actions.Run(e.Machine, e.Value, true);
            }
            catch (Exception exception)
            {
                // Exceptions are logged here and not rethrown into the events manager.
                Core.Base.Log.WriteLog(exception, "", "");
            }
        }

        private void RensarenEventsManagerAvailableWorkingArea(object sender, StringEventArgs e)
        {
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(5969) + e.Machine.Name + l.br(6014) + e.Value);

            try
            {
                RensarenEventsAction actions = new RensarenEventsAction();
                actions.Run(e.Machine, e.Value, false);
            }
            catch (Exception exception)
            {
                Core.Base.Log.WriteLog(exception, "", "");
            }
        }

        /// <summary>
        /// Stops and disposes the manager, then detaches both handlers and clears the field; it
        /// does nothing when no manager exists, so repeated calls are harmless.
        /// </summary>
        private void UnregisterRensarenMessage()
        {
            if (rensarenEventsManager != null)
            {
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(6005));
                rensarenEventsManager.Stop();
                rensarenEventsManager.Dispose();

                rensarenEventsManager.AvailableExecutionData -= RensarenEventsManagerAvailableExecutionData;
                rensarenEventsManager.AvailableWorkingArea -= RensarenEventsManagerAvailableWorkingArea;
                rensarenEventsManager = null;
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(5929));
            }
        }

        /// <summary>
        /// Registration order matters: backup, then feedback, then service requests, because the
        /// service-request and config consumers check allowFeedbackRegister, which the feedback
        /// registration sets.
        /// </summary>
        private void InitializeRabbitMQSvc()
        {
            // attempt register backup consumer Queue
            RegisterBackupConsumer();

            // attempt register log consumer Queue
            RegisterFeebackConsumer();

            RegisterServiceRequestConsumer();

            if (allowFeedbackRegister)
            {
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(5939));
            }
            else
            {
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(6108));
            }

            //si la queue de log est accessible on register le consumer de retour des commandes de gestion du service (start/stop...)
            if (allowFeedbackRegister)
            {
                RegisterFeedbackConfig();
                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(6116));
            }
            else
                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(6022));
        }

        private void InitializeTelsazoMacros()
        {
            // One exporter is reused for all three types; each buffer is read right after its own
            // Run, so each Run and read pair has to stay together in this order.
            MacroFileExporterProcess mfep = new MacroFileExporterProcess();

            mfep.Run(new MacroFileExporterArgs() { MacroFileType = MacroFileType.Robot });
            Variables.RobotIniFileBuffer = mfep.GetMacroIniFileBuffer();

            mfep.Run(new MacroFileExporterArgs() { MacroFileType = MacroFileType.Mill });
            Variables.MillIniFileBuffer = mfep.GetMacroIniFileBuffer();

            mfep.Run(new MacroFileExporterArgs() { MacroFileType = MacroFileType.Stozza });
            Variables.StozzaIniFileBuffer = mfep.GetMacroIniFileBuffer();
        }

        /// <summary>
        /// The mode flag only selects which messages are logged; the result is OK when stopping or
        /// when a new thread starts, InProgress when a run is still alive, and Error on exception.
        /// </summary>
        private RunImportStatus AttemptRun(bool mode)
        {
            if (queryStop)
                return RunImportStatus.OK;
            try
            {
                lock (attemptLock)
                {
                    if (runThread == null || !runThread.IsAlive)
                    {
                        runThread = new Thread(RunInterfaceServiceProcess);
                        // The worker takes the application culture from Variables.
                        runThread.CurrentCulture = Variables.Culture;
                        runThread.Start();

                        if (mode)
                            Core.Base.Log.WriteLog(LogEventType.Information, l.br(6055));
                        else
                            Core.Base.Log.WriteLog(LogEventType.Information, l.br(4176));

                        return RunImportStatus.OK;
                    }
                    if (mode)
                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(4100));
                    else
                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(4296));

                    return RunImportStatus.InProgress;
                }
            }
            catch (Exception exp)
            {
                Core.Base.Log.WriteLog(exp, l.br(4236) + ModuleName);
                return RunImportStatus.Error;
            }
        }

        private void AddPublishedAlarm(WsAlarm criticalAlarm)
        {
            // The cache is created on the first publish, so IsAlreadyPublished and the removal
            // methods treat null as empty.
            if (publishedWsAlarmList == null)
                publishedWsAlarmList = new MemoryCache(l.br(4250), null);

            // Absolute expiry one hour from now; for an alarm set at 10:00:00 the entry drops at
            // 11:00:00, after which the same key is no longer treated as published.
            int alarmDurationSec = 3600;
            CacheItemPolicy policy = new CacheItemPolicy();

            policy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(alarmDurationSec);
            policy.RemovedCallback = CacheItemRemovedCallback;
            // Set replaces an existing entry with the same key and restarts its expiry.
            publishedWsAlarmList.Set(criticalAlarm.GetAlarmKey(), criticalAlarm, policy);
            Core.Base.Log.WriteLog(LogEventType.Error, string.Format(l.br(4256), criticalAlarm, alarmDurationSec));
        }

        /// <summary>
        /// Called for every removal, whether from expiry or from RemovePublishedAlarm, and logs the
        /// key and the reason.
        /// </summary>
        private void CacheItemRemovedCallback(CacheEntryRemovedArguments arguments) => Core.Base.Log.WriteLog(LogEventType.Error, string.Format(l.br(4444), arguments.CacheItem.Key, arguments.RemovedReason));

        /// <summary>
        /// Returns whether the key is cached and the cached alarm; both are (false, null) when the
        /// cache does not exist yet.
        /// </summary>
        private (bool, WsAlarm) IsAlreadyPublished(string alarmKey)
        {
            if (publishedWsAlarmList != null)
            {
                object data = publishedWsAlarmList[alarmKey];
                return (data != null, data as WsAlarm);
            }

            return (false, null);
        }

        /// <summary>
        /// Supprimer de la liste des alarmes publiées une alarme
        /// </summary>
        /// <param name="wsAlarm"></param>
        private void RemovePublishedAlarm(WsAlarm wsAlarm)
        {
            if (publishedWsAlarmList != null)
            {
                Core.Base.Log.WriteLog(LogEventType.Error, l.br(4355) + wsAlarm.GetAlarmKey() + l.br(4376));
                // Removal by key also fires CacheItemRemovedCallback; the returned object is
                // discarded.
                _ = publishedWsAlarmList.Remove(wsAlarm.GetAlarmKey());
            }
        }


        /// <summary>
        /// Supprimer de la liste des alarmes publiées les alarmes qui ne sont plus présentes dans la liste
        /// </summary>
        /// <param name="wsAlarmList">liste des alarmes a comparer</param>
        private void RemovePublishedAlarms(List<WsAlarm> wsAlarmList)
        {
            // An empty or null list, or a missing cache, leaves the cache untouched.
            if (wsAlarmList != null && wsAlarmList.Count > 0)
            {
                if (publishedWsAlarmList != null)
                {
                    foreach (WsAlarm currentAlarmPublished in wsAlarmList)
                    {
                        RemovePublishedAlarm(currentAlarmPublished);
                    }
                }
            }

        }

        /// <summary>
        /// Removes each given alarm from the pending list; a null or empty argument, or an empty
        /// pending list, does nothing.
        /// </summary>
        private void RemovePendingAlarms(List<WsAlarm> wsAlarmList)
        {
            if (wsAlarmList != null && wsAlarmList.Count > 0)
                foreach (WsAlarm currentAlarmPending in wsAlarmList)
                {
                    if (pendingWsAlarmList != null && pendingWsAlarmList.Count > 0)
                    {
                        pendingWsAlarmList.Remove(currentAlarmPending);
                    }
                }
        }

        #region Méthodes de traitement RabbitMQ


        /// <summary>
        /// Acknowledges backup messages only when a consumer exists and the event carries a
        /// non-empty MessageKey; other messages are not acknowledged here.
        /// </summary>
        private void BackupConsumerMessageReceived(object sender, EventArgs e)
        {
            if (backupConsumer != null)
            {
                if (e is RabbitMQMessageEvent ev)
                {
                    if (!string.IsNullOrEmpty(ev.MessageKey))
                    {
                        // The logged identifier is the message key and stamp joined by a fixed
                        // separator.
                        string messageIdentifier = ev.MessageKey + l.br(4396) + ev.MessageStamp;

                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(4398), messageIdentifier, ev.MessageStatus));

                        backupConsumer.MessageAcknowledge(ev.DeliveryTag, true);
                    }
                }
            }
        }

        /// <summary>
        /// Permet de tracer le résultat de la publication du message
        /// </summary>
        /// <param name="exchangeName">nom de l'echange de publication</param>
        /// <param name="alarmString">message d'alarme publié</param>
        /// <param name="result">resultat de la publication</param>
        /// <param name="added">flag d'ajout dans l'exchange</param>
        private void LogPublishResult(string exchangeName, string alarmString, bool result, bool added)
        {
            if (result)
            {
                string addedInformation = added ? l.br(4506) : l.br(4484);

                Core.Base.Log.WriteLog(LogEventType.Success, l.br(4570) + alarmString + l.br(4496) + addedInformation + l.br(4501) + exchangeName);
            }
            else
            {
                Core.Base.Log.WriteLog(LogEventType.Warning, l.br(4570) + alarmString + l.br(4562));
                Core.Base.Log.WriteLog(LogEventType.Warning, Core.Base.Traduction.TradWord(l.br(4578)));
            }
        }

        /// <summary>
        /// Send a signalR Alarm
        /// </summary>
        /// <param name="wsAlarm">message to send</param>
        /// <returns>true if done</returns>
        private bool SendWsAlarmToSignalR(WsAlarm wsAlarm)
        {
            // Returns true once the broadcast is issued and false for a null alarm or when no hub
            // context can be obtained; delivery to clients is not confirmed.
            bool result = false;

            if (wsAlarm == null)
                return false;

            IHubContext context = null;

            try
            {
                context = GlobalHost.ConnectionManager.GetHubContext<SignalRHub>();
            }
            catch (Exception exc)
            {
                Core.Base.Log.WriteLog(exc);
            }

            if (context != null)
            {
                // The alarm is translated before it is serialized, so the message carries the
                // translated text.
                wsAlarm.DoTrad();

                // The alarm is serialized into the message and tagged as a server message in Wait
                // status, with its key, formatted timestamp and workstation id and name.
                MessageContent message = new MessageContent
                {
                    Message = MessageHelper.Serialize(wsAlarm),
                    IssuerType = MessageTypeEx.Server,
                    Stamp = wsAlarm.DateTime.ToString(l.br(4520)),
                    Status = MessageStatus.Wait,
                    Key = wsAlarm.GetAlarmKey(),
                    IssuerId = wsAlarm.WsId,
                    Issuer = wsAlarm.WsName
                };

                Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(4537), ((object)wsAlarm).ToString()));

                // Clients.All is dynamic, so RefreshAlarms is resolved at runtime and must match
                // the method name the clients listen for.
                dynamic all = context.Clients.All;

                all.RefreshAlarms(((object)wsAlarm).ToString(), message);
                result = true;
            }

            return result;
        }
        #endregion Méthodes de traitement RabbitMQ

        /// <summary>
        /// Méthode principale de l'interface service
        /// </summary>
        private void RunInterfaceServiceProcess()
        {
            // One interface cycle: run the process in its own domain, reconcile alarms, retry
            // broker registration when needed, then post handling CAM data.
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(4695));
            recurrenceCount++;

            InterfaceServiceProcessResult result = null;

            // Parameters of another type, or a pending stop, end the run after logging;
            // recurrenceCount has already been incremented.
            if (!(Parameters is InterfaceServiceParams parameters))
            {
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(4754));
                return;
            }

            if (queryStop)
            {
                Core.Base.Log.WriteLog(LogEventType.Information, l.br(4754));
                return;
            }

            try
            {
                // Process mode by default; it is raised to M2MService when any configured link is
                // a ManualFilmingStation, so those links get the context they need.
                Win32ApplicationContextMode appRunMode = Win32ApplicationContextMode.Process;

                // si liaisons spécifiées, on lance à minima un contexte m2m pour assurer leur bon fonctionnement
                if (parameters.LinkIds != null && parameters.LinkIds.Count > 0)
                {
                    Link_Table links = Link_Factory.GetLinkByIds(parameters.LinkIds.ToHashSet());
                    if (links.Any(row => row.LNK_TYP.ToEnumType<LinkType>() == LinkType.ManualFilmingStation))
                        appRunMode = Win32ApplicationContextMode.M2MService;
                }

                // The runner is disposed in the finally below, whether or not the run throws.
                ProcessDomainRunner<InterfaceServiceProcess> domain = new ProcessDomainRunner<InterfaceServiceProcess>(true, appRunMode);
                try
                {
                    // Converts the service-side nesting parameters into the process type, casting
                    // each priority int to MebPriority; the HashSet drops duplicates, so
                    // priorities 2, 2, 5 become {2, 5}.
                    SerializableDictionary<int, Processes.Plm.InterfaceService.NestingAutoParams> nestingAutoIds = new SerializableDictionary<int, Processes.Plm.InterfaceService.NestingAutoParams>();
                    if (parameters.AutoNestingIds != null)
                    {
                        foreach (KeyValuePair<int, TeldaRia.ServiceParams.NestingAutoParams> curId in parameters.AutoNestingIds)
                        {
                            HashSet<MebPriority> priorities = new HashSet<MebPriority>();
                            foreach (int curPriority in curId.Value.Priorities)
                            {
                                priorities.Add((MebPriority)curPriority);
                            }

                            nestingAutoIds.Add(curId.Key, new Processes.Plm.InterfaceService.NestingAutoParams()
                            {
                                AuthorizedTime = curId.Value.AuthorizedTime,
                                Priorities = priorities
                            });
                        }
                    }

                    // CheckAlarms follows signalRStarted, so the process is asked for alarms only
                    // when they can be broadcast.
                    InterfaceServiceProcessArgs args = new InterfaceServiceProcessArgs()
                    {
                        CheckAlarms = signalRStarted,
                        RecurrenceCount = recurrenceCount,
                        LinkIds = parameters.LinkIds,
                        NestingAutoIds = nestingAutoIds,
                        PlmBaseFolder = Param.sBaseFolder,
                        SendToProductionIds = parameters.SendToProductionIds
                    };

                    // A result of another type becomes null and skips the whole alarm section.
                    result = domain.Run(args) as InterfaceServiceProcessResult;

                    if (result != null)
                    {
                        if (args.CheckAlarms)
                        {
                            lock (alarmLock)
                            {
                                // A null alarm list counts as empty, so every pending and
                                // published alarm is then treated as resolved and removed.
                                WsAlarmList currentWsAlarmList = result.WsAlarmList ?? new WsAlarmList();

                                //Extraire et supprimer des alarmes en attente, les alarmes qui n'ont plus lieu d'être
                                if (pendingWsAlarmList != null && pendingWsAlarmList.Count > 0)
                                {
                                    // Pending alarms the process no longer reports are dropped;
                                    // Except uses the default equality of WsAlarm.
                                    List<WsAlarm> correctedWsAlarms = pendingWsAlarmList.Except(currentWsAlarmList).ToList();
                                    RemovePendingAlarms(correctedWsAlarms);
                                }

                                // idem pour les alarmes publiées et les fermer si elle sont closes
                                if (publishedWsAlarmList != null)
                                {
                                    // Published alarms that are no longer reported are removed
                                    // from the cache early instead of waiting for the one-hour
                                    // expiry.
                                    List<WsAlarm> correctedWsAlarms = publishedWsAlarmList.Select(kvp => kvp.Value as WsAlarm).ToList().Except(currentWsAlarmList).ToList();
                                    RemovePublishedAlarms(correctedWsAlarms);
                                }

                                // récupérer les nouvelles alarmes
                                if (result.WsAlarmList != null && result.WsAlarmList.Count > 0)
                                {
                                    if (pendingWsAlarmList == null) pendingWsAlarmList = new WsAlarmList();
                                    // New alarms are those reported but not already pending; an
                                    // alarm whose key is still cached is only traced, so it is not
                                    // resent within the hour.
                                    List<WsAlarm> newWsAlarms = result.WsAlarmList.Except(pendingWsAlarmList).ToList();
                                    if (newWsAlarms != null && newWsAlarms.Count > 0)
                                    {
                                        foreach (WsAlarm currentNewAlarm in newWsAlarms)
                                        {
                                            (bool, WsAlarm) isAlreadyPublished = IsAlreadyPublished(currentNewAlarm.GetAlarmKey());
                                            if (isAlreadyPublished.Item1)
                                                Core.Base.Log.WriteLog(LogEventType.Trace, string.Format(l.br(4621), isAlreadyPublished.Item2));
                                            else
                                                pendingWsAlarmList.Add(currentNewAlarm);
                                        }
                                    }
                                }

                                //envoyer les alarmes en attente pour un temps donné
                                if (pendingWsAlarmList != null && pendingWsAlarmList.Count > 0)
                                {
                                    List<WsAlarm> pendingRemoves = new List<WsAlarm>();
                                    foreach (WsAlarm wsAlarm in pendingWsAlarmList)
                                    {
                                        // An alarm is sent once more seconds than its Delay have
                                        // passed since its timestamp; with Delay 30 and time
                                        // 10:00:00, a run at 10:00:20 keeps it pending and a run
                                        // at 10:00:40 sends it.
                                        TimeSpan timeSpan = DateTime.Now.Subtract(wsAlarm.DateTime);
                                        if (timeSpan.TotalSeconds > wsAlarm.Delay)
                                        {
                                            Core.Base.Log.WriteLog(LogEventType.Trace, string.Format(l.br(4653), wsAlarm));

                                            // Only a successful send caches the alarm and removes
                                            // it from pending; a failed send leaves it pending for
                                            // the next run.
                                            if (SendWsAlarmToSignalR(wsAlarm))
                                            {
                                                //enregistrer l'alerte dans le cache des alarmes publiées
                                                AddPublishedAlarm(wsAlarm);

                                                //marquer l'alarme pour enlèvement de la liste d'attente
                                                pendingRemoves.Add(wsAlarm);
                                            }
                                        }
                                    }

                                    //retirer des alarmes en attentes, les alarmes qui ont été traitées
                                    if (pendingRemoves != null && pendingRemoves.Count > 0)
                                        foreach (WsAlarm wsAlarm in pendingRemoves)
                                            pendingWsAlarmList.Remove(wsAlarm);
                                }
                            }
                        }

                    }
                }
                finally
                {
                    // Disposing the runner also releases the separate domain when the process
                    // throws.
                    domain?.Dispose();
                }

            }
            catch (Exception exception)
            {
                // Failures of the process run are logged with their message only; broker retry and
                // handling below still run.
                Core.Base.Log.WriteLog(LogEventType.Debug, exception.Message);
            }

            // Reconnect path: with a broker defined but feedback registration failed, backup and
            // feedback consumers are dropped, both flags reset and all registrations retried;
            // existing service-request and config consumers are kept because their Register
            // methods skip non-null fields.
            if (rabbitMQServerDefined)
            {
                if (!allowFeedbackRegister)
                {
                    try
                    {
                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(4800));

                        UnregisterBackupConsumer();
                        UnregisterFeedbackConsumer();

                        allowFeedbackRegister = true;
                        allowBackupRegister = true;
                        InitializeRabbitMQSvc();
                    }
                    catch (Exception exception)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Debug, exception.Message);
                    }
                }
            }

            // The handling pass needs both a successful feedback registration and a live consumer.
            if (allowFeedbackRegister)
            {
                if (feedbackConsumer != null)
                {
                    try
                    {
                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(4857));
                        handlingTable = Handling_Factory.GetHandlingAvailable();

                        if (handlingTable != null && handlingTable.Count > 0)
                        {
                            // Rows are grouped by one column; the key is later used as the id for
                            // CamBuilderProcessing and Ws_Factory.GetById.
                            IEnumerable<IGrouping<int, Handling_Row>> handlingGroups = handlingTable.AsEnumerable().GroupBy(dr => dr[l.br(7212)].ToInt32(0));
                            foreach (IGrouping<int, Handling_Row> handlingGroup in handlingGroups)
                            {
                                List<string> concatenateCamFile = new List<string>();

                                // Distinct pairs of two columns, in first-seen order; rows (5,1),
                                // (5,1), (6,2) give [(5,1), (6,2)], and each pair is built
                                // separately below.
                                List<Tuple<int, int>> pieces = handlingGroup.Select(dr => new Tuple<int, int>(dr[l.br(7406)].ToInt32(0), dr[l.br(7543)].ToInt32(0))).Distinct().ToList();

                                // The company comes from the first row of the group; when it
                                // differs from the current one, the company, its tooling and its
                                // parameters are reloaded, which also affects later groups.
                                int companyId = handlingGroup.First()[l.br(4751)].ToInt32(0);
                                if (Core.Base.CurrentCompany.ID != companyId)
                                {
                                    CurrentCompany.ID = companyId;
                                    CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Cutting);
                                    CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Outline);
                                    Param_Factory.InitParamCompany();
                                    Param_Factory.InitParamCompany_Winsteel(true);
                                }
                                // Read after the possible company reload, so the code page belongs
                                // to this group's company.
                                CodePage encodingPage = Param.CodePage;
                                // One conversation id per group, passed to PostHandling with all
                                // of that group's pieces.
                                Guid newConvId = Guid.NewGuid();

                                for (int i = 0; i < pieces.Count; i++)
                                {
                                    CamBuilderProcessing cambuilder = new CamBuilderProcessing(new List<int>() { pieces[i].Item1 }, 1, pieces[i].Item2, false, handlingGroup.Key)
                                    {
                                        Handling = true
                                    };

                                    // With CodePage.Default the builder keeps its own encoding
                                    // while the file is read with Encoding.Default; otherwise
                                    // builder and reader share one encoding.
                                    System.Text.Encoding fileEncoding;
                                    // With CodePage.Default the builder keeps its own encoding and
                                    // the file is read with the system default. Otherwise the
                                    // builder and the reader use the same code page.
                                    switch (encodingPage)
                                    {
                                        case CodePage.Default:
                                            fileEncoding = System.Text.Encoding.Default;
                                            break;

                                        default:
                                            fileEncoding = Core.Base.Tools.Encoding.GetEncoding(encodingPage);
                                            cambuilder.FileEncoding = fileEncoding;
                                            break;
                                    }

                                    // The finally still reads and deletes the files when Build
                                    // throws; the exception then leaves the group loop and is
                                    // logged as a warning by the outer catch, so later groups are
                                    // skipped in this run.
                                    try
                                    {
                                        // construction du cam reader
                                        cambuilder.Build(false, false);
                                    }
                                    finally
                                    {

                                        // The reader is always null here because each iteration
                                        // closes and clears it.
                                        if (camFic == null)
                                            camFic = new StreamReader(cambuilder.GetGroupedCamPath(), fileEncoding);

                                        // The whole file is added as one entry per piece, so
                                        // concatenateCamFile lines up with pieces in order.
                                        concatenateCamFile.Add(camFic.ReadToEnd());

                                        if (camFic != null)
                                        {
                                            camFic.Close();
                                            camFic.Dispose();
                                            camFic = null;
                                        }

                                        // Both temporary CAM files are deleted after reading; a
                                        // failed delete is logged and does not stop the loop.
                                        if (File.Exists(cambuilder.GetSelectedCamPath()))
                                        {
                                            try
                                            {
                                                File.Delete(cambuilder.GetSelectedCamPath());
                                            }
                                            catch (Exception exception)
                                            {
                                                Core.Base.Log.WriteLog(exception);
                                            }
                                        }

                                        if (File.Exists(cambuilder.GetGroupedCamPath()))
                                        {
                                            try
                                            {
                                                File.Delete(cambuilder.GetGroupedCamPath());
                                            }
                                            catch (Exception exception)
                                            {
                                                Core.Base.Log.WriteLog(exception);
                                            }
                                        }

                                        cambuilder = null;
                                    }
                                }

                                // The first workstation row supplies the post-processor and
                                // transfer DLL names and options, sent as strings with the pieces,
                                // CAM texts, code page and conversation id.
                                Ws_Row row = Ws_Factory.GetById(handlingGroup.Key).GetFirst();
                                feedbackConsumer.PostHandling(l.br(4740), handlingGroup.Key, pieces, concatenateCamFile, row.WS_DLL_POSTPRO.ToString(), row.WS_POSTPRO_OPT.ToString(), row.WS_DLL_TRANS.ToString(), row.WS_TRANS_OPT.ToString(), encodingPage, newConvId);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Warning, exception.Message);
                    }
                }
            }

            // The same message ends a run that stopped early and a run that completed.
            Core.Base.Log.WriteLog(LogEventType.Information, l.br(4754));
        }

        /// <summary>
        /// Proves write access by creating the subfolder when missing and then a random file with
        /// DeleteOnClose, so the file is gone once the stream closes; any failure adds one error
        /// item.
        /// </summary>
        private void CheckBaseDirectoryAccess(ServiceDiagnostics svcDiagnostic)
        {
            try
            {
                string baseDirectory = Path.Combine(Param.sBaseFolder, l.br(4936));

                DirectoryInfo di = new DirectoryInfo(baseDirectory);

                if (!di.Exists)
                    di.Create();

                using (FileStream fs = System.IO.File.Create(Path.Combine(baseDirectory, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }

            }
            catch (Exception)
            {
                svcDiagnostic.Items.Add(new ServiceDiagnostic(ServiceDiagnosticStatus.Error, l.br(4940)));
            }
        }

        /// <summary>
        /// Unregister then register; registration still requires allowBackupRegister, so after a
        /// failed registration or QueryStop no new consumer is created.
        /// </summary>
        private void ChangeBackupConsumer()
        {
            UnregisterBackupConsumer();
            RegisterBackupConsumer();
        }

        /// <summary>
        /// Creates a consumer only when Parameters exist, none is registered and registration is
        /// allowed; the handler is attached before RegisterConsummer so early messages are handled.
        /// </summary>
        private void RegisterBackupConsumer()
        {
            if (Parameters != null)
                if (backupConsumer == null)
                    if (allowBackupRegister)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Debug, l.br(4987));
                        backupConsumer = new BackupConsumer();
                        backupConsumer.MessageReceived += BackupConsumerMessageReceived;

                        try
                        {
                            // The flag takes the registration result; when RegisterConsummer
                            // throws, the flag keeps its value and the unregistered consumer stays
                            // in the field.
                            allowBackupRegister = backupConsumer.RegisterConsummer();
                        }
                        catch (Exception exc)
                        {
                            Core.Base.Log.WriteLog(exc, l.br(4892));
                        }
                    }
        }

        /// <summary>
        /// Detaches the handler before disposing and clears the field, so a later register can
        /// create a new consumer; without a consumer it does nothing.
        /// </summary>
        private void UnregisterBackupConsumer()
        {
            if (backupConsumer != null)
            {
                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(4921));
                backupConsumer.MessageReceived -= BackupConsumerMessageReceived;
                backupConsumer.Dispose();
                backupConsumer = null;
            }
        }

        /// <summary>
        /// Recreates the feedback consumer; the success log sits in an empty catch so logging
        /// cannot fail the configuration write.
        /// </summary>
        private void ChangeFeedbackConsumer()
        {
            UnregisterFeedbackConsumer();
            RegisterFeebackConsumer();

            try
            {
                if (allowFeedbackRegister)
                    Core.Base.Log.WriteLog(LogEventType.Information, l.br(5084));
            }
            catch
            { }
        }

        /// <summary>
        /// Same guards as the backup registration, but the handler is attached only after
        /// RegisterConsumer returns; when registration throws, the flag is unchanged and no handler
        /// is attached.
        /// </summary>
        private void RegisterFeebackConsumer()
        {
            if (Parameters != null)
                if (feedbackConsumer == null)
                    if (allowFeedbackRegister)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Debug, l.br(5113));
                        feedbackConsumer = new FeedbackConsumer();
                        try
                        {
                            allowFeedbackRegister = feedbackConsumer.RegisterConsumer(l.br(5020));
                            feedbackConsumer.MessageReceived += FeedbackConsumer_MessageReceived;
                        }
                        catch (Exception exc)
                        {
                            Core.Base.Log.WriteLog(exc, l.br(5034));
                        }
                    }
        }

        private void UnregisterFeedbackConsumer()
        {
            if (feedbackConsumer != null)
            {
                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(5047));
                feedbackConsumer.MessageReceived -= FeedbackConsumer_MessageReceived;
                feedbackConsumer.Dispose();
                feedbackConsumer = null;
            }
        }

        /// <summary>
        /// Handles only ProcessCamBar results, one per message content; other commands are ignored.
        /// </summary>
        private void FeedbackConsumer_MessageReceived(object sender, EventArgs e)
        {
            if (e is RabbitMQMessageEvent message)
            {
                foreach (MessageContent mC in message.MessageContents)
                {
                    MessageCommandResult commandResult = MessageCommandResult.Deserialize(mC.Message);

                    switch (commandResult.MessageCommand)
                    {
                        case RabbitMQ.Helper.MessageCommand.ProcessCamBar:
                            switch (commandResult.Status)
                            {
                                // On Ok the handling rows are reloaded first; with no rows or an
                                // empty Fnc the content is logged and the loop moves to the next
                                // content.
                                case MessageCommandStatus.Ok:
                                    MessageCommandProcessCamBarArgs args = MessageHelper.Deserialize<MessageCommandProcessCamBarArgs>(commandResult.Args);
                                    handlingTable = Handling_Factory.GetHandlingAvailable();

                                    if (handlingTable != null && handlingTable.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(args.Fnc))
                                        {
                                            Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3096)));
                                            continue;
                                        }

                                        // Marks the piece and bar piece as handled under the
                                        // message conversation id, then records the CNC processing
                                        // with the returned Fnc.
                                        Handling_Factory.UpdateHandlingVal(args.PcsId, args.BarPcsId, message.ConversationId, 1);
                                        Processing_Cnc_Factory.InsertProcessingCncFromHandling(message.ConversationId, args.PcsId, args.BarPcsId, args.Fnc);
                                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3180), args.PcsId));
                                    }
                                    else
                                    {
                                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3288)));

                                        continue;
                                    }
                                    break;

                                // Timeout, Pending and End are only logged; End includes the
                                // conversation id, and other statuses do nothing.
                                default:
                                    if (commandResult.Status == MessageCommandStatus.Timeout)
                                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3216)));
                                    else if (commandResult.Status == MessageCommandStatus.Pending)
                                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3251)));
                                    else if (commandResult.Status == MessageCommandStatus.End)
                                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(3411), message.ConversationId));
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Registered without a try block, so a failure here reaches the caller; in the reconnect
        /// path the caller's catch logs it.
        /// </summary>
        private void RegisterFeedbackConfig()
        {
            if (Parameters != null)
                if (feedbackConfig == null)
                    if (allowFeedbackRegister)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Debug, l.br(3356));

                        feedbackConfig = new ServiceMessageConsumer(l.br(3342));
                        feedbackConfig.CommandReceived += SvcCommunicationConsumerCommandReceived;
                        feedbackConfig.RegisterConsumer(MessageCommandCategory.ServiceConfig, l.br(3340));
                    }
        }

        private void UnregisterFeedbackConfig()
        {
            if (feedbackConfig != null)
            {
                feedbackConfig.CommandReceived -= SvcCommunicationConsumerCommandReceived;

                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(3528));
                feedbackConfig.Dispose();
                feedbackConfig = null;
            }
        }

        /// <summary>
        /// Command handling is queued on TaskQueueManager, so the broker callback returns at once;
        /// the queued work captures the whole message.
        /// </summary>
        private void SvcCommunicationConsumerCommandReceived(object sender, EventArgs e)
        {
            if (e is RabbitMQMessageEvent message)
            {
                Action<TaskQueueItem> task = o =>
                {
                    // Responses go back as ServiceResult on the same conversation id, only when
                    // the manager produced at least one message; a failed publish is logged as a
                    // warning.
                    List<MessageContent> resultMessageList = new MessageServiceCommand.ServiceCommandManager(this).ManageCommandList(message.MessageContents);
                    if (resultMessageList != null && resultMessageList.Count > 0)
                    {
                        if (!MessageHelper.PublishCommandResponse(l.br(7217), MessageCommandCategory.ServiceResult, message.ConversationId, message, resultMessageList))
                        {
                            Core.Base.Log.WriteLog(LogEventType.Warning, l.br(8160));
                        }
                    }
                };
                TaskQueueManager.Queue.AddToQueue(task, null);
            }
        }

        /// <summary>
        /// Same guards as the other consumers; here the handler is attached before
        /// RegisterConsumer, and a registration failure is logged with the consumer kept in the
        /// field.
        /// </summary>
        private void RegisterServiceRequestConsumer()
        {
            if (Parameters != null)
                if (serviceRequestConsumer == null)
                    if (allowFeedbackRegister)
                    {
                        Core.Base.Log.WriteLog(LogEventType.Debug, l.br(3558));

                        serviceRequestConsumer = new ServiceMessageConsumer(l.br(3474));
                        try
                        {
                            serviceRequestConsumer.CommandReceived += ServiceRequestConsumerCommandReceived;
                            serviceRequestConsumer.RegisterConsumer(MessageCommandCategory.ServiceRequest, l.br(3488));
                        }
                        catch (Exception exc)
                        {
                            Core.Base.Log.WriteLog(exc, l.br(3490));
                        }
                    }
        }

        /// <summary>
        /// Like the config handler, but the answers are ServiceResponse messages and the publish
        /// also gets a text formatted from the category and conversation id.
        /// </summary>
        private void ServiceRequestConsumerCommandReceived(object sender, EventArgs e)
        {
            if (e is RabbitMQMessageEvent message)
            {
                Action<TaskQueueItem> task = o =>
                {
                    List<MessageContent> resultMessageList = new MessageServiceRequest.ServiceRequestManager(this).ManageCommandList(message.MessageContents);
                    if (resultMessageList != null && resultMessageList.Count > 0)
                    {
                        if (!MessageHelper.PublishCommandResponse(l.br(7545), MessageCommandCategory.ServiceResponse, message.ConversationId, message, resultMessageList, string.Format(l.br(6147), MessageCommandCategory.ServiceResponse.ToString(), message.ConversationId)))
                        {
                            Core.Base.Log.WriteLog(LogEventType.Warning, l.br(6171));
                        }
                    }
                };
                TaskQueueManager.Queue.AddToQueue(task, null);
            }
        }

        /// <summary>
        /// Disposes the consumer and clears the field so a later registration can create a new one.
        /// </summary>
        private void UnregisterServiceRequestConsumer()
        {
            if (serviceRequestConsumer != null)
            {
                Core.Base.Log.WriteLog(LogEventType.Debug, l.br(3666));
                serviceRequestConsumer.Dispose();
                serviceRequestConsumer = null;
            }
        }

        /// <summary>
        /// Générer la tâche de lancement du servie webAPI
        /// </summary>
        /// <param name="cancelTknSrc">token source</param>
        /// <returns>La tâche de traitement</returns>
        public Task GetConfiguredWebApisTask(CancellationTokenSource cancelTknSrc)
        {
            InterfaceService svc = this;

            // l'initialisation de cette tâche est conditionnée par l'existence de Web APIs devant être initialisées
            Link_Table apiLinks = Link_Factory.GetLinkByTypAnyCompany(LinkType.WebApi);
            if (apiLinks != null && apiLinks.Count > 0)
                return new Task(InitializeWebApis, null, cancelTknSrc.Token, TaskCreationOptions.LongRunning);
            return null;

            void InitializeWebApis(object o)
            {
                try
                {
                    // The URI is built from the service IP and port plus the shared suffix, so the
                    // Web API shares the service's port under its own path.
                    baseURI = new Uri(string.Format(l.br(7613), svc.ip, svc.port, baseUriSuffix));

                    if (Environment.UserInteractive)
                    {
                        // In interactive runs the ACL reservation covers the port and suffix; a
                        // failure goes to the outer catch and nothing is hosted.
                        HttpACLHelper.EnsureReservation(ServiceAccount.User, svc.port, null, baseUriSuffix);
                    }

                    selfHostConfig = new HttpSelfHostConfiguration(baseURI);

                    XElement endPointsDataXml = null;
                    selfHostConfig.MessageHandlers.Add(new AlternateMessageHandlers());
                    // Buffer and message limits are 250,000,000 bytes each, allowing large
                    // payloads through this host.
                    selfHostConfig.MaxBufferSize = 250000000;
                    selfHostConfig.MaxReceivedMessageSize = 250000000;
                    selfHostConfig.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.LocalOnly;
                    selfHostConfig.ClientCredentialType = HttpClientCredentialType.None;
                    // Attribute routes are mapped before the plugins add their own routes to the
                    // same table.
                    selfHostConfig.MapHttpAttributeRoutes();

                    foreach (Link_Row apiLink in apiLinks)
                    {
                        // Each plugin DLL is loaded from the interface folder under the name
                        // stored on its link row.
                        LinkDllLoader linkDllLoader = LinkDllLoader.GetDllLoader(Path.Combine(Variables.InterfaceFolder, apiLink.LNK_DLL.ToString()));

                        if (linkDllLoader != null)
                        {
                            ILinkWebApi currentApi = null;

                            // The link's order value selects objects, with -1 when it is missing;
                            // only the first object returned is used.
                            LinkTypeObject[] linkObjects = linkDllLoader.LinkObjectCollection.GetItems(LinkType.WebApi, apiLink.LNK_DLL_ORD.ToInt32(-1));
                            if (linkObjects != null)
                                if (linkObjects.Length > 0)
                                {
                                    currentApi = linkObjects[0].GetInstance() as ILinkWebApi;

                                    currentApi.LinkRow = apiLink;

                                    // A plugin rejected by TryAddLinkObject is logged and adds no
                                    // routes, docs or assembly.
                                    if (WebApiHelper.TryAddLinkObject(currentApi))
                                    {
                                        if (currentApi.HasOptions)
                                        {
                                            currentApi.DeserializeOptions(apiLink.LNK_OPT.ToString());
                                        }

                                        if (apiPluginsList == null)
                                            apiPluginsList = new List<ILinkWebApi>();
                                        apiPluginsList.Add(currentApi);

                                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(7758) + apiLink.LNK_DLL.ToString() + l.br(7768));
                                        currentApi.MapRoutes(selfHostConfig.Routes);
                                        currentApi.Configure(selfHostConfig);
                                        // The first documentation stream becomes the root XML and
                                        // later streams add their child elements to it, giving one
                                        // merged file for Swagger.
                                        using (Stream docStream = currentApi.GetDocStream())
                                        {
                                            if (docStream != null)
                                            {
                                                if (endPointsDataXml == null)
                                                {
                                                    endPointsDataXml = XElement.Load(docStream);
                                                }
                                                else
                                                {
                                                    foreach (XElement element in XElement.Load(docStream).Elements())
                                                        endPointsDataXml.Add(element);
                                                }
                                            }
                                        }

                                        if (controllerAssemblies == null)
                                            controllerAssemblies = new List<Assembly>();
                                        // The plugin's assembly is recorded for every accepted
                                        // plugin, even when the same DLL is listed twice.
                                        controllerAssemblies.Add(linkDllLoader.Assembly);
                                    }
                                    else
                                        Core.Base.Log.WriteLog(LogEventType.Information, l.br(7758) + apiLink.LNK_DLL.ToString() + l.br(7802));
                                }
                        }
                    }

                    // ajouter éventuellement documentation XML web API
                    var checkMachinesDataTablesFilterProvider = selfHostConfig.EnableSwagger((SwaggerDocsConfig c) =>
                    {
                        c.OperationFilter<Consumes>();
                        c.SingleApiVersion(l.br(7729), l.br(7730))
                        .Description(l.br(7875));

                        // The merged documentation is saved to a temporary file because
                        // IncludeXmlComments takes a path.
                        if (endPointsDataXml != null)
                        {
                            string xmlPath = Path.GetTempFileName();
                            endPointsDataXml.Save(xmlPath);
                            c.IncludeXmlComments(xmlPath);
                        }
                    });

                    checkMachinesDataTablesFilterProvider.EnableSwaggerUi(c =>
                    {
                        c.CustomAsset(l.br(7458), Assembly.GetExecutingAssembly(), l.br(7645));
                        c.InjectStylesheet(Assembly.GetExecutingAssembly(), l.br(7561), l.br(7588));
                    });

                    HttpSelfHostServer server = new HttpSelfHostServer(selfHostConfig);
                    try
                    {
                        // Opening waits on the shared token; the loop then keeps the server open
                        // until cancellation.
                        server.OpenAsync().Wait(cancelTknSrc.Token);
                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(7693), baseURI));

                        while (cancelTknSrc.Token.IsCancellationRequested == false)
                        {
                            Thread.Sleep(500);
                        }

                        Core.Base.Log.WriteLog(LogEventType.Information, string.Format(l.br(7703), baseURI));
                        Debugger.Break();
                    }
                    finally
                    {
                        // The finally disposes the server whether the wait, the loop or the
                        // logging throws.
                        if (server != null)
                            ((IDisposable)server).Dispose();
                    }
                }
                catch (Exception exception)
                {
                    // The failure is logged with baseURI, which is null if building it was what
                    // failed.
                    Core.Base.Log.WriteLog(exception);
                    Core.Base.Log.WriteLog(LogEventType.Exception, string.Format(l.br(7703), baseURI));
                }
            }
        }
        #endregion Méthodes privées
    }
}
