// Members of FormServicesManager that its pieces use and no piece declares: the fields (the obfuscated ones of one
// version and the readable ones of another, joined where both name the same thing), the event wiring, and the routines
// that no piece holds, written from their callers. Those whose work nothing shows throw.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using TeldaRia;
using TeldaRia.Clients;
using TeldaRia.mDNS;
using TeldaRia.ServiceContracts;
using TeldaRia.ServiceParams;
using Jalvavel.Processes.Base.BackendService;
using Jalvavel.Processes.Base.BackendService.Callers;

namespace Jalvavel.Forms.Data
{
    public sealed partial class FormServicesManager
    {
        #region Fields

        /// <summary>The configuration services found by the network search (identity, address).</summary>
        private Dictionary<ServiceIdentity, EndpointAddress> configurationServices;
        /// <summary>The back-end services announced by mDNS.</summary>
        private List<MDNSService> backendServices;
        /// <summary>The configuration of the selected service, as read from it and sent back.</summary>
        private BaseServiceParams serviceParams;
        /// <summary>The configuration channel of the selected service.</summary>
        private SolveVanServiceBase configurationChannel;
        /// <summary>The address of the selected configuration service.</summary>
        private EndpointAddress selectedServiceAddress;
        /// <summary>The selected back-end service.</summary>
        private MDNSService selectedBackendService;
        /// <summary>The database and server the new-configuration chooser starts from.</summary>
        private string newDbServer;
        private string newDbName;
        /// <summary>The database user and password the new-configuration tab starts from.</summary>
        private string newDbUser;
        private string newDbPassword;
        /// <summary>The interface service's links, its send-to-production links and its auto-nesting options per link.</summary>
        private List<int> interfaceLinkIds = new List<int>();
        private List<int> sendToProductionLinkIds = new List<int>();
        private SerializableDictionary<int, NestingAutoParams> autoNestingParams = new SerializableDictionary<int, NestingAutoParams>();
        /// <summary>Set once the message server answered and its settings were read (the bus assistant's exit clears it).</summary>
        private bool rabbitSettingsLoaded;
        private bool rw;
        /// <summary>Whether the settings are still to be read when the server name is typed.</summary>
        private bool rabbitSettingsToLoad;

        /// <summary>The database and key server the configuration chooser starts from (the readable version's names).</summary>
        private string fsetKeyDBValue;
        private string fsetKeyValue;
        private ListViewItem lviSelectedItem;
        private Refresh3DGetStatusResponse fcurrent3DRefreshState;

        // The message server (RabbitMQ) part.
        private string _serverName;
        private string _userName;
        private string _password;
        /// <summary>The server's answers (108's ServiceManager.ServerIsActive); null until asked.</summary>
        private Dictionary<string, string> _statusDico;
        private bool _rabbitOptionInstalledFinish;
        private bool _rabbitOptionEnabledFinish;
        private bool _rabbitUpdateRequired;
        /// <summary>The oldest server version that needs no update (chosen: CheckVersion's comment names 3.8, the oldest setup 189 installs).</summary>
        private readonly Version _rabbitMinVersion = new Version(3, 8);

        /// <summary>The application's virtual host on the message server: its configuration root name (chosen).</summary>
        private static string RabbitVHost => Variables.RabbitMQRootConfigName;

        /// <summary>The account used when no saved one is found: nothing shows it.</summary>
        private static string RabbitUserName => throw new NotSupportedException("The default message-server account is in no part.");

        private static string RabbitPassword => throw new NotSupportedException("The default message-server account is in no part.");

        #endregion

