/*
 * Parses command-line switches and then either installs or uninstalls the Windows service, runs
 * the API in the console, or hands a backend service to the service control manager. Both run
 * paths read the optional forced IP and port, build one ZeroConf service profile from them, and
 * bind the web endpoint to the forced IP or to every address. In console mode the code creates and
 * initializes the backend first, then starts the OWIN web app, then advertises over DNS-SD. It
 * keeps them alive until Ctrl+D, then withdraws the advertisement before everything is disposed in
 * reverse order.
 */
using Makaretu.Dns;
using Microsoft.Owin.Hosting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;

namespace GarteVia.Cn.API
{
    public class Program
    {
        /// <summary>
        /// Instance name used in the ZeroConf service profile.
        /// </summary>
        public static string ServicePublicName { get { return "dalvelor"; } }
        /// <summary>
        /// Service type under which the profile is advertised.
        /// </summary>
        public static string ZeroConfDnsName { get { return "_oss-02._mcast._udp.ag.local"; } }

        static void Main(string[] args)
        {
            // The IP and port switches are read in every mode, so install, console and service
            // runs all parse them the same way.
            // Mono's Environment.UserInteractive is always false and its ServiceBase.Run only prints "Use mono-service", so
            // under Mono the interactive (console) path runs.
            bool interactiveMode = Environment.UserInteractive || Type.GetType("Mono.Runtime") != null;
            IPAddress forcedIp = ForcedIpParameter(args);
            var forcedPort = ForcedPortParameter(args);

            if (interactiveMode)
            {
                var temp = InteractiveModeParameters(args);
                // Test is the fallback when neither /I nor /U is given, so any run without those
                // switches reaches console mode.
                if (temp != InteractiveMode.Test)
                {
                    if (temp == InteractiveMode.Install)
                    {
                        // The entry assembly's own path is registered, so the installed service
                        // runs this same executable with the forced switches passed through.
                        InstallService(Variables.GetEntryAssembly().Location
                                        , forcedIp, forcedPort);
                        return;
                    }
                    if (temp == InteractiveMode.Uninstall)
                    {
                        UninstallService(Variables.GetEntryAssembly().Location);
                        return;
                    }
                }
                StartConsoleMode(forcedIp, forcedPort);
            }
            else
            {
                // Only the service path reads /TRACE; console mode ignores it.
                StartServiceMode(forcedIp, forcedPort, TraceEnabled(args));
            }
        }

        /// <summary>
        /// ServiceBase.Run blocks until the service control manager stops the service, so the
        /// profile and bind address must be built before it.
        /// </summary>
        private static void StartServiceMode(IPAddress ipAddress, ushort portNumber, bool traceEnabled)
        {
            var ipList = new List<string>();
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
            {
                // The forced IP is placed first, so its advertised properties come out as ip1.
                ipList.Add(ipAddress.ToTrim());
            }
            var serviceProfile = BuildAdvertizerServiceProfile(portNumber, ref ipList);

            // With no forced IP, the service binds to every IPv4 interface.
            var serviceIp = "0.0.0.0";
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
            {
                serviceIp = ipAddress.ToTrim();
            }
            var servicesToRun = new ServiceBase[] { new BackendService(serviceIp,portNumber,serviceProfile,traceEnabled)};
            ServiceBase.Run(servicesToRun);
        }

