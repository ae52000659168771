/*
 * Manages a connection to a running Tekla Structures instance through an IApi object that is
 * loaded either into the current AppDomain or into a separate one. The connect methods pick a
 * version-specific API manager, hook its assembly-resolve and unhandled-exception handlers onto
 * the hosting domain, and keep it only if it reports Connected. Dispose reverses this by releasing
 * the API and unloading any separate domain. Many public members first check a background-worker
 * form for a pending cancellation, so work stops once the user cancels.
 */
namespace QuavoRio
{
    using ValvoNia.Base;
    using ValvoNia.Cad.Tekla;
    using Jalvavel.Forms;
    using QuavoRio.Api;
    using System;
    using System.Windows.Forms;
    using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

    internal abstract class TeklaStructures : ITeklaApplication
    {
        protected IApi api;
        protected TeklaConnectionStatus connectionStatus;
        protected Application.TeklaApplication application;
        protected bool isMacro;
        protected BackGroundWorkerForm bgwfApplication;
        protected TeklaVersion version;
        /// <summary>
        /// Stays null when the API is loaded into the current domain (staticLink true); otherwise
        /// holds the separate domain that hosts the API and is unloaded on failure or Dispose.
        /// </summary>
        protected AppDomain apiDomain;
        protected bool staticLink;
        protected ApplicationStatus status;

        public QuavoRio.Application.TeklaApplication Application
        {
            get
            {
                return this.application;
            }
        }

        internal IApi Api
        {
            get
            {
                return this.api;
            }
        }

        public TeklaConnectionStatus ConnectionStatus
        {
            get
            {
                return this.connectionStatus;
            }
        }

        public bool IsMacro
        {
            get
            {
                return this.isMacro;
            }
        }

        /// <summary>
        /// Exposed as object, but the setter casts to BackGroundWorkerForm, so a value of any other
        /// non-null type throws InvalidCastException.
        /// </summary>
        public object BgwfApplication
        {
            get
            {
                return this.bgwfApplication;
            }
            set
            {
                this.bgwfApplication = (BackGroundWorkerForm)value;
            }
        }

        public TeklaVersion Version
        {
            get
            {
                return this.version;
            }
        }

        public bool StaticLink
        {
            get
            {
                return this.staticLink;
            }
            set
            {
                this.staticLink = value;
            }
        }

        public ApplicationStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// Wraps an existing application and marks the instance as a macro; it starts unconnected,
        /// statically linked and targeting Latest.
        /// </summary>
        internal TeklaStructures(Application.TeklaApplication application)
        {
            this.application = application;
            this.api = null;
            this.apiDomain = null;
            this.connectionStatus = TeklaConnectionStatus.NotConnected;
            this.isMacro = true;
            this.staticLink = true;
            this.version = TeklaVersion.Latest;
            this.status = ApplicationStatus.Success;
        }

        /// <summary>
        /// Only ExportCAM3D creates an application here; any other type leaves Application null.
        /// Unlike the other constructor, isMacro is false.
        /// </summary>
        public TeklaStructures(TeklaApplication type)
        {
            this.application = null;
            switch (type)
            {
                case TeklaApplication.ExportCAM3D:
                    this.application = new ExportCAM3D.ExportCAM3DApplication();
                    break;
            }
            this.api = null;
            this.apiDomain = null;
            this.connectionStatus = TeklaConnectionStatus.NotConnected;
            this.isMacro = false;
            this.staticLink = true;
            this.version = TeklaVersion.Latest;
            this.status = ApplicationStatus.Success;
        }

        /// <summary>
        /// The API is disposed before the domain that hosts it is unloaded. Afterwards the object
        /// reports NotConnected.
        /// </summary>
        internal virtual void Dispose()
        {
            if (this.api != null)
            {
                // Handlers are removed by hand only when the API lived in the current domain,
                // because that is where the connect code attached them.
                if (this.apiDomain == null)
                {
                    this.DetachCurrentDomainHandlers(this.api);
                }
                this.api.Dispose();
                this.api = null;
            }
            if (this.apiDomain != null)
            {
                TeklaHelper.UnloadApi(ref this.apiDomain);
            }
            this.connectionStatus = TeklaConnectionStatus.NotConnected;
        }

        private void DetachCurrentDomainHandlers(IApi oldApi)
        {
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(oldApi.DomainAssemblyResolve);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(oldApi.DomainUnhandledException);
        }

        /// <summary>
        /// Any exception from opening the manager is swallowed, so a failure is silent to the
        /// caller.
        /// </summary>
        public void ShowApiManager()
        {
            try
            {
                TeklaHelper.ShowApiManager();
            }
            catch
            {
            }
        }

        internal void ConnectToApiManager()
        {
            this.ConnectToAnyApiManager();
        }

        /// <summary>
        /// Latest is not a concrete version: it triggers a search over all versions instead of a
        /// single connect attempt.
        /// </summary>
        public void ConnectToApiManager(TeklaVersion version)
        {
            if (version != TeklaVersion.Latest)
            {
                this.ConnectToVersionApiManager(version);
            }
            else
            {
                this.ConnectToAnyApiManager();
            }
        }