        #region Events

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Loaded += OnFormDevlManagerOnManagerLoaded;
            Form.slvServices.ListView.SelectedIndexChanged += lvServices_SelectedIndexChanged;
            Form.btnSendParams.Click += btnSendBaseParams_Click;
            Form.chbRecurrenceTypeMinutes.CheckedChanged += chbRecu_CheckedChanged;
            Form.chbRecurrenceTypeWeeks.CheckedChanged += chbRecu_CheckedChanged;
            Form.chbRecurrenceTypeDisable.CheckedChanged += chbRecu_CheckedChanged;
            Form.btnGetR3DStatus.Click += btnRefresh3D_Click;
            Form.btnRunR3D.Click += btnApplyRefresh3D_Click;
            Form.btnLogR3D.Click += OnFormStandardManagerClickCopyLogToClipboard;
            Form.bsR3DStatusResp.ListChanged += bsR3DStatusResp_ListChanged;
            Form.advInterfaceServiceTree.AfterCheck += OnFormStandardManagerOnCellCheckedChanged;
            Form.advInterfaceServiceTree.AfterNodeDrop += OnFormStandardManagerOnTreeDragDrop;
            Form.advInterfaceServiceTree.NodeDragFeedback += OnFormStandardManagerOnTreeDragFeedback;
            Form.dbstbWs.KeySelected += OnFormStandardManagerOnControlKeySelected;
            Form.dbstbEmployee.KeySelected += OnFormStandardManagerOnControlKeySelected;
            Form.txRabbitServerName.TextChanged += base_Form_txRabbitServerName_TextChanged;
            Form.btnNewSendParam.Click += btnApplyInstanceConfig_Click;
            Form.btnUseThisBE.Click += btnUseThisBE_Click;
            Form.btnUseThisBECustom.Click += btnUseThisBECustomHost_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Loaded -= OnFormDevlManagerOnManagerLoaded;
            Form.slvServices.ListView.SelectedIndexChanged -= lvServices_SelectedIndexChanged;
            Form.btnSendParams.Click -= btnSendBaseParams_Click;
            Form.chbRecurrenceTypeMinutes.CheckedChanged -= chbRecu_CheckedChanged;
            Form.chbRecurrenceTypeWeeks.CheckedChanged -= chbRecu_CheckedChanged;
            Form.chbRecurrenceTypeDisable.CheckedChanged -= chbRecu_CheckedChanged;
            Form.btnGetR3DStatus.Click -= btnRefresh3D_Click;
            Form.btnRunR3D.Click -= btnApplyRefresh3D_Click;
            Form.btnLogR3D.Click -= OnFormStandardManagerClickCopyLogToClipboard;
            Form.bsR3DStatusResp.ListChanged -= bsR3DStatusResp_ListChanged;
            Form.advInterfaceServiceTree.AfterCheck -= OnFormStandardManagerOnCellCheckedChanged;
            Form.advInterfaceServiceTree.AfterNodeDrop -= OnFormStandardManagerOnTreeDragDrop;
            Form.advInterfaceServiceTree.NodeDragFeedback -= OnFormStandardManagerOnTreeDragFeedback;
            Form.dbstbWs.KeySelected -= OnFormStandardManagerOnControlKeySelected;
            Form.dbstbEmployee.KeySelected -= OnFormStandardManagerOnControlKeySelected;
            Form.txRabbitServerName.TextChanged -= base_Form_txRabbitServerName_TextChanged;
            Form.btnNewSendParam.Click -= btnApplyInstanceConfig_Click;
            Form.btnUseThisBE.Click -= btnUseThisBE_Click;
            Form.btnUseThisBECustom.Click -= btnUseThisBECustomHost_Click;
        }