        private static void StartConsoleMode(IPAddress ipAddress, ushort portNumber)
        {
            // Logging is set up before anything else, so later steps can write to the file
            // session.
            Variables.LogArgs = true;
            Log.StartSession(LogTarget.File, "", "Jalvavel Console Backend, CN-API.");

            var ipList = new List<string>();
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
            {
                ipList.Add(ipAddress.ToTrim());
            }

            var serviceProfile = BuildAdvertizerServiceProfile(portNumber, ref ipList);

            Log.WriteLog(LogEventType.Info, "Console mode - ensuring HTTP port reservation", Startup.ModuleName);
            //Although the service cope will reserve the http port permission correctly, the LocalHost (console/debugger) will not have such permission until the reservation command is issued by admin access
            HttpACLHelper.EnsureReservation(ServiceAccount.User, portNumber, null, null, false);

            Log.WriteLog(LogEventType.Info, "Console mode - starting Owin Web App (Web-API)", Startup.ModuleName);
            // With no forced IP, the OWIN URL uses the wildcard host and listens on all host
            // names.
            var serviceIp = "*";
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
            {
                serviceIp = ipAddress.ToTrim();
            }

            // The backend is created and initialized before the web app starts, so requests that
            // arrive once the listener is up find it ready.
            using (var backend = CncServiceHelper.InitInstance(new CncService(serviceIp, portNumber)))
            {
                backend.Initialize();

                using (var appBaseUrl = WebApp.Start<Startup>($"http://{serviceIp}:{portNumber}"))
                {
                    using (var sd = new ServiceDiscovery())
                    {
                        // Advertising starts only after the HTTP listener is running, so
                        // discovered clients can connect at once.
                        sd.Advertise(serviceProfile);

                        Log.WriteLog(LogEventType.Info, $"Console mode - ZeroConf advertising '{serviceProfile.QualifiedServiceName}' at: {string.Join(", ", ipList)}", Startup.ModuleName);
                        Log.WriteLog(LogEventType.Info, "Console mode - address overview", Startup.ModuleName);
                        // At this point ipList holds the forced IP, if any, plus the addresses
                        // added while the profile was built; the header is inserted at index 0
                        // only for the log listing that follows.
                        ipList.Insert(0, "- Web-Service Endpoints -");

                        Log.WriteLog(LogEventType.Debug, "Binding addresses:", Startup.ModuleName);
                        ipList.ForEach(oneIp => { Log.WriteLog(LogEventType.Info, $" - {oneIp}:{portNumber}", Startup.ModuleName); });
                        Log.WriteLog(LogEventType.Debug, "Advertising addresses:", Startup.ModuleName);
                        ipList.ForEach(oneIp => { Log.WriteLog(LogEventType.Info, $" - {oneIp}:{portNumber}", Startup.ModuleName); });
                        Log.WriteLog(LogEventType.Debug, "Publishing addresses:", Startup.ModuleName);
                        ipList.ForEach(oneIp => { Log.WriteLog(LogEventType.Info, $" - {oneIp}:{portNumber}", Startup.ModuleName); });
                        Log.WriteLog(LogEventType.Debug, "Endpoint addresses:", Startup.ModuleName);
                        ipList.ForEach(oneIp => Log.WriteLog(LogEventType.Info, $" {oneIp}:{portNumber}", Startup.ModuleName));

                        Log.WriteLog(LogEventType.Info, "Press CTRL+D to exit, CTRL+R to start recurring task", Startup.ModuleName);

                        var forward = true;
                        ConsoleKeyInfo input;
                        do
                        {
                            // Passing true keeps the pressed key from being echoed to the console.
                            input = Console.ReadKey(true);
                            // Only Control combinations count; plain D or R keystrokes are read
                            // and ignored.
                            if ((input.Modifiers & ConsoleModifiers.Control) > 0)
                            {
                                if (input.Key == ConsoleKey.D)
                                    forward = false;
                                if (input.Key == ConsoleKey.R)
                                    backend.PerformReccuringTask();
                            }
                        } while (forward);

                        // Advertising is withdrawn explicitly before ServiceDiscovery, the web app
                        // and the backend are disposed by the enclosing using blocks.
                        sd.Unadvertise();
                    }
                }
            }
        }

        /// <summary>
        /// Turns the caller's address strings into a DNS-SD profile and appends to the caller's
        /// list the addresses taken from the profile's A records, so the caller can log them as
        /// well.
        /// </summary>
        private static ServiceProfile BuildAdvertizerServiceProfile(ushort portNumber, ref List<string> ipList)
        {
            var ipAddresses = new List<System.Net.IPAddress>();
            foreach (var oneIp in ipList)
            {
                // Entries that do not parse as System.Net addresses are skipped here, but they
                // stay in ipList and still get ipN properties below.
                if (System.Net.IPAddress.TryParse(oneIp, out System.Net.IPAddress ip))
                {
                    ipAddresses.Add(ip);
                }
            }
            var serviceProfile = new ServiceProfile(ServicePublicName, ZeroConfDnsName, portNumber,
                                                    ipAddresses.Count > 0 ? ipAddresses : null);

            // A-record entries go after the caller's entries, which keeps a forced IP at the head
            // of the list.
            ipList.AddRange(serviceProfile.Resources.Where(r => r.Type == DnsType.A).Select(r => r.ToString()));

            // Numbering starts at 1: for a list of two addresses, the properties are keyed ip1 and
            // ip2, in list order.
            var ipCounter = 1;
            foreach (var oneIp in ipList)
            {
                serviceProfile.AddProperty($"ip{ipCounter}", $"http://{oneIp}:{portNumber}");
                serviceProfile.AddProperty($"ip{ipCounter}", $"http://{oneIp}:{portNumber}");
                serviceProfile.AddProperty($"ip{ipCounter}", $"http://{oneIp}:{portNumber}{Startup.ApiBaseUrl}");
                ipCounter++;
            }

            // Host name and port are published as separate TXT properties, in addition to the
            // per-address URLs.
            serviceProfile.AddProperty("host", Environment.MachineName);
            serviceProfile.AddProperty("port", portNumber.ToString());

            return serviceProfile;
        }

