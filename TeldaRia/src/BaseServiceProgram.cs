/*
 * Starts one executable either under the Windows service control manager or from a console, with
 * the same derived-class hooks for both. Run reads the address, port, mode and debug switches from
 * the command line and loads local settings. It then branches on Environment.UserInteractive. A
 * non-interactive start goes to RunAsAService; a console start installs, uninstalls, or runs the
 * service object in-process until a key ends it. Derived classes supply the service name, the
 * remoting flag, the recurring-task flag and the factory GetNewServiceApp, which each run path
 * calls once.
 */
namespace TeldaRia
{
    using System;
    using System.Collections.Generic;
    using System.Configuration.Install;
    using System.IO;
    using System.ServiceProcess;
    using System.Text;
    using ValvoNia.Base;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Remoting;
    using ValvoNia.Base.Tools;
    using VelviLor;

    /// <summary>
    /// Program to control of service.
    /// </summary>
    /// <typeparam name="T">Object of service.</typeparam>
    public abstract partial class BaseServiceProgram<T>
        where T : ServiceBase, IServiceApp
    {
        /// <summary>
        /// Gets a value indicating whether the remoting server is to be loaded.
        /// </summary>
        public abstract bool UseSpWin32 { get; }

        /// <summary>
        /// Gets a name of the service.
        /// </summary>
        public abstract string ServiceName { get; }

        /// <summary>
        /// Gets a value indicating whether sense to try start recurrency task.
        /// </summary>
        public abstract bool CheckReccurencyTask { get; }

        /// <summary>
        /// Gets max size of log file.
        /// </summary>
        /// <returns>Size.</returns>
        public virtual int GetMaxLogFileSize() => Variables.LocalSettings.GlobalOptions.MaxLogFileSize;

        /// <summary>
        /// Run of service.
        /// </summary>
        /// <param name="args">Command line args.</param>
        public void Run(string[] args)
        {
            // Both values are read before settings load. With no "/IP=" argument the address stays
            // null, and with no "/PORT=" argument the port is 8001.
            IPAddress ipAddress = GetIPAddress(args);
            int portNumber = GetPortNumber(args);

            DebugLevel debugLevel = DebugLevel.None;

            // Initialize is called before LoadFile, and both run before GlobalOptions is read
            // below.
            LocalSettingsHelper.Initialize();
            LocalSettingsHelper.LoadFile();

            // A derived class can override GetMaxLogFileSize. The loaded value is replaced only
            // when it differs, so the base implementation leaves the settings unchanged.
            if (Variables.LocalSettings.GlobalOptions.MaxLogFileSize != this.GetMaxLogFileSize())
            {
                Variables.LocalSettings.GlobalOptions.MaxLogFileSize = this.GetMaxLogFileSize();
            }

            // Under the service control manager the process is not user-interactive, so this is
            // the service path. Only the /DEBUG switch is passed through, and install or uninstall
            // switches are not checked here.
            if (!Environment.UserInteractive)
            {
                this.RunAsAService(ipAddress, portNumber, DebugEnabled(args));
            }
            else
            {
                ConsoleHelper.ShowConsoleWindow();
                Console.OutputEncoding = System.Text.Encoding.UTF8;
                // Assigned rather than combined, so in console mode tracing follows
                // ConsoleTraceEnabled (true in the base class) or a /DEBUG switch.
                Variables.LogArgs = this.ConsoleTraceEnabled() || DebugEnabled(args);
                Log.StartSession(LogTarget.Console);

                // The level ends as DebugTech when the Tech root parameter is set and as Debug
                // otherwise, so None is never stored in console mode.
                if (Variables.RootParameters.Tech)
                {
                    debugLevel = DebugLevel.DebugTech;
                }

                if (debugLevel == DebugLevel.None)
                {
                    debugLevel = DebugLevel.Debug;
                }

                Variables.DebugLevel = debugLevel;

                // The mode comes from the first /INSTALL or /UNINSTALL argument; anything else
                // runs the service in the console.
                InteractiveMode mode = GetMode(args);
                if (mode != InteractiveMode.Install)
                {
                    if (mode == InteractiveMode.Uninstall)
                    {
                        // The entry assembly's file path is what the installer helper receives.
                        Uninstall(Variables.GetEntryAssembly().Location);
                    }
                    else
                    {
                        this.RunInteractive(ipAddress, portNumber);
                    }
                }
                else
                {
                    // Install uninstalls first, so repeating /INSTALL replaces an existing
                    // registration.
                    Install(Variables.GetEntryAssembly().Location, ipAddress, portNumber);
                }
            }
        }

        /// <summary>
        /// Whether sense to trace.
        /// </summary>
        /// <returns>Returns value.</returns>
        protected virtual bool ConsoleTraceEnabled()
        {
            // Returning false in a derived class turns off console tracing unless a /DEBUG switch
            // is given.
            return true;
        }

        /// <summary>
        /// Gets new of service.
        /// </summary>
        /// <param name="ipAddress">Service IP address.</param>
        /// <param name="PortNumber">TCP port number.</param>
        /// <returns>Service.</returns>
        protected abstract T GetNewServiceApp(IPAddress ipAddress, int PortNumber);

        /// <summary>
        /// Run as service.
        /// </summary>
        /// <param name="ipAddress">IP Address.</param>
        /// <param name="portNumber">Service port number.</param>
        /// <param name="debugEnabled">Need debug.</param>
        private void RunAsAService(IPAddress ipAddress, int portNumber, bool debugEnabled)
        {
            // The handler is attached before logging starts, so it also covers failures in the log
            // setup below.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Tools.CurrentDomainUnhandledException);

            string logFilePath = null;
            // OR-ing keeps tracing on if it was already enabled, so /DEBUG can only turn it on.
            Variables.LogArgs |= debugEnabled;
            // MustToHaveServiceName throws when ServiceName is blank, so the service fails before
            // any log session is opened.
            logFilePath = this.GetLogFilePath(this.MustToHaveServiceName());
            Log.StartSession(LogTarget.File, logFilePath, this.MustToHaveServiceName());

            // The log file path is written only when tracing is on.
            if (Variables.LogArgs)
            {
                Log.WriteLog(LogEventType.Info, $"Trace enabled = {Variables.LogArgs}, log file = {logFilePath}");
            }
            else
            {
                Log.WriteLog(LogEventType.Info, $"Trace enabled = {Variables.LogArgs}");
            }

            // The remoting description is registered through the event before Load, and only in a
            // 64-bit process with UseSpWin32 set.
            if (Environment.Is64BitProcess)
            {
                if (this.UseSpWin32)
                {
                    RemotingManager.AddingRemotingDescription += (RemotingDescriptionEventArgs args) =>
                    {
                        args.Add(new RemotingDescription(Jalvavel.Solrozo.Base.Remoting.SolrozoControl.Name, typeof(Jalvavel.Solrozo.Base.Remoting.ISolrozoControl), typeof(Jalvavel.Solrozo.Base.Remoting.SolrozoControl)));
                    };
                    RemotingManager.Load(true);
                }
            }

            ServiceBase[] servicesToRun = new ServiceBase[]
            {
                this.GetNewServiceApp(ipAddress, portNumber),
            };

            // ServiceBase.Run blocks until the service control manager stops the service, so the
            // unload below happens after shutdown.
            ServiceBase.Run(servicesToRun);

            // Unloading runs in any 64-bit process, whether or not UseSpWin32 caused a load.
            if (Environment.Is64BitProcess)
            {
                RemotingManager.UnLoad();
            }
        }

        public virtual string GetLogFilePath(string serviceName)
        {
            // Example: a service name "Agent" gives ApplicationData\Veltelin2008\Agent.log. A
            // derived class may override the location.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Veltelin2008", $"{serviceName}.log");
        }

        /// <summary>
        /// Run as user application.
        /// </summary>
        /// <param name="ipAddress">IP address.</param>
        /// <param name="portNumber">Service port number.</param>
        private void RunInteractive(IPAddress ipAddress, int portNumber)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Tools.CurrentDomainUnhandledException);