        /// <summary>The screen opens on the search for the services of the network.</summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            RetrieveServices();
        }

        #endregion

        #region Routines

        /// <summary>Refresh-3D parameters carry only the shared fields, which ShowParameters has shown.</summary>
        private void ShowRefresh3DParameters()
        {
        }

        /// <summary>Shows the feedback service's proxy account.</summary>
        private void ShowFeedbackParameters()
        {
            if (serviceParams is FeedbackServiceParams feedbackParams)
            {
                Form.tbProxyUser.Text = feedbackParams.ProxyUser;
                Form.tbProxyPassword.Text = feedbackParams.ProxyPassword;
            }
        }

        /// <summary>Copies the proxy account back into the feedback service's parameters.</summary>
        private void setFeedbackServiceParams()
        {
            if (serviceParams is FeedbackServiceParams feedbackParams)
            {
                feedbackParams.ProxyUser = Form.tbProxyUser.Text;
                feedbackParams.ProxyPassword = Form.tbProxyPassword.Text;
            }
        }

        /// <summary>Background-task parameters carry only the shared fields, which ReadParameters has read.</summary>
        private void setBackgroundTasksServiceParams()
        {
        }

        /// <summary>Refresh-3D parameters carry only the shared fields, which ReadParameters has read.</summary>
        private void set3DRefreshServiceParams()
        {
        }

        /// <summary>Shows the diagnostics of the chosen configuration service.</summary>
        private void loadBaseGUI(EndpointAddress address)
        {
            ServiceIdentity identity = configurationServices?.FirstOrDefault(kvp => kvp.Value == address).Key;
            if (identity != null)
            {
                StartDiscovery(identity.ServiceContract, identity.ServerName);
            }
        }

        /// <summary>Shows the diagnostics of the chosen back-end service (as applying its parameters does).</summary>
        private void loadMDNSGUI(MDNSService service)
        {
            StartDiscovery(ServiceContractType.BackendService, service.ServiceName);
        }

        /// <summary>
        /// Lists in the diagnostics panel the diagnostics of the services found, of one contract and one name, or of all
        /// (the default contract and a null name). A service that does not answer is listed with its error.
        /// </summary>
        private void StartDiscovery(ServiceContractType contractType, string name)
        {
            Form.ipDiag.Items.Clear();
            if (configurationServices != null && contractType != ServiceContractType.BackendService)
            {
                foreach (var kvp in configurationServices)
                {
                    if ((contractType != ServiceContractType.UnknownContract && kvp.Key.ServiceContract != contractType)
                        || (name != null && kvp.Key.ServerName != name))
                    {
                        continue;
                    }
                    try
                    {
                        foreach (ServiceDiagnostic diagnostic in ConfigurationClient.GetDiagnostic(kvp.Value).Items)
                        {
                            AddDiagnosticItem(kvp.Key.ServerName, diagnostic.Status.ToString(), diagnostic.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        AddDiagnosticItem(kvp.Key.ServerName, ServiceDiagnosticStatus.Error.ToString(), ex.Message);
                    }
                }
            }
            if (backendServices != null && (contractType == ServiceContractType.UnknownContract || contractType == ServiceContractType.BackendService))
            {
                foreach (MDNSService service in backendServices.Where(s => s != null && (name == null || s.ServiceName == name)))
                {
                    try
                    {
                        var caller = new ServiceCaller(BackendServiceContext.ServiceContext);
                        caller.SetServer(service.HostName);
                        var (response, report) = caller.GetDiagnosticReport();
                        if (report == null)
                        {
                            AddDiagnosticItem(service.HostName, ServiceDiagnosticStatus.Error.ToString(), response?.ContentMessage);
                            continue;
                        }
                        foreach (var diagnostic in report)
                        {
                            AddDiagnosticItem(service.HostName, diagnostic.Status.ToString(), diagnostic.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        AddDiagnosticItem(service.HostName, ServiceDiagnosticStatus.Error.ToString(), ex.Message);
                    }
                }
            }
            Form.ipDiag.Refresh();
        }

        private void AddDiagnosticItem(string server, string status, string message)
        {
            Form.ipDiag.Items.Add(new LabelItem(null, $"{server} - {status} : {message}"));
        }

        /// <summary>
        /// After a link node is checked on load, its parents are checked when all their children are (as a check by the user
        /// does), without the user's side effects on the cells.
        /// </summary>
        private void CheckFullyCheckedParents(Node node)
        {
            Node parent = node.Parent;
            while (parent != null && parent.Nodes.Cast<Node>().All(n => n.Checked))
            {
                parent.SetChecked(true, eTreeAction.Code);
                parent = parent.Parent;
            }
        }

        /// <summary>Whether the server name resolves to an address.</summary>
        private bool GetIP(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName))
            {
                return false;
            }
            try
            {
                return Dns.GetHostAddresses(hostName).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Reads the message server's saved settings (as CheckServer does).</summary>
        private bool LoadRabbitSettings()
        {
            return CheckServer();
        }

        /// <summary>Asks the message server again and shows its answers; true when it answered.</summary>
        private bool connectToRabbitMQ()
        {
            _statusDico = null;
            CheckRabbitVersion();
            return _statusDico != null && _statusDico.Count > 0;
        }

        private void UpdateConnectionState(bool connected)
        {
            throw new NotSupportedException("Nothing shows what the connection state updates.");
        }

        private void CheckForRunningInstance()
        {
            throw new NotSupportedException("Nothing shows which running instance is looked for.");
        }

        #endregion
    }
}