        private void ConnectToVersionApiManager(TeklaVersion version)
        {
            // Runs only when there is no worker form or it has no pending cancellation; a
            // cancelled run reports ConnectionFailed without touching the API or domain.
            if (this.bgwfApplication == null || (this.bgwfApplication != null && !this.bgwfApplication.CancellationPending))
            {
                // Without the teklaglobalserver process there is nothing to connect to. Any loaded
                // domain is unloaded and the status becomes ConnectionFailed.
                if (!TeklaHelper.IsProcessRunning("teklaglobalserver"))
                {
                    TeklaHelper.UnloadApi(ref this.apiDomain);
                    this.connectionStatus = TeklaConnectionStatus.ConnectionFailed;
                    return;
                }
                // With static linking off, a separate domain is created on first use and reused by
                // later attempts.
                if (this.apiDomain == null && !this.staticLink)
                {
                    this.apiDomain = AppDomain.CreateDomain("dda5");
                }
                Api.IApi apiManager = TeklaHelper.GetApiManager(this.apiDomain, version, this.staticLink);
                if (apiManager != null)
                {
                    // The handlers go onto whichever domain hosts the API, so assembly resolution
                    // and crash reporting work there.
                    if (this.apiDomain != null)
                    {
                        this.apiDomain.AssemblyResolve += new ResolveEventHandler(apiManager.DomainAssemblyResolve);
                        this.apiDomain.UnhandledException += new UnhandledExceptionEventHandler(apiManager.DomainUnhandledException);
                    }
                    else
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(apiManager.DomainAssemblyResolve);
                        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(apiManager.DomainUnhandledException);
                    }
                    try
                    {
                        // An exception while connecting is only logged; the Connected check below
                        // then decides the outcome.
                        apiManager.ConnectToCurrentModel();
                    }
                    catch (Exception e)
                    {
                        ValvoNia.Base.Log.WriteLog(e, "tekla " + version.ToString(), "error_code_2022", false);
                    }
                    if (apiManager.Connected)
                    {
                        this.connectionStatus = TeklaConnectionStatus.Connected;
                        // Before replacing an earlier API, its current-domain handlers are removed
                        // so they do not stay registered alongside the new ones.
                        if (this.api != null && this.apiDomain == null)
                        {
                            this.DetachCurrentDomainHandlers(this.api);
                        }
                        this.api = apiManager;
                        // Converts by enum name from the API's version enum to the ValvoNia
                        // version enum, so both must define the same member name or Enum.Parse
                        // throws ArgumentException.
                        this.version = (TeklaVersion)Enum.Parse(typeof(TeklaVersion), Enum.GetName(typeof(global::QuavoRio.Api.TeklaVersion), this.api.Version));
                        return;
                    }
                    // A manager that loaded but did not connect leaves the status
                    // ConnectionFailed, the domain unloaded and its handlers detached.
                    this.connectionStatus = TeklaConnectionStatus.ConnectionFailed;
                    TeklaHelper.UnloadApi(ref this.apiDomain);
                    if (this.apiDomain != null)
                    {
                        this.apiDomain.AssemblyResolve -= new ResolveEventHandler(apiManager.DomainAssemblyResolve);
                        this.apiDomain.UnhandledException -= new UnhandledExceptionEventHandler(apiManager.DomainUnhandledException);
                        return;
                    }
                    AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(apiManager.DomainAssemblyResolve);
                    AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(apiManager.DomainUnhandledException);
                    return;
                }
                else
                {
                    // A null manager means none could be loaded for this version, which reports
                    // NotConnected rather than ConnectionFailed.
                    this.connectionStatus = TeklaConnectionStatus.NotConnected;
                    TeklaHelper.UnloadApi(ref this.apiDomain);
                    return;
                }
            }
            else
            {
                this.connectionStatus = TeklaConnectionStatus.ConnectionFailed;
                return;
            }
        }

        /// <summary>
        /// Tries versions from the highest underlying enum value downward and stops at the first
        /// that connects; index 0 is outside the loop, and Latest is skipped wherever it sits. If
        /// none connects, the status from the last attempt remains.
        /// </summary>
        private void ConnectToAnyApiManager()
        {
            Array values = Enum.GetValues(typeof(TeklaVersion));
            for (int i = values.Length - 1; i > 0; i--)
            {
                // A pending cancellation does not end the loop early; it only skips the attempt
                // for each remaining candidate.
                if (this.bgwfApplication == null || (this.bgwfApplication != null && !this.bgwfApplication.CancellationPending))
                {
                    TeklaVersion candidate = (TeklaVersion)values.GetValue(i);
                    if (candidate != TeklaVersion.Latest)
                    {
                        this.ConnectToVersionApiManager(candidate);
                        if (this.connectionStatus == TeklaConnectionStatus.Connected)
                        {
                            return;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a display string from the enum name: for example a name such as Version201
        /// becomes "201" and then "20.1", while Latest is returned as its own name.
        /// </summary>
        public string GetVersion()
        {
            string str = Enum.GetName(typeof(TeklaVersion), this.version);
            str = str.Replace("Version", string.Empty);
            if (this.version != TeklaVersion.Latest && str.Length == 3)
            {
                str = str.Substring(0, 2) + "." + str.Substring(2, 1);
            }
            return str;
        }

        /// <summary>
        /// Compares the given name with the model's project number, ignoring case and surrounding
        /// whitespace; it returns false when cancelled or not connected, and a null modelName
        /// throws NullReferenceException.
        /// </summary>
        public bool CheckModel(string modelName)
        {
            if (this.bgwfApplication == null || (this.bgwfApplication != null && !this.bgwfApplication.CancellationPending))
            {
                if (this.api != null)
                {
                    string projectNumber = this.api.CurrentModel.GetProjectInfo().ProjectNumber;
                    if (modelName.ToUpper().Trim() == projectNumber.ToUpper().Trim())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the current model's folder, or an empty string when cancelled or when no API is
        /// connected.
        /// </summary>
        public string GetModelPath()
        {
            if (this.bgwfApplication == null || (this.bgwfApplication != null && !this.bgwfApplication.CancellationPending))
            {
                if (this.api != null)
                {
                    return this.api.CurrentModel.GetInfo().ModelPath;
                }
            }
            return string.Empty;
        }
    }
}