        private enum InteractiveMode { Install, Uninstall, Test }

        /// <summary>
        /// Returns the address from the first argument that starts with /F: in any letter case; the
        /// text after the three-character prefix is trimmed before parsing.
        /// </summary>
        private static IPAddress ForcedIpParameter(string[] args)
        {
            var paramList = args;
            IPAddress forcedIp = null;
            for (var counter = 0; counter < paramList.Length; counter++)
            {
                var oneValue = paramList[counter];
                if (oneValue.ToUpperInvariant().StartsWith("/F:"))
                {
                    IPAddress.TryParse(oneValue.Substring(3).Trim(), out forcedIp);
                    // Later /F: switches are ignored, even when the first one did not parse.
                    break;
                }
            }

            return forcedIp;
        }

        /// <summary>
        /// Starts from the default API port and reads the first /P: argument in any letter case;
        /// later /P: switches are ignored.
        /// </summary>
        private static ushort ForcedPortParameter(string[] args)
        {
            var paramList = args;
            ushort forcedPort = Startup.DefaultApiPort;
            for (var counter = 0; counter < paramList.Length; counter++)
            {
                var oneValue = paramList[counter];
                if (oneValue.ToUpperInvariant().StartsWith("/P:"))
                {
                    UInt16.TryParse(oneValue.Substring(3).Trim(), out forcedPort);
                    break;
                }
            }

            return forcedPort;
        }

        /// <summary>
        /// Matches on the prefix, so any argument starting with /TRACE in any letter case turns
        /// tracing on.
        /// </summary>
        private static bool TraceEnabled(string[] args)
        {
            var paramList = args;
            for (var counter = 0; counter < paramList.Length; counter++)
            {
                var oneValue = paramList[counter];
                if (oneValue.ToUpperInvariant().StartsWith("/TRACE"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Arguments are checked in order and the first exact /I or /U, in any letter case, decides
        /// the mode, so "/I /U" installs.
        /// </summary>
        private static InteractiveMode InteractiveModeParameters(string[] args)
        {
            var paramList = args;
            for (var paramCounter = 0; paramCounter < paramList.Length; paramCounter++)
            {
                var oneValue = paramList[paramCounter];
                if (oneValue.ToUpperInvariant() == "/I")
                    return InteractiveMode.Install;
                if (oneValue.ToUpperInvariant() == "/U")
                    return InteractiveMode.Uninstall;
            }

            return InteractiveMode.Test;
        }

        private static void InstallService(string path, IPAddress ipAddress, int portNumber)
        {
            try
            {
                // Any existing registration of this path is removed first, so installing again
                // replaces it instead of failing because the service already exists.
                UninstallService(path);
                var argList = new List<string> { path };
                if (ipAddress != null)
                {
                    argList.Add($"/{Startup.SwitchNameForceIp}:{ipAddress}");
                }
                if (portNumber >= 0)
                {
                    argList.Add($"/{Startup.SwitchNameForcePort}:{portNumber}");
                }

                // Any failure from the installer is caught and discarded, and Main then returns
                // without starting the service.
                ManagedInstallerClass.InstallHelper(argList.ToArray());
            }
            catch
            {
            }
        }

        private static void UninstallService(string path)
        {
            try
            {
                // The /u switch tells the installer helper to uninstall the assemblies at the
                // given path.
                ManagedInstallerClass.InstallHelper(new List<string> { "/u", path }.ToArray());
            }
            catch
            {
                //nothing to report if uninstalling isnt worked
            }
        }
    }
}
