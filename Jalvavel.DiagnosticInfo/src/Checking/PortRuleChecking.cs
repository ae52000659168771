/*
 * Registers one checking item for each of 40 fixed firewall port entries (name, protocol,
 * direction, port). Each item carries a check delegate that walks the firewall policy for an
 * enabled allow rule with that protocol, direction and local port and no application name, and a
 * second delegate that hands the same values to Policy.AddOrUpdateRule. Other private helpers
 * inspect ports directly: a netstat run parsed into PortStat rows and cached in _stat,
 * IPGlobalProperties listings of TCP connections and UDP listeners, and a socket connect probe.
 * The nested FireWallHelper wraps the COM firewall manager and works on the current profile's
 * globally open ports and authorized applications, opening a new manager on every property access.
 */
using ValvoNia;
using Jalvavel.DiagnosticInfo.Windows.Firewall;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Jalvavel.DiagnosticInfo.Checking
{
    public sealed class PortRuleChecking : CategoryCheckingBase
    {
        private const string Category = "PermissionCheck";
        public override string CategoryName =>
            af.ms(12596);
        /// <summary>
        /// Filled by the first isPortOpen call and reused afterwards, so later calls on the same
        /// instance see the netstat snapshot taken at that first call.
        /// </summary>
        private PortStats _stat;

        /// <summary>
        /// Tuple fields are Item1 display name, Item2 protocol, Item3 direction, Item4 port. Most
        /// ports appear in both directions, but some appear only inbound, and 1947 is inbound only,
        /// on both TCP and UDP.
        /// </summary>
        public PortRuleChecking()
        {
            // Each foreach iteration gets its own rule variable, so every lambda below keeps its
            // own tuple rather than the last one in the list.
            foreach (var rule in new List<Tuple<string, KnownProtocol, RuleDirection, int>>()
            {
                Tuple.Create(af.ms(12574), KnownProtocol.TCP, RuleDirection.In,    1433),
                Tuple.Create(af.ms(12646), KnownProtocol.TCP, RuleDirection.In,    1434),
                Tuple.Create(af.ms(12612), KnownProtocol.UDP, RuleDirection.In,    1434),
                Tuple.Create(af.ms(16034), KnownProtocol.TCP, RuleDirection.Out,    1433),
                Tuple.Create(af.ms(16011), KnownProtocol.TCP, RuleDirection.Out,    1434),
                Tuple.Create(af.ms(16106), KnownProtocol.UDP, RuleDirection.Out,    1434),
                Tuple.Create(af.ms(16073), KnownProtocol.TCP, RuleDirection.In,    6002),
                Tuple.Create(af.ms(15912), KnownProtocol.TCP, RuleDirection.Out,    6002),
                Tuple.Create(af.ms(16140), KnownProtocol.UDP, RuleDirection.In,    6002),
                Tuple.Create(af.ms(16235), KnownProtocol.UDP, RuleDirection.Out,    6002),
                Tuple.Create(af.ms(16203), KnownProtocol.UDP, RuleDirection.Out,   5093),
                Tuple.Create(af.ms(15521), KnownProtocol.UDP, RuleDirection.In,    5093),
                Tuple.Create(af.ms(15393), KnownProtocol.TCP, RuleDirection.Out,   5093),
                Tuple.Create(af.ms(15785), KnownProtocol.TCP, RuleDirection.In,    5093),
                Tuple.Create(af.ms(15759), KnownProtocol.UDP, RuleDirection.Out,   5098),
                Tuple.Create(af.ms(15846), KnownProtocol.UDP, RuleDirection.In,    5098),
                Tuple.Create(af.ms(15637), KnownProtocol.UDP, RuleDirection.Out,   5099),
                Tuple.Create(af.ms(15699), KnownProtocol.UDP, RuleDirection.In,    5099),
                Tuple.Create(af.ms(14909), KnownProtocol.UDP, RuleDirection.In,    3702),
                Tuple.Create(af.ms(14532), KnownProtocol.UDP, RuleDirection.Out,   3702),
                Tuple.Create(af.ms(14397), KnownProtocol.TCP, RuleDirection.In,    8001),
                Tuple.Create(af.ms(14768), KnownProtocol.TCP, RuleDirection.Out,   8001),
                Tuple.Create(af.ms(14824), KnownProtocol.TCP, RuleDirection.In,    5672),
                Tuple.Create(af.ms(14795), KnownProtocol.TCP, RuleDirection.In,   15672),
                Tuple.Create(af.ms(14639), KnownProtocol.TCP, RuleDirection.In,    7001),
                Tuple.Create(af.ms(14599), KnownProtocol.TCP, RuleDirection.Out,   7001),
                Tuple.Create(af.ms(14709), KnownProtocol.TCP, RuleDirection.In,    8500),
                Tuple.Create(af.ms(9870), KnownProtocol.TCP, RuleDirection.Out,   8500),
                Tuple.Create(af.ms(9962), KnownProtocol.TCP, RuleDirection.In,    5434),
                Tuple.Create(af.ms(9930), KnownProtocol.TCP, RuleDirection.Out,   5434),
                Tuple.Create(af.ms(9771), KnownProtocol.TCP, RuleDirection.In,    4001),
                Tuple.Create(af.ms(9782), KnownProtocol.TCP, RuleDirection.Out,   4001),
                Tuple.Create(af.ms(9746), KnownProtocol.TCP, RuleDirection.In,    2000),
                Tuple.Create(af.ms(9830), KnownProtocol.TCP, RuleDirection.Out,   2000),
                Tuple.Create(af.ms(9803), KnownProtocol.TCP, RuleDirection.In,    7000),
                Tuple.Create(af.ms(9823), KnownProtocol.TCP, RuleDirection.Out,   7000),
                Tuple.Create(af.ms(10148), KnownProtocol.TCP, RuleDirection.In,    7100),
                Tuple.Create(af.ms(10120), KnownProtocol.TCP, RuleDirection.Out,   7100),
                Tuple.Create(af.ms(10228), KnownProtocol.TCP, RuleDirection.In,    1947),
                Tuple.Create(af.ms(10030), KnownProtocol.UDP, RuleDirection.In,    1947),
            })
            {
                // The item name doubles as the firewall rule name later passed to AddOrUpdateRule,
                // so the checked entry and the written rule share one name.
                CheckingItem item = new CheckingItem(
                rule.Item1,
                () =>
                {
                    // ruleMissing returns true when an enabled matching allow rule exists, so the
                    // exception is raised only when no such rule was found or the policy scan
                    // threw.
                    if (!ruleMissing(rule.Item2, rule.Item4, rule.Item3))
                        throw new CheckingException();
                },
                () =>
                {
                    // Arguments are reordered from the tuple (Item2, Item4, Item3) to match the
                    // parameter order protocol, port, direction.
                    enableFirewallRule(rule.Item1, rule.Item2, rule.Item4, rule.Item3);
                });
                AddCheckingItem(item);
            }
        }

        private void enableFirewallRule(string ruleName, KnownProtocol protocol, int port, RuleDirection direction)
        { 
            // A fresh Policy is created for each call. The rule name, direction, protocol and
            // single port are passed through unchanged.
            Policy policy = new Policy();
            policy.AddOrUpdateRule(ruleName, direction, new Protocol(protocol), port);
        }

        /// <summary>
        /// Checks the Port with netStat
        /// </summary>
        /// <param name="protocol">TCP or UDP</param>
        /// <param name="port">the Portnumber</param>
        /// <param name="direction">the Ruledirection</param>
        /// <returns></returns>
        private bool isPortOpen(KnownProtocol protocol, int port, RuleDirection direction)
        {
            // Lazy load: netstat runs at most once per instance, on first use.
            if (_stat == null)
                _stat = PortStats.GetNetStatPorts();
            _stat.Find(port);
            return true;
        }
        /// <summary>
        /// Check the Port that may used or not
        /// </summary>
        /// <param name="protocol">TCP or UDP</param>
        /// <param name="port">the Portnumber</param>
        /// <param name="direction">the Ruledirection</param>
        /// <returns></returns>
        private bool IsPortAlreadyInUse(KnownProtocol protocol, int port, RuleDirection direction)
        {
            // Returns false as soon as the port is found in use and true otherwise, so true means
            // no matching local endpoint was seen. The direction argument takes no part in the
            // result.
            int i;
            if (protocol == KnownProtocol.TCP )
            { 
                //https://stackoverflow.com/questions/448302/how-to-get-a-list-of-open-ports-on-windows
                IPGlobalProperties systemInfo = IPGlobalProperties.GetIPGlobalProperties();
                // For TCP only active connections are compared, by their local endpoint port.
                TcpConnectionInformation[] connections = systemInfo.GetActiveTcpConnections();
    
                for (i = 0; i < connections.Length; i++)
                {
                    if (connections[i].LocalEndPoint.Port == port)
                    {
                        return false;
                    }
                }
            }
            // A protocol other than TCP or UDP skips both blocks and falls through to true.
            if (protocol == KnownProtocol.UDP)
            {
                IPGlobalProperties systemInfo = IPGlobalProperties.GetIPGlobalProperties();
                IPEndPoint[] connections = systemInfo.GetActiveUdpListeners();

                for (i = 0; i < connections.Length; i++)
                {
                    if (connections[i].Port == port)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Checkin the port that can open or not
        /// </summary>
        /// <param name="protocol">TCP or UDP</param>
        /// <param name="port">the Portnumber</param>
        /// <param name="direction">the Ruledirection</param>
        /// <returns></returns>
        private bool isPortOpen2(KnownProtocol protocol, int port, RuleDirection direction)
        {
            // Stays ProtocolType.IP when the protocol is neither UDP nor TCP.
            ProtocolType type = ProtocolType.IP;

            
            if(protocol == KnownProtocol.UDP)
            {
                type = ProtocolType.Udp;
            }
            if (protocol == KnownProtocol.TCP)
            {
                type = ProtocolType.Tcp;
            }

            // Takes the first address the DNS lookup returns. An empty result makes the index
            // throw here, outside the try.
            IPAddress addr = Dns.GetHostAddresses(af.ms(10054))[0];

            // Socket creation and the blocking Connect share this try, so a SocketException from
            // either ends the probe. The return value is true on every path that reaches the end.
            try{
                using Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, type);
                sock.Connect(addr, port);
                if (sock.Connected)
                {
                    sock.Close();
                }
            }
            catch (SocketException e)
            {
                int _error = e.ErrorCode;
            }
            
            return true;
        }

        /// <summary>
        /// checks the listing policy rules in the firewall,
        /// Returns true, if the Rule exsits and enabled
        /// </summary>
        /// <param name="protocol">TCP or UDP</param>
        /// <param name="port">the Portnumber</param>
        /// <param name="direction">the Ruledirection</param>
        /// <returns></returns>
        private bool ruleMissing(KnownProtocol protocol, int port, RuleDirection direction)
        {
            // Matching rules are gathered here as they are found, but only the return value
            // reports the outcome.
            List<Rule> rules = new List<Rule>();
            try
            {
                // The whole scan sits inside the try, so an error from creating the policy or
                // reading any rule ends the scan.
                Policy policy = new Policy();

                foreach(var r in policy.Rules)
                {
                    // Rules with no local port list can never match a specific port.
                    if (r.LocalPorts != null)
                    { 
                        // LocalPorts is a comma-separated list of ports and ranges, and each entry
                        // is compared with the port.
                        if(portListed(r.LocalPorts, port))
                        {
                            // Compares against a Protocol built from the requested KnownProtocol,
                            // together with an exact direction match.
                            if(r.Protocol == new Protocol(protocol) && r.Direction == direction)
                            {
                                if (r.Action == Jalvavel.DiagnosticInfo.Windows.Firewall.Action.Allow)
                                {
                                    // Only rules not bound to an application qualify, so a
                                    // program-specific allow rule on the same port does not count.
                                    if (string.IsNullOrWhiteSpace(r.ApplicationName))
                                    { 
                                        rules.Add(r);
                                        // A matching but disabled rule does not stop the scan.
                                        // Another rule later in the list may still be enabled and
                                        // return true.
                                        if (r.Enabled == true)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }                

                }
            }
            catch(Exception)
            {
            }
            // Reached when nothing matched, and also after any exception, which the empty catch
            // swallows, so a failed policy read looks the same as an absent rule.
            return false;
        }

        /// <summary>
        /// Example: localPorts "1433, 1440-1450" with port 1445. "1433" is a single value that
        /// differs, then "1440-1450" splits into 1440 and 1445 falls between them, so the result is
        /// true. Non-numeric entries fail TryParse and are skipped, entries with more than one dash
        /// are ignored, and a reversed range such as "10-5" can never match.
        /// </summary>
        private static bool portListed(string localPorts, int port)
        {
            foreach (var entry in localPorts.Split(','))
            {
                var bounds = entry.Trim().Split('-');
                int low, high;
                if (bounds.Length == 1 && int.TryParse(bounds[0].Trim(), out low) && low == port)
                    return true;
                if (bounds.Length == 2 && int.TryParse(bounds[0].Trim(), out low) && int.TryParse(bounds[1].Trim(), out high) && port >= low && port <= high)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// This class represents the information that will be printed by netstat for
        /// each port
        /// </summary>
        public class PortStat
        {
            /// <summary>
            /// Composed on every read. The setter discards its value. Example: ProcessName "svc",
            /// Protocol "P", PortNumber "80" gives "svc (P:80)".
            /// </summary>
            public string Name
            {
                get => $"{this.ProcessName} ({this.Protocol}:{this.PortNumber})";
                set { }
            }
            #region PortNumber
            /// <summary>
            /// Kept as text parsed out of netstat output and converted to a number only in Find.
            /// </summary>
            private string _portNumber;
            public string PortNumber { get => _portNumber; set => _portNumber = value; }
            #endregion
            #region ProcessName
            private string _processName;
            public string ProcessName { get => _processName; set => _processName = value; }
            #endregion
            #region Protocol
            private string _protocol;
            public string Protocol { get => _protocol; set => _protocol = value; }
            #endregion
            public override string ToString()
            {
                return Name;
            }
        }
        /// <summary>
        /// This class is based in the List class.
        /// It is used to call netstat and then parse the data recived on stdout.
        /// </summary>
        private class PortStats : List<PortStat>
        {
            public PortStats()
            {

            }
            /// <summary>
            /// This function finds and returns a PortStat object from the list,
            /// where the PortNumber property of the PortStat object = your portNumber
            /// or null if there is nothing in the List matching what you want to find
            /// </summary>
            /// <param name="portNumber"></param>
            /// <returns></returns>
            public PortStat Find(int portNumber)
            {
                // Returns the first row whose port matches. Convert.ToInt32 gives 0 for a null
                // PortNumber and throws on non-numeric text.
                foreach (PortStat p in this)
                {
                    if (Convert.ToInt32(p.PortNumber) == portNumber)
                    {
                        return p;
                    }
                }
                return null;
            }
            public static PortStats GetNetStatPorts()
            {
                var p = new PortStats();

                try
                {

                    // netstat -a -n -o lists all connections and listening ports with numeric
                    // addresses and the owning process id.
                    using (Process Proc = new Process())
                    {
                        ProcessStartInfo StartInfo = new ProcessStartInfo();
                        StartInfo.FileName = "netstat.exe";
                        StartInfo.Arguments = " -a -n -o";
                        StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        StartInfo.UseShellExecute = false;
                        // Set UseShellExecute to false for redirection.
                        StartInfo.RedirectStandardOutput = true;

                        // Standard input is redirected but never written.
                        StartInfo.RedirectStandardInput = true;
                        StartInfo.RedirectStandardError = true;
                        Proc.StartInfo = StartInfo;
                        Proc.Start();

                        System.IO.StreamReader SR = Proc.StandardOutput;
                        System.IO.StreamReader SE = Proc.StandardError;

                        // Standard error text is appended to standard output, so any error lines
                        // pass through the same line parsing, where they usually fail the column
                        // tests.
                        string StdOutput = SR.ReadToEnd() + SE.ReadToEnd();
                        // Waits only after both streams have been read to the end. The exit code
                        // is read but does not affect parsing.
                        Proc.WaitForExit();
                        var exitCode = Proc.ExitCode;

                        string[] lines = Regex.Split(StdOutput, "\r\n");

                        for (int i = 0; i < lines.Length; i++)
                        {

                            var parts = Regex.Split(lines[i], "\\s+");
                            if (parts.Length < 2)
                                continue;
                            // The two protocol tokens are handled differently. The first needs
                            // more than four parts and takes its process id from parts[4], while
                            // the second takes it from parts[5] with no length check.
                            if ((parts[1].Equals(af.ms(16323)) && parts.Length > 4) || parts[1].Equals(af.ms(16160)))
                            {
                                var pathol = Regex.Replace(parts[2], "\\[.*?]", af.ms(16190));
                                p.Add(new PortStat
                                {
                                    Protocol = pathol.Contains("]") == true ? string.Format(af.ms(15836), parts[1]) //IPv6
                                                                          : string.Format(af.ms(16182), parts[1]),  //IPv4
                                    PortNumber = pathol.Split(':')[1],
                                    ProcessName = parts[1] == af.ms(16323) ? GetProcById(Convert.ToInt32(parts[4])) : GetProcById(Convert.ToInt32(parts[5])),
                                });
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends parsing for all remaining lines, such as a short row, a
                    // missing colon or a non-numeric process id. The rows added before it are
                    // still returned.
                    Console.WriteLine(ex.Message);
                }

                return p;
            }
            /// <summary>
            /// Falls back to a fixed name when the process has exited or cannot be opened between
            /// the netstat run and this lookup.
            /// </summary>
            private static string GetProcById(int id)
            {
                try
                {
                    return Process.GetProcessById(id).ProcessName;
                }
                catch (Exception)
                {
                    return af.ms(15697);
                }
            }

        }


        #region Helpers

        public class FireWallHelper
        {
            private const string CLSID_FIREWALL_MANAGER = "{304CE942-6E39-40D8-943A-B913C40C9CD4}";
            private const string PROGID_OPEN_PORT = "HNetCfg.FWOpenPort";
            private const string PROGID_AUTHORIZED_APPLICATION = "HNetCfg.FwAuthorizedApplication";

            /// <summary>
            /// Gets a firewall manager instance
            /// </summary>
            private static NetFwTypeLib.INetFwMgr FirewallManager
            {
                get
                {
                    // Each access creates a new COM manager instance. Nothing is cached between
                    // calls.
                    var type = Type.GetTypeFromCLSID(new Guid(af.ms(15142)));
                    var obj = Activator.CreateInstance(type) as NetFwTypeLib.INetFwMgr;
                    // The as cast yields null when the created object does not implement
                    // INetFwMgr, and that case is reported as NotSupportedException.
                    if (obj == null)
                        throw new NotSupportedException(af.ms(15133));
                    return obj;
                }
            }

            /// <summary>
            /// Gets the current firewall profile
            /// </summary>
            private static NetFwTypeLib.INetFwProfile FirewallProfile
            {
                get
                {
                    try
                    {
                        // COM failures while reading the current profile are rethrown as
                        // NotSupportedException, keeping the original exception as the inner
                        // exception.
                        return FirewallManager.LocalPolicy.CurrentProfile;
                    }
                    catch (System.Runtime.InteropServices.COMException comException)
                    {
                        throw new NotSupportedException(af.ms(15218), comException);
                    }
                    catch (System.Runtime.InteropServices.InvalidComObjectException invalidComException)
                    {
                        throw new NotSupportedException(af.ms(14470), invalidComException);
                    }
                }
            }

            /// <summary>
            /// Gets or sets if the windows firewall is on
            /// </summary>
            public static bool IsWindowsFirewallOn
            {
                // Each read and each write goes through a new manager and profile lookup.
                get { return FirewallProfile.FirewallEnabled; }
                set { FirewallProfile.FirewallEnabled = value; }
            }

            /// <summary>
            /// Removes an added port
            /// </summary>
            /// <param name="portNumber">
            /// The port number to remove
            /// </param>
            /// <param name="protocol">
            /// The protocol of the port to remove
            /// </param>
            /// <returns>
            /// Returns if the operation is successful
            /// </returns>
            public static bool RemovePort(int portNumber, NetFwTypeLib.NET_FW_IP_PROTOCOL_ protocol)
            {
                // Returns true when the port was not listed. False means only that Remove threw.
                // NotSupportedException from reading the profile inside IsPortEnabled is not
                // caught here.
                if (IsPortEnabled(portNumber, protocol))
                {
                    try
                    {
                        FirewallProfile.GloballyOpenPorts.Remove(portNumber, protocol);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                return true; //already not exists
            }

            /// <summary>
            /// Adds a port to the firewall
            /// </summary>
            /// <param name="title">
            /// The title of the port
            /// </param>
            /// <param name="portNumber">
            /// The number of the port
            /// </param>
            /// <param name="scope">
            /// The scope of the port
            /// </param>
            /// <param name="protocol">
            /// The protocol of the port
            /// </param>
            /// <param name="ipversion">
            /// The ip version of the port
            /// </param>
            /// <returns>
            /// Returns if the operation is successful
            /// </returns>
            public static bool AddPort(string title, int portNumber,
                NetFwTypeLib.NET_FW_SCOPE_ scope, NetFwTypeLib.NET_FW_IP_PROTOCOL_ protocol,
                NetFwTypeLib.NET_FW_IP_VERSION_ ipversion)
            {

                // An empty title is rejected with the same exception type as a null one.
                if (string.IsNullOrEmpty(title))
                    throw new ArgumentNullException(af.ms(14427));

                // An existing entry for this port and protocol is left unchanged, even if its
                // title, scope or IP version differ.
                if (IsPortEnabled(portNumber, protocol))
                    return true; //its already OK

                var type = Type.GetTypeFromProgID(af.ms(10203));
                // If the created object does not implement INetFwOpenPort, port is null and the
                // first property assignment throws before the try below.
                var port = Activator.CreateInstance(type) as NetFwTypeLib.INetFwOpenPort;

                port.Name = title;
                port.Port = portNumber;
                port.Scope = scope;
                port.Protocol = protocol;
                port.IpVersion = ipversion;

                //Adding the port
                try
                {
                    // Only the Add call is guarded. A failure to add is reported as false rather
                    // than thrown.
                    FirewallProfile.GloballyOpenPorts.Add(port);
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Determines if a port is enabled
            /// </summary>
            /// <param name="portNumber">
            /// The port number
            /// </param>
            /// <param name="protocol">
            /// The protocol of the port
            /// </param>
            /// <returns>
            /// If the port is already added
            /// </returns>
            public static bool IsPortEnabled(int portNumber, NetFwTypeLib.NET_FW_IP_PROTOCOL_ protocol)
            {
                // A null collection is treated as the port not being listed.
                var ports = FirewallProfile.GloballyOpenPorts;
                if (ports == null) return false;

                try
                {
                    // A not-found lookup in the COM collection surfaces as FileNotFoundException
                    // and is mapped to false. Other exceptions propagate to the caller.
                    if (ports.Item(portNumber, protocol) == null)
                        return false;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Adds an application to the firewall
            /// </summary>
            /// <param name="title">
            /// The title
            /// </param>
            /// <param name="applicationPath">
            /// The path to the application
            /// </param>
            /// <param name="scope">
            /// The scope
            /// </param>
            /// <param name="ipversion">
            /// The ip version
            /// </param>
            /// <returns>
            /// Returns if the operation is successful
            /// </returns>
            public static bool AddApplication(string title, string applicationPath,
                NetFwTypeLib.NET_FW_SCOPE_ scope, NetFwTypeLib.NET_FW_IP_VERSION_ ipversion)
            {

                if (string.IsNullOrEmpty(title))
                    throw new ArgumentNullException("title");
                if (string.IsNullOrEmpty(applicationPath))
                    throw new ArgumentNullException("applicationPath");

                // Lookup is by the application path only, so an existing entry is kept regardless
                // of its title, scope or IP version.
                if (IsApplicationEnabled(applicationPath))
                    return true; //its already OK

                var type = Type.GetTypeFromProgID(af.ms(10086));
                var app = Activator.CreateInstance(type) as NetFwTypeLib.INetFwAuthorizedApplication;

                app.Scope = scope;
                app.Name = title;
                app.ProcessImageFileName = applicationPath;
                app.IpVersion = ipversion;
                // New entries are always created enabled.
                app.Enabled = true;

                //Add application to the firewall
                try
                {
                    FirewallProfile.AuthorizedApplications.Add(app);
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Determines if an application is added
            /// </summary>
            /// <param name="applicationPath">
            /// The path to the application
            /// </param>
            /// <returns>
            /// If the application is already added
            /// </returns>
            public static bool IsApplicationEnabled(string applicationPath)
            {
                if (string.IsNullOrEmpty(applicationPath))
                    throw new ArgumentNullException("applicationPath");

                try
                {
                    // As with ports, a not-found COM lookup arrives as FileNotFoundException and
                    // means the application is not authorized.
                    if (FirewallProfile.AuthorizedApplications.Item(applicationPath) == null)
                        return false;
                }
                catch (System.IO.FileNotFoundException)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        private enum ProfileScope
        {
            LocalMachine = 0,
            CurrentUser = 1,
        }
    }
}
