/*
 * Installs the service to run under the NetworkService account with manual start, and passes the
 * IP and PORT installer parameters on to the service's command line. Install reads those
 * parameters from the root installer's context and appends them as quoted arguments to the
 * assemblypath entry. It then lets the base class run the child installers. Around the service
 * installer's own steps, a BeforeInstall handler points its event-log source at a fixed log.
 * AfterInstall and Committed handlers reserve an HTTP URL for portNumber, a field they share with
 * Install, which must set it first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.Text;
using ValvoNia.Base.Tools;

namespace TeldaRia
{
    [RunInstaller(true)]
    public class BaseServiceInstallerContainer : Installer
    {
        /// <summary>
        /// Keys looked up in the installer context and also written into the service command line,
        /// e.g. PORT="8001".
        /// </summary>
        public const string IpAddressParamName = "IP";
        public const string PortNumberParamName = "PORT";

        protected ValvoNia.Base.Tools.IPAddress ipAddress;
        /// <summary>
        /// Default port, kept when PORT is absent, unparseable or negative; the HTTP reservation
        /// handlers also use it.
        /// </summary>
        protected int portNumber = 8001;
        protected int signalRPortNumber = 7001;

        private System.ComponentModel.IContainer components = null;
        protected System.ServiceProcess.ServiceProcessInstaller TeldaRiaProcessInstaller;
        protected System.ServiceProcess.ServiceInstaller TeldaRiaInstaller;

        public BaseServiceInstallerContainer()
        {
            InitializeComponent();
        }

        // Override the installer's Install method
        public override void Install(IDictionary stateSaver)
        {
            // Parameters are read from the topmost installer in the Parent chain, so values given
            // to the outermost installer are seen even when this one is nested.
            Installer installer = GetInstaller(this);
            // When there is no context or parameter set, the defaults for ipAddress and portNumber
            // stay in place.
            if (installer != null && installer.Context != null && installer.Context.Parameters != null)
            {
                if (installer.Context.Parameters.ContainsKey(IpAddressParamName))
                {
                    // An unparseable IP leaves ipAddress null, so no IP argument is appended
                    // below.
                    if (!IPAddress.TryParse(installer.Context.Parameters[IpAddressParamName], out ipAddress))
                    {
                        ipAddress = null;
                    }
                }

                if (installer.Context.Parameters.ContainsKey(PortNumberParamName))
                {
                    // TryParse sets portNumber to 0 on failure, so the fallback restores 8001;
                    // e.g. PORT=abc and PORT=-5 both end as 8001.
                    if (!int.TryParse(installer.Context.Parameters[PortNumberParamName], out portNumber) || portNumber < 0)
                    {
                        portNumber = 8001;
                    }
                }
            }

            if (ipAddress != null || portNumber >= 0)
            {
                // assemblypath is the executable path the service is registered with; quoting it
                // keeps a path with spaces as one token, e.g. C:\My App\svc.exe with port 9000
                // becomes "C:\My App\svc.exe" PORT="9000".
                StringBuilder sb = new StringBuilder(Context.Parameters["assemblypath"]);
                if (sb[0] != '"')
                {
                    sb.Insert(0, '"');
                    sb.Append('"');
                }
                if (ipAddress != null)
                {
                    sb.Append(string.Format(" " + IpAddressParamName + "=\"{0}\"", ipAddress));
                }
                if (portNumber >= 0)
                {
                    sb.Append(string.Format(" " + PortNumberParamName + "=\"{0}\"", portNumber));
                }
                // The rewritten path must be stored before base.Install so the service is
                // registered with these arguments.
                Context.Parameters["assemblypath"] = sb.ToString();
            }

            base.Install(stateSaver);
        }

        /// <summary>
        /// Searches the service installer's children for its event-log installer; if there are
        /// several, the last one found is used.
        /// </summary>
        private void OnBeforeInstall(object sender, InstallEventArgs e)
        {
            EventLogInstaller eventLogInstaller = null;
            foreach (Installer installer in TeldaRiaInstaller.Installers)
            {
                if (installer is EventLogInstaller)
                {
                    eventLogInstaller = installer as EventLogInstaller;
                }
            }

            String logName = "QualevioService";

            // LogNameFromSourceName is asked about the local machine, given as ".".
            if (EventLog.SourceExists(eventLogInstaller.Source))
            {
                if (EventLog.LogNameFromSourceName(eventLogInstaller.Source, ".") == logName)
                {
                    // The source is already registered in this log, so the source is re-created only if it is needed.
                    TeldaRiaInstaller.Installers.Remove(eventLogInstaller);
                    return;
                }
                else
                {
                    // In this case, the source exists but is mapped to another event log, 
                    // and if the program was allowed to continue, the source 
                    // would be moved from the old log to the new log, which could cause
                    // problems for applications using the source on the old log.
                    EventLog.DeleteEventSource(eventLogInstaller.Source);
                }
            }
            {
                // The source doesn't exist (anymore), so it can simply be added to the new log.
                eventLogInstaller.Log = logName;
            }
        }

        /// <summary>
        /// Reserves the HTTP URL on portNumber for NetworkService, the same account set in
        /// InitializeComponent; errors are only printed, so a failed reservation does not stop the
        /// installation.
        /// </summary>
        private void OnAfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                HttpACLHelper.EnsureReservation(System.ServiceProcess.ServiceAccount.NetworkService, portNumber, null, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Repeats the reservation once the install is committed, with the portNumber chosen during
        /// Install; on failure it shows the message and waits for Enter in an interactive session.
        /// </summary>
        private void OnCommitted(object sender, InstallEventArgs e)
        {
            try
            {
                HttpACLHelper.EnsureReservation(System.ServiceProcess.ServiceAccount.NetworkService, portNumber, null, null, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Waits for a key press so the error stays visible, but only when a user can
                // interact with the session.
                if (Environment.UserInteractive)
                {
                    Console.ReadLine();
                }
            }
        }

        /// <summary>
        /// Recurses up the Parent links and returns the first installer that has no parent, which
        /// is the item itself when it is the root.
        /// </summary>
        private static Installer GetInstaller(Installer item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (item.Parent == null)
            {
                return item;
            }

            return GetInstaller(item.Parent);
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two child installers and adds them in order: the process installer sets the
        /// account, and the service installer sets the name, text and start mode. The handlers are
        /// attached to the service installer's events, so they run around its own install step.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // TeldaRiaProcessInstaller
            //
            TeldaRiaProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            //
            // TeldaRiaInstaller
            //
            TeldaRiaInstaller = new System.ServiceProcess.ServiceInstaller();
            //
            // BaseServiceInstallerContainer
            //

            TeldaRiaProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
            TeldaRiaProcessInstaller.Password = null;
            TeldaRiaProcessInstaller.Username = null;

            TeldaRiaInstaller.Description = "Spectum Service";
            TeldaRiaInstaller.DisplayName = "Spectum Service";
            TeldaRiaInstaller.ServiceName = System.ServiceProcess.DeviceHelper.serviceName;
            TeldaRiaInstaller.StartType = System.ServiceProcess.ServiceStartMode.Manual;

            TeldaRiaInstaller.BeforeInstall += new System.Configuration.Install.InstallEventHandler(this.OnBeforeInstall);
            TeldaRiaInstaller.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.OnAfterInstall);
            TeldaRiaInstaller.Committed += new System.Configuration.Install.InstallEventHandler(this.OnCommitted);

            Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.TeldaRiaProcessInstaller,
            this.TeldaRiaInstaller});
        }

    }
}
