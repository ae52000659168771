/*
 * Hosts the REST API as a single-instance service. The constructor prepares a long-running task
 * bound to a cancellation token, and Initialize starts it once base initialization succeeds.
 * GetDiagnostic and QueryStop can both cancel the task through that shared token. Static status
 * entries for the API and the licence server are shared by all instances and start as Stopped.
 * Diagnostics also compare the current DB parameters with the stored server and name to tell
 * whether a restart is needed.
 */
using TeldaRia;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using Swashbuckle.Application;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Dispatcher;
using System.Web.Http.SelfHost;
using Jalvavel.Rest.TradMobile.Service;
using Core = ValvoNia.Base;
using TheWebApi = System.Web.Http.SelfHost.HttpSelfHostServer;

namespace Jalvavel.Rest.FeedbackMobile
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class RestFeedbackMobileService : TeldaRiaBase, SolveVanMobileFeedbackService
    {
        /// <summary>
        /// Created unstarted in the constructor; its status decides whether Initialize starts it
        /// and whether GetDiagnostic cancels it.
        /// </summary>
        private Task webAPI;
        /// <summary>
        /// The token is passed to the task when it is created, and it is cancelled by QueryStop and
        /// by the failure check in GetDiagnostic.
        /// </summary>
        private CancellationTokenSource cancelTknSrc;
        private Uri baseURI;
        private static string baseUriPrefix;
        private static ServiceDiagnostic webApiStatus;
        private static ServiceDiagnostic licenServerStatus;

        private static string dbServer;

        private static string dbName;

        /// <summary>
        /// The task is only created here and not started, so no work runs until Initialize calls
        /// Start.
        /// </summary>
        public RestFeedbackMobileService()
        {
            cancelTknSrc = new CancellationTokenSource();
            webAPI = new Task(RunWebApi, null, cancelTknSrc.Token, TaskCreationOptions.LongRunning);

            // Applies to threads in the app domain that have no culture set explicitly, so work
            // run later by the API task uses the configured culture.
            CultureInfo.DefaultThreadCurrentCulture = Core.Variables.Culture;
           
        }


        static RestFeedbackMobileService()
        {
            webApiStatus = new ServiceDiagnostic(ServiceDiagnosticStatus.Stopped, "Rest API NOK");
            licenServerStatus = new ServiceDiagnostic(ServiceDiagnosticStatus.Stopped, "Licence server NOK");
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public override bool Initialize(string ip, int port)
        {
            bool result = base.Initialize(ip, port);
            if (result)
            {
                // Start is skipped while the task is already running, so a repeated call returns
                // the base result without a second start.
                if (this.webAPI.Status != TaskStatus.Running)
                {
                    this.webAPI.Start();

                    // Avoid Eyeshot env error
                    ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment();

                    // Pauses the caller for one second after the start before reporting success.
                    System.Threading.Thread.Sleep(1000);
                    return result;
                }
            }
            else
            {
                Core.Log.WriteLog(Core.Enums.LogEventType.Error, "An unexpected error occured on the Self-Hosted RestAPI Service Initialization, kindly check and make sure that there is not another instance running");
            }

            return result;
        }

        private void SwaggerDocConfig(SwaggerDocsConfig c)
        {
            c.SingleApiVersion("v1", "Jalvavel.Rest.FeedbackMobile").Description("API for your Stamping solution using SpirIT");
            // The format placeholder receives the application base directory, resolving to the
            // bin\REST.xml path under that directory.
            c.IncludeXmlComments(string.Format(xmlDocPath, AppDomain.CurrentDomain.BaseDirectory));
        }

        string xmlDocPath = @"{0}bin\REST.xml";

        [SuppressMessage("Reliability", "CA2000:VideDsjetsAvantPertedePortee", Justification = "<En attente>")]
        public override bool NeedProtection
        {
            get
            {
                return true;
            }
        }

        public override bool CanUseRecurrence
        {
            get
            {
                return false;
            }
        }

        protected override string ModuleName
        {
            get
            {
                return "Rest API Service";
            }
        }


        /// <summary>
        /// The identity is logged before its contract is changed, so the log shows the value
        /// returned by the base.
        /// </summary>
        public override ServiceIdentity GetIdentity()
        {
            var info = base.GetIdentity();

            Core.Log.WriteLog(Core.Enums.LogEventType.Message, info.ToString(), "");

            info.ServiceContract = ServiceContractType.SpRestAPIService;

            return info;
        }


        /// <summary>
        /// This method only logs: it builds the SpiritMobile folder path under the application data
        /// directory and writes it at debug level, without touching the folder.
        /// </summary>
        public override void PerformReccuringTask()
        {
            Core.Log.WriteLog(Core.Enums.LogEventType.Information, "Recurring Rest API Task Started");

            string folderPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SpiritMobile");

            Core.Log.WriteLog(Core.Enums.LogEventType.Debug, "Recurring Rest API Task | fileName" + folderPath);
        }

        public override int LoadConfiguration()
        {
            Core.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "LoadConfiguration start");
            return base.LoadConfiguration<RestAPIServiceParams>();
        }

        public override bool WriteConfiguration()
        {
            Core.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "WriteConfiguration start");
            return base.WriteConfiguration<RestAPIServiceParams>();
        }


        public override ServiceDiagnostics GetDiagnostic()
        {
            ServiceDiagnostics diagnostics = base.GetDiagnostic();

            licenServerStatus = Jalvavel.Rest.FeedbackMobile.LicenceManagement.LicenceContext.GetLicenceServerStatus(parameters.ProtectionKeyServer);
            diagnostics.Items.Add(licenServerStatus);

            diagnostics.Items.Add(webApiStatus);

            var dbStatus = new ServiceDiagnostic();
            // When the current parameters differ from the stored server or name, a restart is
            // requested only if both stored values are non-null; otherwise, and whenever nothing
            // differs, the DB entry reports OK.
            if (!parameters.DbServer.Equals(dbServer) || !parameters.DbName.Equals(dbName))
            {
                if (dbServer != null && dbName != null)
                {
                    dbStatus.Status = ServiceDiagnosticStatus.Stopped;
                    dbStatus.Message = "Restart service to apply new DB configuration";
                }
                else
                {
                    dbStatus.Status = ServiceDiagnosticStatus.Running;
                    dbStatus.Message = "DB config Ok";
                }
            }
            else
            {
                dbStatus.Status = ServiceDiagnosticStatus.Running;
                dbStatus.Message = "DB config Ok";
            }

            diagnostics.Items.Add(dbStatus);

            // The condition groups as (overall status not Running and task active and licence
            // Removed) or API status Removed; because || binds loosest, a Removed API status
            // cancels the task even when everything else is running.
            if (diagnostics.OveralStatus != ServiceDiagnosticStatus.Running
                && ((webAPI.Status == TaskStatus.Running || webAPI.Status == TaskStatus.WaitingForActivation || webAPI.Status == TaskStatus.WaitingForChildrenToComplete || webAPI.Status == TaskStatus.WaitingToRun)
                && licenServerStatus.Status == ServiceDiagnosticStatus.Removed) ||
                webApiStatus.Status == ServiceDiagnosticStatus.Removed)
            {
                this.cancelTknSrc.Cancel();
            }

            return diagnostics;
        }

        public override bool QueryStop()
        {
            // The API task is cancelled before the call is passed on to the base.
            if (this.cancelTknSrc != null)
            {
                this.cancelTknSrc.Cancel();
            }

            return base.QueryStop();
        }
        #region SP Log Service
        /// <summary>
        /// This method always throws, so callers of the log contract get no stream from this
        /// service.
        /// </summary>
        public RemoteLogInfo GetLogStream()
        {
            throw new NotSupportedException("Log stream is not available for this service.");
        }
        #endregion
    }
}
