/*
 * Installer for the Windows service. It sets the service name, display name and description from
 * constants. After installation it reserves HTTP URL access for the NetworkService account on the
 * main port and on the SignalR port. The SignalR port is first read from an XML-serialized
 * parameter file. Each reservation step has its own try block, so a failure in one is printed and
 * the other still runs.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using TeldaRia;
using TeldaRia.ServiceParams;
using System;
using System.Configuration.Install;
using System.IO;
using System.Xml.Serialization;

namespace Jalvavel.InterfaceService
{
    [System.ComponentModel.RunInstaller(true)]
    public class InterfaceServiceInstaller : BaseServiceInstallerContainer
    {
        public InterfaceServiceInstaller()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.TeldaRiaInstaller.Description = MessageServiceRequestAction.serviceinstaller_description;
            this.TeldaRiaInstaller.DisplayName = MessageServiceRequestAction.serviceinstaller_displayname;
            this.TeldaRiaInstaller.AfterInstall += new InstallEventHandler(TeldaRiaInstaller_AfterInstall);
            this.TeldaRiaInstaller.ServiceName = MessageServiceRequestAction.serviceinstaller_servicename;
        }

        private void TeldaRiaInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            try
            {
                Console.WriteLine(MessageServiceRequestAction.serviceinstaller_portnumber + portNumber.ToString());
                HttpACLHelper.EnsureReservation(System.ServiceProcess.ServiceAccount.NetworkService, portNumber,null, MessageServiceRequestAction.serviceinstaller_add, false);
                Console.WriteLine(MessageServiceRequestAction.serviceinstaller_done);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            try
            {
                // The parameter file must be read before the port is printed and reserved, because
                // reading it may replace signalRPortNumber.
                GetSignalRPort();
                Console.WriteLine(MessageServiceRequestAction.serviceinstaller_signalrportnumber + signalRPortNumber.ToString());
                HttpACLHelper.EnsureReservation(System.ServiceProcess.ServiceAccount.NetworkService, signalRPortNumber,null,null, false);
                Console.WriteLine(MessageServiceRequestAction.serviceinstaller_done);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void GetSignalRPort()
        {
            InterfaceServiceParams parameters = default;
            try
            {
                var paramFileFullPath = GetParamFileFullPath;
                XmlSerializer deserializer = new XmlSerializer(typeof(InterfaceServiceParams));
                using (TextReader reader = new StreamReader(new FileStream(paramFileFullPath, FileMode.Open)))
                    parameters = (InterfaceServiceParams)deserializer.Deserialize(reader);

                // The stored port is kept when the file gives zero, a negative value or no
                // parameters. Read and parse errors are logged and also leave it unchanged.
                if (parameters != null && parameters.SignalRPort > 0)
                    signalRPortNumber = parameters.SignalRPort;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// Virtual so a derived installer can point at another parameter file. The path is the
        /// Windows folder joined with two constant segments.
        /// </summary>
        public virtual string GetParamFileFullPath => Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), MessageServiceRequestAction.config), MessageServiceRequestAction.json);
    }
}
