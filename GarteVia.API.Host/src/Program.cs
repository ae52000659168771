/*
 * Entry point that runs the REST API either under the service control manager or as an interactive
 * console host, or that installs or uninstalls the Windows service. Small scanners read the
 * command-line switches /IP:, /PORT:, /TRACE, /INSTALL and /UNINSTALL, matching them without
 * regard to case. Both run modes build an mDNS service profile through
 * BuildAdvertizerServiceProfile, which also appends the profile's A-record addresses to the
 * caller's address list. Console mode hosts the OWIN app itself, advertises the profile and blocks
 * until Ctrl-D. Service mode passes the start message, profile and trace flag to BackendService
 * instead.
 */
using System;
using System.Configuration.Install;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using Makaretu.Dns;
using Microsoft.Owin.Hosting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace GarteVia.API
{
    public class Program
    {
        /// <summary>
        /// Used as the mDNS instance name, and with ".local" appended as the advertised host name.
        /// </summary>
        public static string ServicePublicName => "GarreVioBackendServer";
        public static string ZeroConfDnsName => $"{ServicePublicName}.local";

        /// <summary>
        /// Only consulted when the process is interactive. Test is the fallback when neither
        /// install switch is present.
        /// </summary>
        private enum InteractiveMode
        {
            Install,
            Uninstall,
            Test
        }
        
        private static void Main(string[] args)
        {
            // A non-interactive session means the service control manager started the process, so
            // it must run as a service. Mono's Environment.UserInteractive is always false and its
            // ServiceBase.Run only prints "Use mono-service", so under Mono the console host runs.
            bool serviceHostMode = !Environment.UserInteractive && Type.GetType("Mono.Runtime") == null;
            // Stays null unless a /IP: switch is given.
            ValvoNia.Base.Tools.IPAddress ipAddress = ForcedIpParameter(args);
            // Starts from Startup.DefaultApiPort and is replaced only by the first /PORT: switch.
            ushort portNumber = ForcedPortParameter(args);

            if (serviceHostMode)
                StartServiceMode(ipAddress, portNumber, TraceEnabled(args));
            else
            {
                // Service mode never reads these switches, so /INSTALL under the service control
                // manager has no effect.
                InteractiveMode interactiveMode = InteractiveModeParameters(args);
                if (interactiveMode == InteractiveMode.Install)
                    InstallService(Variables.GetEntryAssembly().Location, ipAddress, portNumber);
                else if (interactiveMode == InteractiveMode.Uninstall)
                    UninstallService(Variables.GetEntryAssembly().Location);
                else 
                    StartConsoleMode(ipAddress, portNumber);
            }

            return;
        }
        
        
        private static void StartServiceMode(ValvoNia.Base.Tools.IPAddress ipAddress, ushort portNumber, bool traceEnabled)
        {
            // Seeding the list with the forced address puts it first, so it gets ordinal 1 in the
            // profile properties. BuildAdvertizerServiceProfile appends to this same list.
            List<string> listForAdvertiser = new List<string>();
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
                listForAdvertiser.Add(ipAddress.ToTrim());
            
            // Build the Mdns advertiser profile
            var advertizerServiceProfile = BuildAdvertizerServiceProfile(portNumber, ref listForAdvertiser);
            
            // This text is only used in the start message handed to the service.
            string ipAddressSubMessage = "all IP networks (0.0.0.0)";
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
                ipAddressSubMessage = ipAddress.ToTrim();
            
            
            // Run the service
            ServiceBase.Run(new BackendService(
                string.Format("Starting service host on {0} port {1}..", ipAddressSubMessage, portNumber),
                advertizerServiceProfile, traceEnabled));
        }

        private static void StartConsoleMode(ValvoNia.Base.Tools.IPAddress ipAddress, ushort portNumber)
        {
            // Set before the session starts so the logging session is opened with argument logging
            // already on.
            Variables.LogArgs = true;
            
            Log.StartSession(LogTarget.Intelligent, "", "Backend console start");
            
            var listForAdvertiser = new List<string>();
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
                listForAdvertiser.Add(ipAddress.ToTrim());
            
            // Build the Mdns advertiser profile
            var advertizerServiceProfile = BuildAdvertizerServiceProfile(portNumber, ref listForAdvertiser);
            
            string ipAddressSubMessage = "all IP networks (0.0.0.0)";
            if (!string.IsNullOrWhiteSpace((string)ipAddress))
                ipAddressSubMessage = ipAddress.ToTrim();

            Log.WriteLog(LogEventType.Information, "Booting up the Console Tester for the GarreVio Server.", Startup.ModuleName, "");
            
            // Made before WebApp.Start so the reservation is already in place when the listener
            // opens the URL.
            HttpACLHelper.EnsureReservation(ServiceAccount.User, portNumber);
            
            Log.WriteLog(LogEventType.Information, "The HTTP URL reservation is in place.", Startup.ModuleName, "");
            
            // Host the REST API
            using (WebApp.Start<Startup>(url: $"http://{ipAddressSubMessage}:{portNumber}/"))
            {
                using ServiceDiscovery serviceDiscovery = new ServiceDiscovery();
                {
                    // Advertise session
                    serviceDiscovery.Advertise(advertizerServiceProfile);
                    
                    Log.WriteLog(LogEventType.Information, $"API Service running and advertising as: {advertizerServiceProfile.QualifiedServiceName} - REST API Started on {string.Join("; ", listForAdvertiser)}", Startup.ModuleName, "");

                    // Add an option to stop and unadvertize
                    Log.WriteLog(LogEventType.Information, "Press the CTRL-D key to exit.", Startup.ModuleName, "");

                    // Inserted only after the mDNS profile and the "advertising as" message, so
                    // localhost shows up in the printed URL lists but is never advertised.
                    listForAdvertiser.Insert(0, "localhost");

                    // Show the IP list to start on
                    Log.WriteLog(LogEventType.Ready, "Service addresses:", Startup.ModuleName, "");
                    listForAdvertiser.ForEach(oneIp => Log.WriteLog(LogEventType.Information, $"http://{oneIp}:{portNumber}", Startup.ModuleName, ""));
                    
                    Log.WriteLog(LogEventType.Ready, "Wave API:", Startup.ModuleName, "");
                    listForAdvertiser.ForEach(oneIp => Log.WriteLog(LogEventType.Information, $"http://{oneIp}:{portNumber}/wave/swagger/ui/index#/", Startup.ModuleName, ""));
                    Log.WriteLog(LogEventType.Ready, "Forest API:", Startup.ModuleName, "");
                    listForAdvertiser.ForEach(oneIp => Log.WriteLog(LogEventType.Information, $"http://{oneIp}:{portNumber}/forest/swagger/ui/index", Startup.ModuleName, ""));
                    Log.WriteLog(LogEventType.Ready, "Prairie API:", Startup.ModuleName, "");
                    listForAdvertiser.ForEach(oneIp => Log.WriteLog(LogEventType.Information, $"http://{oneIp}:{portNumber}/prairie/swagger/ui/index", Startup.ModuleName, ""));
                    
                    Log.WriteLog(LogEventType.Information, "This will stop the service and removie it from the ZeroConfig service register", Startup.ModuleName, "");
                    
                    // Keys are read without echo, and every key other than Ctrl-D is ignored.
                    while (true)
                    {
                        ConsoleKeyInfo k = Console.ReadKey(true);

                        // Bitwise test, so Ctrl-D still counts when Shift or Alt is also held.
                        if(k.Key == ConsoleKey.D && (k.Modifiers & ConsoleModifiers.Control) > 0)
                            break;
                    };
                    
                    // Withdraws the advertisement before the discovery object and the web app are
                    // disposed.
                    serviceDiscovery.Unadvertise();
                }
            }
        }
        
        
        /// <summary>
        /// The list is extended in place, so the caller later prints the forced address followed by
        /// the discovered addresses.
        /// </summary>
        private static ServiceProfile BuildAdvertizerServiceProfile(ushort portNumber, ref List<string> ipList)
        {
            // Parse the IPs in the list or clear the list on error
            var parsedIp = new List<System.Net.IPAddress>();
            // Entries that fail to parse are skipped for the profile but stay in ipList.
            foreach (var oneIP in ipList)
                if (System.Net.IPAddress.TryParse(oneIP, out var aIpAddress))
                    parsedIp.Add(aIpAddress);

            // With no parsed address, null is passed and the choice of addresses is left to
            // ServiceProfile.
            ServiceProfile serviceProfile =
                new ServiceProfile(ServicePublicName, ZeroConfDnsName, portNumber, parsedIp.Count() > 0 ? parsedIp : null);
            
            // Extracts all the ipNumbers into a list for the different endpoint paths
            ipList.AddRange(serviceProfile.Resources.Where(r => r.Type == DnsType.A).Select(r => r.ToString()));

            // Ordinals start at 1. For a list [x, y], the properties are ipAddress1, servicesApi1,
            // api1, then ipAddress2, servicesApi2, api2.
            int ipOrdinal = 1;
            foreach (var oneIp in ipList)
            {
                serviceProfile.AddProperty(string.Format("ipAddress{0}", ipOrdinal), string.Format("http://{0}:{1}", oneIp, portNumber));
                serviceProfile.AddProperty(string.Format("servicesApi{0}", ipOrdinal), string.Format("http://{0}:{1}/forest/swagger/ui/index#/",  oneIp, portNumber));
                serviceProfile.AddProperty(string.Format("api{0}", ipOrdinal), string.Format("http://{0}:{1}/{2}/swagger/ui/index#/",  oneIp, portNumber, Startup.ApiBaseUrl));
                ipOrdinal++;
            }

            
            // Add a serie of properties to the advertiser
            serviceProfile.AddProperty("machineName", Environment.MachineName);
            // Property values are strings, so the port is formatted as decimal text.
            serviceProfile.AddProperty("portNumber", portNumber.ToString());
            
            return serviceProfile;
        }
        
        
        /// <summary>
        /// Only the first /IP: argument is examined, and later ones are ignored even when it fails
        /// to parse.
        /// </summary>
        private static ValvoNia.Base.Tools.IPAddress ForcedIpParameter(string[] args)
        {
            ValvoNia.Base.Tools.IPAddress result = null;
            for (int argIndex = 0; argIndex < args.Length; argIndex++)
            {
                string valueString = args[argIndex];

                if (!valueString.ToUpperInvariant().StartsWith("/IP:"))
                    continue;

                ValvoNia.Base.Tools.IPAddress.TryParse(valueString.Substring(4).Trim(), out result);
                break;
            }
            return result;
        }

        /// <summary>
        /// Like ForcedIpParameter, only the first /PORT: argument counts. "/PORT:" is six
        /// characters, hence Substring(6).
        /// </summary>
        private static ushort ForcedPortParameter(string[] args)
        {
            ushort result = Startup.DefaultApiPort;

            for (int argIndex = 0; argIndex < args.Length; argIndex++)
            {
                string valueString = args[argIndex];

                if (!valueString.ToUpperInvariant().StartsWith("/PORT:"))
                    continue;

                // A failed parse sets the port to 0 rather than keeping the default.
                ushort.TryParse(valueString.Substring(6).Trim(), out result);
                break;
            }

            return result;
        }

        /// <summary>
        /// This is a prefix test, so any argument beginning with /TRACE, such as "/trace:on",
        /// enables tracing.
        /// </summary>
        private static bool TraceEnabled(string[] args)
        {
            for (int argIndex = 0; argIndex < args.Length; argIndex++)
            {
                string valueString = args[argIndex];

                if (valueString.ToUpperInvariant().StartsWith("/TRACE"))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the other scanners, this one needs an exact match, and whichever install switch
        /// comes first in args wins.
        /// </summary>
        private static InteractiveMode InteractiveModeParameters(string[] args)
        {
            for (int argIndex = 0; argIndex < args.Length; argIndex++)
            {
                string valueString = args[argIndex];

                if (valueString.ToUpperInvariant() == "/INSTALL")
                    return InteractiveMode.Install;

                if (valueString.ToUpperInvariant() == "/UNINSTALL")
                    return InteractiveMode.Uninstall;
            }

            return InteractiveMode.Test;
        }

        /// <summary>
        /// It uninstalls first, so installing again replaces an existing registration. Any
        /// exception from either step is swallowed, so Main ends without reporting a failure.
        /// </summary>
        private static void InstallService(string path, ValvoNia.Base.Tools.IPAddress ipAddress, int portNumber)
        {
            try
            {
                UninstallService(path);
                
                // The assembly path comes first, and the forced address and port follow as
                // installer arguments.
                var parameters = new List<string> { path };
                if (ipAddress != null)
                    parameters.Add($"/ip:{ipAddress}");
                if (portNumber >= 0)
                    parameters.Add($"/port:{portNumber}");

                ManagedInstallerClass.InstallHelper(parameters.ToArray());
            }
            catch { }
        }

        private static void UninstallService(string path)
        {
            try
            {
                // "/u" makes InstallHelper uninstall. When nothing is installed, the resulting
                // exception is ignored by the empty catch.
                ManagedInstallerClass.InstallHelper(new List<string> { "/u", path }.ToArray());
            }
            catch { }
        }
    }
}
