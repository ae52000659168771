/*
 * Manages one Windows service and the executable behind it by combining ServiceController and WMI
 * reads with elevated runs of sc.exe, net.exe and the service executable. Answers about
 * deployment, installation, running state, start mode and command-line options are cached in
 * nullable fields and read lazily. Most reads first call GetService, which looks up the
 * ServiceController that the status and start-mode helpers depend on. Writes either launch a
 * process and clear the affected caches, or only replace the cached options. Every launched
 * process is waited on for at most 60 seconds and then killed if needed and disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// This class contains cool stuff on operating windows service that is handling the Exe of services.
    /// This version works on direct call to SC.EXE and not only using the framework classes.
    /// </summary>
    public class ServiceAppManager
    {
        /// <summary>
        /// Create instances of the class, and handle multiple wondows services using single service classes
        /// </summary>
        /// <param name="exeName">The exe name to install e.g xxx.exe</param>
        /// <param name="svcName">The service name to install</param>
        public ServiceAppManager(string exeName, string svcName, bool useScToStartStop = false)
        {
            // The plain executable name is kept as given, while the path starts out in the
            // application's own folder and is only redirected below when this instance manages the
            // backend service.
            this._exeIn = exeName;
            this._exePath = Path.Combine(Variables.ExecutableFolder, exeName);
            this._svcIn = svcName;
            if (this.IsBackendService)
            {
                // A configured backend folder wins. Otherwise the path falls back to an Apps
                // folder beside the executable folder: with ExecutableFolder C:\Prod\Bin the
                // result is C:\Prod\Apps\xxx.exe. If neither can be found, the default path from
                // above stays.
                if (!string.IsNullOrWhiteSpace(Param.BackendServiceFolder))
                {
                    this._exePath = Path.Combine(Param.BackendServiceFolder, exeName);
                }
                else
                {
                    string exeDirectory = null;
                    if (!string.IsNullOrWhiteSpace(Variables.ExecutableFolder))
                    {
                        var di = System.IO.Directory.GetParent(Variables.ExecutableFolder);
                        if (di != null)
                        {
                            exeDirectory = di.FullName;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(exeDirectory))
                    {
                        this._exePath = Path.Combine(exeDirectory, "Apps", exeName);
                    }
                }
            }
            // When true, start and stop go through sc.exe and wait until the polled state matches;
            // when false they use net.exe and rely only on its exit code.
            this._scToStartStop = useScToStartStop;
        }



        /// <summary>
        /// Refresh the results of the service needs to be refreshed
        /// </summary>
        public void Refresh()
        {
            // The cached options in _cfgInfo are not cleared here; only Install and the Trace
            // setter drop them.
            this._serviceController = null;
            this._isInWindows = null;
            this._isRunning = null;
            this._svcStartMode = null;
            this._isExeDeployed = null;
        }




        /// <summary>
        /// Gets if the exe is deployed
        /// </summary>
        public bool IsExeDeployed
        {
            get
            {
                if (this._isExeDeployed == null)
                {
                    // Checked once and then cached, so a file deployed or removed later is only
                    // noticed after Refresh.
                    this._isExeDeployed = File.Exists(this._exePath);
                }

                return this._isExeDeployed.Value;
            }
        }



        /// <summary>
        /// Gets if the service is deployed to Windows
        /// </summary>
        public bool IsInstalledInWindows
        {
            get
            {
                if (this._isInWindows == null)
                {
                    // Passing true forces a fresh enumeration of the installed services, so a
                    // service installed or removed since the last lookup is seen.
                    this.GetService(true);
                    this._isInWindows = this.IsServiceInWindows();
                }

                return this._isInWindows.Value;
            }
        }



        /// <summary>
        /// Gets or sets the service state that is wind the service
        /// working or not
        /// </summary>
        public bool Running
        {
            get
            {
                // An uninstalled service always reads as not running, and the setter below does
                // nothing for it.
                if (this.IsInstalledInWindows)
                {
                    if (this._isRunning == null)
                    {
                        this._isRunning = this.GetIsServiceRunningInWindows();
                    }

                    return this._isRunning.Value;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (this.IsInstalledInWindows)
                {
                    if (this._isRunning == null)
                    {
                        this._isRunning = this.GetIsServiceRunningInWindows();
                    }

                    if (value != this._isRunning.Value)
                    {
                        if (value)
                        {
                            // Each helper clears _isRunning, but the assignment after it wins. A
                            // successful start caches true. A stop that reports success caches
                            // false, and a failed stop caches true again.
                            this._isRunning = this.StartServiceInWindows();
                            return;
                        }
                        this._isRunning = !this.StopServiceInWindows();
                    }
                }
            }
        }



        /// <summary>
        /// Gets or sets the start type of the service
        /// </summary>
        public ServiceStartMode? StartMode
        {
            get
            {
                if (this._svcStartMode == null)
                {
                    // Reuses the cached controller when one exists; when no service matches, the
                    // start mode reads as null.
                    this.GetService();
                    this._svcStartMode = this.GetWindowsStartMode();
                }

                return this._svcStartMode;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Reads the controller directly instead of the cached value, so the comparison
                // uses its current StartType.
                var oldValue = this.GetWindowsStartMode();
                var newValue = value;
                if (oldValue == newValue)
                {
                    //No updates required
                    return;
                }

                // The boolean result is not checked. Both caches are cleared either way, so the
                // next read enumerates the services again and shows what Windows now reports.
                this.UpdateWindowsStartMode(value.Value);
                this._svcStartMode = null;
                this._serviceController = null;
            }
        }



        /// <summary>
        /// Gets or sets the IP address of the service
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                // Loads the options parsed from the registered command line once. When WMI cannot
                // read them, defaults built from the executable path are used instead, so the
                // cache is not null after this call.
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                if (this._cfgInfo != null)
                {
                    return this._cfgInfo.IPAddress;
                }

                return null;
            }

            set
            {
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                if (this._cfgInfo != null)
                {
                    if (this._cfgInfo.IPAddress != value)
                    {
                        // Only the cached options are replaced; nothing is written to Windows
                        // here. A later Install reads this value to add the -S option.
                        this._cfgInfo = new ServiceExeParams(this._cfgInfo.ServiceExePath, value, this._cfgInfo.PortNumber, this._cfgInfo.Trace);
                    }
                }
            }
        }




        /// <summary>
        /// Gets or sets the port number of the service
        /// </summary>
        public int? PortNumber
        {
            get
            {
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                if (this._cfgInfo != null)
                {
                    return this._cfgInfo.PortNumber;
                }

                return null;
            }

            set
            {
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                if (this._cfgInfo != null)
                {
                    var oldValue = this._cfgInfo.PortNumber;
                    var newValue = value;

                    if (oldValue != newValue)
                    {
                        // As with IPAddress, only the cached copy changes, and Install reads it to
                        // add the -L option.
                        this._cfgInfo = new ServiceExeParams(this._cfgInfo.ServiceExePath, this._cfgInfo.IPAddress, value, this._cfgInfo.Trace);
                    }
                }
            }
        }


        /// <summary>
        /// Trace levels 
        /// </summary>
        public bool Trace
        {
            get
            {
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                // Without loaded options this reads as false.
                return (this._cfgInfo != null && this._cfgInfo.Trace);
            }
            set
            {
                if (this._cfgInfo == null)
                {
                    this.GetService();
                    this._cfgInfo = this.GetAppServiceConfg();
                }

                if (this._cfgInfo != null)
                {
                    var oldValue = this._cfgInfo.Trace;
                    var newValue = value;

                    if (oldValue != newValue)
                    {
                        //New trace level configured
                        UpdateServiceConfg(this._svcIn, new ServiceExeParams(this._cfgInfo.ServiceExePath, this._cfgInfo.IPAddress, this._cfgInfo.PortNumber, value));
                        // Unlike IPAddress and PortNumber, the change is written at once through
                        // sc.exe config binPath=, keeping the stored path, address and port. The
                        // cache is then dropped so the next read parses the command line again.
                        this._cfgInfo = null;
                    }
                }
            }


        }



        /// <summary>
        /// Checks if the server is configured to be backend or no
        /// </summary>
        public bool IsBackendService
        {
            get
            {
                // Plain string equality, so the comparison is ordinal and case-sensitive, unlike
                // the service lookup in GetService.
                return this._svcIn == Param.BackEndServiceName;
            }
        }






        /// <summary>
        /// Trys to install the service
        /// </summary>
        /// <param name="op">True to install the service</param>
        public void Install(bool op, string customInstallArgs)
        {
            // The install runs with any address and port already cached, so set those before
            // calling this. The result of the install is discarded, and the caches cleared
            // afterwards make the next reads query Windows again.
            this.InstallService(op, customInstallArgs);
            this._svcStartMode = null;
            this._isInWindows = null;
            this._cfgInfo = null;
        }


        /// <summary>
        /// Sets the configuration of the service
        /// </summary>
        public bool SetConfig(int portNumber, ServiceStartMode startMode, bool trace)
        {
            // The executable path comes from the command line currently registered in Windows.
            // Passing null as the address means the rewritten command line carries no -S option,
            // even if one was stored before.
            var desiredCfg = new ServiceExeParams(
                            GetAppServiceConfg(this._svcIn).ServiceExePath,
                            null,
                            portNumber,
                            trace);
            // A single sc.exe config call updates both the command line and the start type. The
            // cached fields are not cleared, so the properties may keep showing the old values
            // until Install or a new instance.
            return UpdateServiceConfg(this._svcIn, desiredCfg, startMode);
        }




        /// <summary>
        /// Get the configuration of the service
        /// </summary>
        public ServiceExeParams GetConfig()
        {
            return GetAppServiceConfg(this._svcIn);
        }

        #region Helpers and specific sub-logic
        /// <summary>
        /// Finds the service in-side windows by name
        /// </summary>
        private ServiceController GetService(bool refresh = false)
        {
            if (this._serviceController == null || refresh)
            {
                // Matching is by service name, ignoring case as Windows does, so only one service
                // can match.
                this._serviceController = ServiceController.GetServices().Where(this.IsMyService).FirstOrDefault();
            }

            return this._serviceController;
        }



        /// <summary>
        /// Verifies internally that the service is installed
        /// </summary>
        [DebuggerStepThrough]
        private bool IsServiceInWindows()
        {
            var result = false;
            if (this._serviceController != null)
            {
                try
                {
                    // Reading Status throws when the service behind the controller no longer
                    // exists, so a read that succeeds is what proves the service is installed.
                    var _ = this._serviceController.Status;
                    result = true;
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Atempts to install or uninstall a service
        /// </summary>
        /// <param name="toInstall">When true installs...</param>
        /// <param name="customArgs">Costum arguments for installation</param>
        /// <returns>True on success</returns>
        private bool InstallService(bool toInstall, string customArgs)
        {
            // The runas verb asks Windows to run the executable elevated, which requires
            // UseShellExecute to be true. The working directory is the folder that holds the
            // executable.
            var psi = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                FileName = this._exePath,
                WorkingDirectory = new FileInfo(this._exePath).Directory.FullName
            };
            // The executable receives -In or -Un, then the optional address and port taken from
            // the cached options. For example, port 8080 with no address gives "-In  -L:8080".
            var arg = (toInstall ? "-In " : "-Un ");

            var ipOption = this._cfgInfo == null || this._cfgInfo.IPAddress == null ? null : string.Format(" -S:\"{0}\"", this._cfgInfo.IPAddress);
            var portOption = this._cfgInfo == null || this._cfgInfo.PortNumber == null ? null : string.Format(" -L:{0}", this._cfgInfo.PortNumber.Value);

            // Custom arguments are appended exactly as given, so they must begin with their own
            // leading space.
            psi.Arguments = arg + ipOption + portOption + (string.IsNullOrWhiteSpace(customArgs) ? string.Empty : customArgs);

            var p = Process.Start(psi);
            // Waits at most 60 seconds. If the process is still running, the result is failure,
            // and the process is stopped.
            var exitCode = WaitAndRelease(p);
            // A null exit code means a timeout, and together with any non-zero code it is reported
            // as failure.
            if (exitCode != null)
            {
                if (exitCode == 0)
                {
                    return true;
                }
            }

            return false;
        }





        /// <summary>
        /// Checks if the server is running
        /// </summary>
        [DebuggerStepThrough]
        private bool GetIsServiceRunningInWindows()
        {
            var result = false;
            if (this._serviceController != null)
            {
                try
                {
                    // Any error while reading the status counts as not running.
                    result = this._serviceController.Status == ServiceControllerStatus.Running;
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }



        /// <summary>
        /// Starts the service
        /// </summary>
        /// <returns>True on success</returns>
        private bool StartServiceInWindows()
        {
            var success = false;
            if (this._scToStartStop)
            {
                success = this.ExecuteSeriviceCommand(true);
            }
            else
            {
                success = this.StartStopSvc(true);
            }

            this._isRunning = null;
            return success;
        }


        /// <summary>
        /// Stops service in Windows
        /// </summary>
        private bool StopServiceInWindows()
        {
            var success = false;
            if (this._scToStartStop)
            {
                success = this.ExecuteSeriviceCommand(false);
            }
            else
            {
                success = this.StartStopSvc(false);
            }

            this._isRunning = null;
            return success;
        }



        /// <summary>
        /// Start using  NET START
        /// </summary>
        private bool StartStopSvc(bool toStart)
        {
            // Runs "net start <name>" or "net stop <name>" elevated. Success is decided by a zero
            // exit code alone.
            var p = Process.Start(new ProcessStartInfo()
            {
                CreateNoWindow = true,
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                FileName = "net.exe",
                Arguments = (toStart ? "start " : "stop ") + this._svcIn
            });

            var result = WaitAndRelease(p);
            return result == 0;
        }



        /// <summary>
        /// Executes a service command using: SC.EXE
        /// </summary>
        private bool ExecuteSeriviceCommand(bool toRun)
        {
            ServiceControllerStatus? status = null;
            var p = Process.Start(new ProcessStartInfo()
            {
                CreateNoWindow = true,
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                FileName = Param.SCExePath,
                Arguments = (toRun ? "start " : "stop ") + this._svcIn
            });

            // A zero exit code only means sc.exe accepted the request. The state is then polled
            // until it reaches Running or Stopped.
            var exitCode = WaitAndRelease(p);
            if (exitCode != null)
            {
                if (exitCode == 0)
                {
                    var startTime = 0ul;
                    while (true)
                    {
                        // Each pass sleeps 800 ms and adds 800 to the counter, so the loop gives
                        // up after 75 passes, when the counter reaches 60000. Each state query can
                        // itself wait up to 60 seconds, so the real time spent can be longer.
                        Thread.Sleep(800);
                        status = this.GetServiceCurrentState();
                        // A null state, for example when the query failed or the output had no
                        // matching line, is logged and counts as neither running nor stopped, so
                        // polling continues.
                        Log.WriteLog(Enums.LogEventType.Info, "Service status: " + status.ToString(), "", "");

                        if (toRun && status == ServiceControllerStatus.Running)
                        {
                            Log.WriteLog(Enums.LogEventType.Info, "Service is running", "", "");
                            return true;
                        }
                        else if (!toRun && status == ServiceControllerStatus.Stopped)
                        {
                            return true;
                        }

                        startTime += 800;

                        Log.WriteLog(Enums.LogEventType.Info, "Service Status stop/start timeout waited for: " + startTime.ToString(), "", "");

                        if (startTime >= ServiceAppManager._serviceTimerDec)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// Gets the service start mode settings
        /// </summary>
        private ServiceStartMode? GetWindowsStartMode()
        {
            if (this._serviceController != null)
            {
                // Only Automatic, Manual and Disabled can be written back through
                // UpdateWindowsStartMode.
                return this._serviceController.StartType;
            }

            return null;
        }


        /// <summary>
        /// Gets the service status using SC.EXE
        /// http://support.microsoft.com/kb/251192
        /// </summary>
        private ServiceControllerStatus? GetServiceCurrentState()
        {
            ServiceControllerStatus? result = null;
            // Standard output can only be redirected when UseShellExecute is false, so this query
            // runs without the runas elevation that the other commands use.
            var p = Process.Start(new ProcessStartInfo()
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = "sc.exe",
                Arguments = "query " + this._svcIn,
                RedirectStandardOutput = true
            });
            if (p.WaitForExit(ServiceAppManager._serviceTimerDec))
            {
                if (p.ExitCode == 0)
                {
                    var lines = p.StandardOutput.ReadToEnd().Split('\n');
                    var scStateValStr = "";

                    var i = 0;
                    while (i < lines.Length)
                    {
                        // The pattern matches the STATE label or its localized counterpart. It
                        // captures the number after the colon, for example 4 from a line reading
                        // "STATE : 4 RUNNING".
                        var m = Regex.Match(lines[i], @"^.*(?:STATE|מצב)\s*\:\s*(?<state>[\d]+).*$");
                        if (m.Success)
                        {
                            scStateValStr = m.Groups["state"].Value.ToString();
                            break;
                        }

                        i += 1;
                    }

                    if (scStateValStr.Length > 0)
                    {
                        // The numbers that sc.exe reports for service states, 1 through 7, match
                        // the ServiceControllerStatus values, so 4 becomes Running and 1 becomes
                        // Stopped.
                        result = (ServiceControllerStatus)Convert.ToInt32(scStateValStr);
                    }
                }
            }

            Release(p);
            return result;
        }




        /// <summary>
        /// Updates the service start mode
        /// </summary>
        private bool UpdateWindowsStartMode(ServiceStartMode newValue)
        {
            var startModeVal = "";
            // Maps the mode to the keywords used by sc.exe start=. Any other mode, such as Boot or
            // System, leaves the string empty, so no process is started and the method returns
            // false.
            switch (newValue)
            {
                case ServiceStartMode.Automatic:
                    startModeVal = "auto";
                    break;

                case ServiceStartMode.Manual:
                    startModeVal = "demand";
                    break;

                case ServiceStartMode.Disabled:
                    startModeVal = "disabled";
                    break;
                default:
                    break;
            }

            var result = false;
            if (startModeVal.Length > 0)
            {
                var p = Process.Start(new ProcessStartInfo()
                {
                    CreateNoWindow = true,
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    Verb = "runas",

                    FileName = Param.SCExePath,
                    Arguments = @"config " + this._svcIn + " start= " + startModeVal,
                    RedirectStandardOutput = false
                });
                var exitCode = WaitAndRelease(p);
                if (exitCode != null)
                {
                    if (exitCode == 0)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Gets the app params out of existing service
        /// </summary>
        private ServiceExeParams GetAppServiceConfg()
        {
            var cfgParams = GetAppServiceConfg(this._svcIn);
            if (cfgParams == null)
            {
                // A service that cannot be read from WMI still gets options pointing at the local
                // executable path, with no address or port and tracing off.
                cfgParams = new ServiceExeParams(this._exePath, null, null, false);
            }

            return cfgParams;
        }







        /// <summary>
        /// Updates the application service
        /// </summary>
        private static bool UpdateServiceConfg(string svcName, ServiceExeParams desiredCfg, ServiceStartMode? newStartMode = null)
        {
            var pnsi = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                FileName = Param.SCExePath
            };

            // The quote opened here is closed by the format string below. This wraps the path and
            // all options into one binPath value, for example: config Svc binPath= "C:\x.exe
            // -L:8080 -Trace".
            var scPars = string.Format(@"""{0}", desiredCfg.ServiceExePath);

            if (desiredCfg != null)
            {
                if (desiredCfg.IPAddress != null)
                {
                    scPars += string.Format(@" -S:""{0}""", desiredCfg.IPAddress);
                }

                // A negative port is left out of the command line.
                if (desiredCfg.PortNumber != null && (desiredCfg.PortNumber.Value >= 0))
                {
                    scPars += string.Format(@" -L:{0}", desiredCfg.PortNumber);
                }

                if (desiredCfg.Trace)
                {
                    scPars += @" -Trace";

                    if (svcName == Param.FtpServiceName)
                    {
                        if (Environment.UserDomainName == @"EXAMPLEDOM")
                        {
                            scPars += @"  -PAREXEFILE:""ValvoNia.Ftp.Backend.ConfigurationManager.exe"" (There is no need for this, should me change in installation)";
                        }
                    }

                }
            }

            var scArgs = string.Format(@"config {0} binPath= {1}""", svcName, scPars);
            // Without a start mode, "start=" is not added, so sc.exe leaves the start type
            // unchanged.
            if (newStartMode != null)
            {
                string sta = "";
                if (newStartMode != null)
                {
                    switch (newStartMode.GetValueOrDefault())
                    {
                        case ServiceStartMode.Automatic:
                            sta = @"auto";
                            break;

                        case ServiceStartMode.Manual:
                            sta = @"demand";
                            break;

                        case ServiceStartMode.Disabled:
                            sta = @"disabled";
                            break;
                        default:
                            break;
                    }
                }
                if (sta.Length > 0)
                {
                    scArgs += @" start= " + sta;
                }
            }

            pnsi.Arguments = scArgs;
            var p = Process.Start(pnsi);
            pnsi.RedirectStandardOutput = false;

            var wasSuccess = false;
            var exitCode = WaitAndRelease(p);
            if (exitCode != null)
            {
                if (exitCode == 0)
                {
                    wasSuccess = true;
                }
            }

            return wasSuccess;
        }


        /// <summary>
        /// Gets the app params out of the windows service
        /// </summary>
        private static ServiceExeParams GetAppServiceConfg(string svcName)
        {
            try
            {
                // Queries the Win32_Service WMI instance by name. Any failure, including a service
                // that does not exist or a missing PathName, lands in the catch and returns null.
                using (var ms = new System.Management.ManagementObject(@"win32_Service.Name='" + svcName + @"'"))
                {
                    ms.Get();
                    var pathName = ms["PathName"].ToString();
                    string ePath = null;
                    IPAddress ip = null;
                    int? port = null;
                    bool trace = false;

                    if (!string.IsNullOrWhiteSpace(pathName))
                    {
                        // The command line is split into elements. With the elements "C:\Program",
                        // "Files\x.exe", "-L:8080" and "-Trace", the path becomes "C:\Program
                        // Files\x.exe", the port 8080 and trace true.
                        var ar = WinApi.CommandLineToArgs(pathName.Trim());
                        if (ar.Length > 0)
                        {
                            var i = 0;
                            // The first element and everything after it up to the first option
                            // element are joined back into the executable path.
                            while (i < ar.Length && (i == 0 || !ar[i].Trim().StartsWith("-")))
                            {
                                ePath = ePath + " " + ar[i];
                                ePath = ePath.Trim();
                                i += 1;
                            }

                            // Scanning starts at 1, so elements already joined into the path are
                            // checked again for options. Options are found by substring, and when
                            // one repeats, the last parsable value wins.
                            for (i = 1; i < ar.Length; i += 1)
                            {
                                if (ar[i].Contains("-S:"))
                                {
                                    // The value is split at the first ':', matching the -S:value
                                    // and -L:value form written by the install and update paths.
                                    var ips = ar[i].Split(new[] { ':' }, 2);
                                    // Splitting at the first colon only keeps the rest of the
                                    // value intact. An IPv6 address with its own colons still
                                    // reaches TryParse whole.
                                    if (ips.Length == 2)
                                    {
                                        IPAddress tip;
                                        if (IPAddress.TryParse(ips[1], out tip))
                                        {
                                            ip = tip;
                                        }
                                    }
                                }
                                else if (ar[i].Contains("-L:"))
                                {
                                    var ps = ar[i].Split(new[] { ':' }, 2);
                                    if (ps.Length == 2)
                                    {
                                        int tPort;
                                        if (int.TryParse(ps[1], out tPort))
                                        {
                                            port = tPort;
                                        }
                                    }
                                }
                                else if (ar[i].Trim().ToUpperInvariant() == "-TRACE")
                                {
                                    trace = true;
                                }
                            }
                        }
                    }

                    // Values that fail to parse stay null, or false for trace, rather than causing
                    // an error.
                    return new ServiceExeParams(ePath, ip, port, trace);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Waits for the process and releases it; returns the exit code, or null on timeout.
        /// </summary>
        private static int? WaitAndRelease(Process p)
        {
            try
            {
                // Waits up to 60 seconds. It returns the exit code when the process finishes, or
                // null when it is still running. The finally block releases the process in both
                // cases, and that stops the process after a timeout.
                return p.WaitForExit(ServiceAppManager._serviceTimerDec) ? p.ExitCode : (int?)null;
            }
            finally
            {
                Release(p);
            }
        }

        /// <summary>
        /// Stops the process if it is still running and releases its handle.
        /// </summary>
        private static void Release(Process p)
        {
            try
            {
                // HasExited and Kill throw InvalidOperationException when no process is attached
                // or it has already ended, and Kill throws Win32Exception when the process cannot
                // be ended. Both are ignored, so the handle is still disposed.
                if (!p.HasExited)
                {
                    p.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }

            p.Dispose();
        }
        #endregion






        #region Prop,Vars

        private string _exePath = "";
        private string _exeIn = "";

        private string _svcIn = "";

        /// <summary>
        /// Milliseconds used for every process wait and as the cap on the sc.exe state polling.
        /// </summary>
        const int _serviceTimerDec = 60000; //For windows timeout in operzations
        private bool IsMyService(ServiceController sc)
        {
            // Used by GetService to find this instance's service among all installed services.
            return string.Equals(sc.ServiceName, this._svcIn, StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Cached lookup result. It is null when no service matches or a refresh has been
        /// requested, and status and start-mode reads depend on it.
        /// </summary>
        private ServiceController _serviceController = null;

        private bool? _isExeDeployed = null;

        private bool? _isInWindows = null;

        private bool? _isRunning = null;

        private ServiceStartMode? _svcStartMode = null;

        /// <summary>
        /// The options parsed from the registered command line, or ones replaced through the
        /// IPAddress and PortNumber setters before Install.
        /// </summary>
        private ServiceExeParams _cfgInfo = null;

        private bool _scToStartStop;
        #endregion
    }
}
