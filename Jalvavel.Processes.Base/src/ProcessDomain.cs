/*
 * Hosts one run of an application process type. Init fills the static Variables from the caller's
 * settings, loads remoting on 64-bit processes, sets up parameters and optional licensing, and
 * marks the instance ready. SetListener and InitTelsazoMacros copy log writers and ini buffers
 * into the same static state. Run then builds a fresh instance of the stored type and disposes of
 * it once its result is returned. Dispose unloads remoting and waits for the thread pool to stop.
 */
using System;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using static ValvoNia.Base.Log;
using Enums = ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Threading;
using System.Threading;
using NormeLin.Base.Param;
using ValvoNia.Cad.Graphics;
using System.Diagnostics;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;

namespace Jalvavel.Processes.Base
{
    /// <summary>
    /// Deriving from MarshalByRefObject means a caller in another application domain works with
    /// this instance through a proxy, so each call changes the static state of the domain that
    /// holds the instance.
    /// </summary>
    [Serializable]
    class ProcessDomain : MarshalByRefObject, IDisposable
    {
        #region Fields

        /// <summary>
        /// Set only at the end of a successful Init; Run requires it, and a second Init is refused
        /// once it is set.
        /// </summary>
        private bool isInit;
        private Type processType;

        #endregion Fields

        #region Methods

        public ProcessDomain()
        {
        }

        public void Init(
            Type processType, string moduleName, bool traceEnabled,
            Assembly entryAssembly, string licenseKeyServer, ISourceModule sourceModule, bool writeInitFiles, Win32ApplicationContextMode applicationContextMode)
        {
            if (processType == null)
            {
                throw new ArgumentNullException(nameof(processType));
            }
            // Because the flag is set only at the end, an Init that threw part-way can be called
            // again.
            if (isInit)
            {
                throw new InvalidOperationException();
            }

            this.processType = processType;

            EyeshotHelper.UnlockLicense();

            Variables.SetEntryAssembly(entryAssembly);

            Variables.LogArgs = traceEnabled;

            ThreadPool.Initialize();

            Variables.PackageName = "";

            Variables.RabbitMQRootConfigName = "";

            Variables.VersionApplication = PackageVersion.GetVersion("", true);

            Variables.IsBeta = PackageVersion.IsBeta("");

            Variables.BetaVersion = PackageVersion.GetBetaVersion("");

            Variables.PublicPackageVersionName = PackageVersion.GetPublicName("");

            Variables.ExecutionMode = Enums.ExecutionMode.Process;

            // Remoting is registered and loaded only in 64-bit processes; the handler is attached
            // before Load so it is in place for any AddingRemotingDescription raised while
            // loading.
            if (Environment.Is64BitProcess)
            {
                RemotingManager.AddingRemotingDescription += (args) =>
                {
                    args.Add(new RemotingDescription("", typeof(Jalvavel.Solrozo.Base.Remoting.ISolrozoControl), typeof(Jalvavel.Solrozo.Base.Remoting.SolrozoControl)));
                };
                RemotingManager.Load(applicationContextMode);
            }

            LocalSettingsHelper.LoadFile("");

            ModuleManager.Manager.SetSourceModule(sourceModule);

            Variables.ModuleName = moduleName;

            Variables.VersionApplication = new Version(0, 0, 0);

            Variables.ModuleName = "Caliss Pipe Pro";

            Param_Factory.InitParam(true);
            Param_Factory.InitParam_Nesting();
            Param_Factory.InitParam_Winsteel(true, writeInitFiles);

            // Licensing is set up only when a server key is given; a null or empty key skips it.
            if (!string.IsNullOrEmpty(licenseKeyServer))
            {
                VelviLor.Manager.InitLicensing(licenseKeyServer);
            }

            isInit = true;
        }

        public void SetListener(
            SynchronizedTraceListener traceListener, SynchronizedTraceListener errorListener,
                SynchronizedTraceListener warningListener, SynchronizedTraceListener informationListener,
                SynchronizedTraceListener debugListener, SynchronizedTraceListener fatalListener)
        {
            Log.SetErrorListener(errorListener);
            Log.SetWarningListener(warningListener);
            Log.SetInformationListener(informationListener);
            Log.SetTraceListener(traceListener);
            Log.SetDebugListener(debugListener);
            Log.SetFatalListener(fatalListener);
        }

        public void InitTelsazoMacros(string robotIniFileBuffer, string millIniFileBuffer, string stozzaIniFileBuffer)
        {
            Variables.RobotIniFileBuffer = robotIniFileBuffer;
            Variables.MillIniFileBuffer = millIniFileBuffer;
            Variables.StozzaIniFileBuffer = stozzaIniFileBuffer;
        }

        public object Run(object args)
        {
            if (!isInit)
            {
                throw new InvalidOperationException();
            }

            // Each Run creates a new instance of the stored type, which must implement
            // IApplicationProcess or the cast throws; the using block disposes of it even when its
            // Run throws.
            using (var process = (IApplicationProcess)Activator.CreateInstance(processType))
            {
                return process.Run(args);
            }
        }

        public void Dispose()
        {
            RemotingManager.UnLoad();
            ThreadPool.Clear();
            // Dispose blocks, checking every 100 ms, until the pool reports it has stopped after
            // Clear.
            while (ThreadPool.Started)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        #endregion Methods
    }
}
