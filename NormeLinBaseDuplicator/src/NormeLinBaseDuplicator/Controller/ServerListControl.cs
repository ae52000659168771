/*
 * Builds a table of SQL Server instances once, when the controller is constructed, and hands it
 * out through GetServersTable. It first tries to set the SQL Browser service to start
 * automatically and to get it running, logging any failure to FormMain and carrying on. If SMO
 * enumeration then returns an empty table, local instance names from the registry are added as
 * rows instead.
 */
using System;
using System.Data;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;
using System.Threading;
using Microsoft.Win32;
using ServiceStartMode = Microsoft.SqlServer.Management.Smo.Wmi.ServiceStartMode;
using ServiceState = Microsoft.SqlServer.Management.Smo.Wmi.ServiceState;

namespace NormeLinBaseDuplicator.Controller
{
    class ServerListControl
    {

        /// <summary>
        /// Assigned only in the constructor; GetServersTable returns this same object, so changes
        /// made by callers are shared.
        /// </summary>
        private DataTable serversTableLoc;

        public DataTable GetServersTable() => serversTableLoc;


        private string sqlBrowserServiceName = "SQLBrowser";

        public string ServerName { get; set; } = string.Empty;

        public ServerListControl()
        {
            // No server name is passed, so every instance found is listed.
            serversTableLoc = GetServerList();
        }

        /// <summary>
        /// A non-null serverName narrows both the SMO enumeration and the registry fallback to that
        /// one instance.
        /// </summary>
        private DataTable GetServerList(string serverName = null)
        {
            var smoServer = new Microsoft.SqlServer.Management.Smo.Wmi.ManagedComputer();

            try
            {
                var serv = smoServer.Services[sqlBrowserServiceName];
                if (serv != null)
                {
                    if (serv.StartMode != ServiceStartMode.Auto)
                    {
                        serv.StartMode = ServiceStartMode.Auto;
                        serv.Alter();
                    }

                    if (serv.ServiceState != ServiceState.Running)
                    {
                        serv.Start();
                        // Waits one second after starting the service so it has time to come up
                        // before enumeration begins.
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, and enumeration still runs.
                FormMain.AddLog(ex.Message);
            }

            DataTable dt = null;
            if (serverName != null)
                dt = SmoApplication.EnumAvailableSqlServers(serverName);
            else
                dt = SmoApplication.EnumAvailableSqlServers();

            // The registry fallback runs only for a table with no rows; a null table is returned
            // unchanged.
            if (dt != null && dt.Rows.Count == 0)
            {
                try
                {
                    // Picks the registry view that matches the operating system, so a 32-bit
                    // process on 64-bit Windows reads the native hive.
                    RegistryView registry_view =
                     Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
                    using (var rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registry_view))
                    {
                        RegistryKey instanceKey = rk.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", false);
                        if (instanceKey == null && Environment.Is64BitOperatingSystem)
                        {
                            instanceKey = rk.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Microsoft SQL Server\Instance Names\SQL", false);
                        }

                        if (instanceKey != null)
                        using (instanceKey)
                        {
                            // Each value name is an instance name, so machine PC1 with instance
                            // SQLEXPRESS gives the long name PC1\SQLEXPRESS.
                            var instanceNames = instanceKey.GetValueNames();
                            for (int i = 0; i < instanceNames.Length; i++)
                            {
                                string instanceName = instanceNames[i];
                                string innerServName = $@"{Environment.MachineName}\{instanceName}";

                                if (serverName != null)
                                {
                                    // The comparison is exact and case-sensitive.
                                    if (serverName != innerServName) continue;
                                }

                                var row = dt.NewRow();
                                // The flags are stored as the strings "False" and "True".
                                row["IsClustered"] = bool.FalseString;
                                row["ServerName"] = Environment.MachineName;
                                row["InstanceName"] = instanceName;
                                row["LongName"] = innerServName;
                                row["IncludesLocalHost"] = bool.TrueString;
                                dt.Rows.Add(row);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Registry errors are logged, and the table is returned as it stands.
                    FormMain.AddLog(ex.Message);
                }
            }
            return dt;
        }
    }
}