            try
            {
                // Any exception from this call ends the console run before remoting or the service
                // object is created, once the user presses Enter.
                HttpACLHelper.EnsureReservation(ServiceAccount.User, portNumber);
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, "Try again with admin rights for first setup!");
                Console.ReadLine();
                return;
            }

            // Same registration as the service path: only in a 64-bit process and with UseSpWin32
            // set.
            if (Environment.Is64BitProcess)
            {
                if (this.UseSpWin32)
                {
                    RemotingManager.AddingRemotingDescription += (RemotingDescriptionEventArgs args) =>
                    {
                        args.Add(new RemotingDescription(Jalvavel.Solrozo.Base.Remoting.SolrozoControl.Name, typeof(Jalvavel.Solrozo.Base.Remoting.ISolrozoControl), typeof(Jalvavel.Solrozo.Base.Remoting.SolrozoControl)));
                    };
                    RemotingManager.Load(true);
                }
            }

            // The type constraint makes T both a ServiceBase and an IServiceApp, so this cast
            // succeeds on any non-null result.
            IServiceApp app = (IServiceApp)this.GetNewServiceApp(ipAddress, portNumber);

            try
            {
                bool exitFlag = false;
                bool reload = false;

                // DoStart is called directly instead of through the service control manager. The
                // matching DoStop comes only after the key loop ends without an exception.
                app.DoStart();

                if (this.CheckReccurencyTask)
                {
                    Log.WriteLog(LogEventType.Info, $"Service '{this.MustToHaveServiceName()}' is running now! Press ESC to stop. Press CTRL+R to try start recurring tasks.");
                }
                else
                {
                    Log.WriteLog(LogEventType.Info, $"Service '{this.MustToHaveServiceName()}' is running now! Press ESC to stop.");
                }

                while (!exitFlag)
                {
                    // Keys are read without echo. Ctrl+D sets the exit flag, Ctrl+R sets the
                    // reload flag, and other keys change nothing.
                    ConsoleKeyInfo ck = Console.ReadKey(true);
                    if (!((ck.Modifiers & ConsoleModifiers.Control) > 0 && ck.Key == ConsoleKey.R))
                    {
                        if ((ck.Modifiers & ConsoleModifiers.Control) > 0 && ck.Key == ConsoleKey.D)
                        {
                            exitFlag = true;
                        }
                    }
                    else
                    {
                        reload = true;
                    }

                    // The reload request is consumed only when CheckReccurencyTask is true;
                    // otherwise Ctrl+R has no effect.
                    if (this.CheckReccurencyTask && reload)
                    {
                        reload = false;
                        Log.WriteLog(LogEventType.Info, "Recurring tasks is starting!");
                        app.TryRecurringTask();
                    }
                }

                app.DoStop();
                if (Environment.Is64BitProcess)
                {
                    RemotingManager.UnLoad();
                }

                Log.WriteLog(LogEventType.Info, $"Service '{this.MustToHaveServiceName()}' have stoped!");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The console then waits for Enter so the
                // output stays visible before the method returns.
                Log.WriteLog(LogEventType.Error, ex.Message);
                Log.WriteLog(LogEventType.Error, "Service exited with error.");
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Returns the service name.
        /// </summary>
        /// <returns>Service name.</returns>
        private string MustToHaveServiceName()
        {
            string name = this.ServiceName;
            // Null, empty or whitespace-only names throw; every caller needs a usable name for log
            // paths and messages.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new InvalidOperationException("Service Name not defined! 'ServiceName' property is empty.");
            }

            return name;
        }

        /// <summary>
        /// Установка.
        /// </summary>
        /// <param name="directory">Путь к сборке.</param>
        /// <param name="ipAddress">IP-адрес.</param>
        /// <param name="portNumber">Порт.</param>
        private static void Install(string directory, IPAddress ipAddress, int portNumber)
        {
            List<string> args = null;
            try
            {
                // Uninstall swallows its own errors, so a missing earlier registration does not
                // stop the install.
                Uninstall(directory);
                args = new List<string>();
                args.Add(directory);
                // The arguments after the assembly path are optional. The address is added only
                // when one was parsed, and the port only when it is not negative. With no "/PORT="
                // argument the default 8001 is passed.
                if (ipAddress != null)
                {
                    args.Add($"ip={ipAddress}");
                }

                if (portNumber >= 0)
                {
                    args.Add($"port={portNumber}");
                }

                // Any exception from the installer is swallowed, so a failed install writes
                // nothing to the log.
                ManagedInstallerClass.InstallHelper(args.ToArray());
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Удаление.
        /// </summary>
        /// <param name="directory">Путь к сборке.</param>
        private static void Uninstall(string directory)
        {
            try
            {
                List<string> args = new List<string>();
                // Putting "/uninstall" before the path makes InstallHelper remove the installation
                // instead of adding it.
                args.Add("/uninstall");
                args.Add(directory);
                ManagedInstallerClass.InstallHelper(args.ToArray());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Определяет режим запуска.
        /// </summary>
        /// <param name="args">Параметры командной строки.</param>
        private static InteractiveMode GetMode(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // The comparison is case-insensitive and exact, so "/install" matches but
                // "/install:x" does not. The first matching argument decides.
                if (args[i].ToUpperInvariant() == "/INSTALL")
                {
                    return InteractiveMode.Install;
                }

                if (args[i].ToUpperInvariant() == "/UNINSTALL")
                {
                    return InteractiveMode.Uninstall;
                }
            }

            return InteractiveMode.Test;
        }

        /// <summary>
        /// Получает IP-адрес из параметров командной строки.
        /// </summary>
        /// <param name="args">Параметры командной строки.</param>
        private static IPAddress GetIPAddress(string[] args)
        {
            IPAddress res = null;
            int i = 0;
            while (true)
            {
                if (i >= args.Length)
                {
                    break;
                }

                string key = args[i];
                // Only the first "/IP=" argument counts. If its text after the four-character
                // prefix does not parse, TryParse leaves the result null.
                if (key.ToUpperInvariant().StartsWith("/IP="))
                {
                    IPAddress.TryParse(key.Substring(4).Trim(), out res);
                    break;
                }

                i++;
            }

            return res;
        }

        /// <summary>
        /// Получает номер порта из параметров командной строки.
        /// </summary>
        /// <param name="args">Параметры командной строки.</param>
        private static int GetPortNumber(string[] args)
        {
            int portNumber = 8001;
            int i = 0;
            while (true)
            {
                if (i >= args.Length)
                {
                    break;
                }

                string ps = args[i];
                // Example: "/port=9000" gives 9000, while "/PORT=abc" gives 0 because a failed
                // TryParse writes 0 over the 8001 default. A later "/PORT=" argument is never
                // read.
                if (ps.ToUpperInvariant().StartsWith("/PORT="))
                {
                    int.TryParse(ps.Substring(6).Trim(), out portNumber);
                    break;
                }

                i++;
            }

            return portNumber;
        }

        /// <summary>
        /// Определяет, начинается ли какой-либо аргумент с /DEBUG.
        /// </summary>
        /// <param name="args">Параметры.</param>
        private static bool DebugEnabled(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // This is a prefix test, so "/debug", "/DEBUG=1" and "/Debugging" all enable
                // debug.
                if (args[i].ToUpperInvariant().StartsWith("/DEBUG"))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
