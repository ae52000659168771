/*
 * Lets an operator find configured and network-announced backend services, push new SQL and
 * licence-server settings to the selected one, and record which backend the application should
 * use. btnApplyInstanceConfig_Click sends the form fields through a diagnostic API caller or a
 * ServiceCaller, chosen by IsBackendService, and reloads the form from the parameters returned.
 * WriteSelectedBackendInConfigFile stores a URL built by GetFormattedBackendUrl as a parameter.
 * RetrieveServices starts a ConfigurationClient search; its end handler runs a short mDNS
 * discovery and then DisplayServices fills the list view from the shared configurationServices and
 * backendServices fields. selectedBackendService is read without a null check by the button
 * handlers and WriteSelectedBackendInConfigFile, so an entry must be selected first.
 */
namespace Jalvavel.Forms.Data
{
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Param;
    using Jalvavel.Logic.Objects;
    using ZalneBex;
    using Jalvavel.Processes.Api.Model.Interfaces;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Base.BackendApi;
    using Jalvavel.Processes.Base.BackendService;
    using Jalvavel.Processes.Base.BackendService.Callers;
    using TeldaRia;
    using TeldaRia.Clients;
    using TeldaRia.mDNS;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows.Forms;
    
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        /// <summary>
        /// Pushes the new database and licence settings to the selected entry and, when a parameter
        /// set comes back, refreshes the form from it; StartDiscovery at the end runs whichever
        /// branch was taken, including after an error message.
        /// </summary>
        private void btnApplyInstanceConfig_Click(object sender, EventArgs e)
        {
            int? port = null;
            IBackendServiceResponse chkLogin = null;
            ILocalParams localParams = null;
            
            // Entries that are not backend services, which GetFormattedBackendUrl formats as
            // net.tcp URLs, go through the diagnostic API caller with the admin role and no
            // context; backend services go through ServiceCaller below.
            if (!selectedBackendService.IsBackendService)
            {
                var api = new BackendApiCallerDiagnostic((IContext)null, ContributorRole.Admin);
                api.SetServer(selectedBackendService.HostName);
                // When the port text yields null, SetPort is not called and the caller is given
                // only the host.
                port = selectedBackendService.Port.ToInt32Nullable();
                if (port != null)
                {
                    api.SetPort((int)port);
                }

                // No response status is checked in this branch: only whether SetLocalParams
                // returns a non-null parameter set decides whether the form is reloaded.
                localParams = api.SetLocalParams(new LocalParams
                {
                    SqlServerName = base.Form.dbccNew.ServerName,
                    SqlDatabase = base.Form.dbccNew.DatabaseName,
                    SqlUser = base.Form.sptbNewDbUser.Text.Trim(),
                    SqlPassword = base.Form.sptbNewDbPassword.Text.Trim(),
                    LicenceServer = base.Form.spcbNewLicServer.Text.Trim()
                });
            }
            else
            {
                // Only the host is set on this caller; the entry's port is not passed here, unlike
                // the diagnostic branch.
                var svc = new ServiceCaller((IContext)BackendServiceContext.ServiceContext);
                svc.SetServer(selectedBackendService.HostName);
                (chkLogin, localParams) = svc.UpdateParameters(new LocalParams
                {
                    SqlServerName = base.Form.dbccNew.ServerName,
                    SqlDatabase = base.Form.dbccNew.DatabaseName,
                    SqlUser = base.Form.sptbNewDbUser.Text.Trim(),
                    SqlPassword = base.Form.sptbNewDbPassword.Text.Trim(),
                    LicenceServer = base.Form.spcbNewLicServer.Text.Trim()
                });


                // The checks are chained, so at most one message appears: an error with the
                // exception text, then a non-success status with the content message, then a
                // failed login check. None of them clears localParams, so a returned parameter set
                // still reloads the form.
                if (chkLogin.IsError == true)
                {
                    System.Windows.Forms.MessageBox.Show(this.Form,
                                    Traduction.TradWord("Connexion au service impossible") + Environment.NewLine +
                                     String.Format("StatusCode : {0}", chkLogin.StatusCode) + Environment.NewLine +
                                     "Url : " + chkLogin.RequestUrl + Environment.NewLine +
                                     "Message : " + chkLogin.Exception.Message +
                             ((chkLogin.Exception.InnerException != null) ? Environment.NewLine + chkLogin.Exception.InnerException.Message : String.Empty), "Erreur",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else if (chkLogin.IsSuccess == false)
                {
                    System.Windows.Forms.MessageBox.Show(this.Form, Traduction.TradWord("Connexion au service impossible") + Environment.NewLine +
                                               String.Format("StatusCode : {0}", chkLogin.StatusCode) + Environment.NewLine +
                                               "Url : " + chkLogin.RequestUrl + Environment.NewLine +
                                               "Message : " + chkLogin.ContentMessage, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (svc.IsLoggedIn().Item1 == false)
                {
                    // Reached only when the update reported success but IsLoggedIn reports false,
                    // which is shown as a warning rather than an error.
                    System.Windows.Forms.MessageBox.Show(this.Form, Traduction.TradWord("Connexion au service impossible"), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }

            // A null localParams means nothing came back, so the fields keep what the user typed.
            if (localParams != null)
            {
                // The current backend is written to the config only while the "use this backend"
                // button is both visible and enabled; reset is false because LoadServiceParameters
                // is called right below anyway.
                if (base.Form.btnUseThisBE.Visible)
                {
                    if (base.Form.btnUseThisBE.Enabled)
                    {
                        WriteSelectedBackendInConfigFile(null, false);
                    }
                }

                // config params
                LoadServiceParameters(selectedBackendService);
                // InitialValues takes the database name first and the server name second.
                base.Form.dbccNew.InitialValues(localParams.SqlDatabase, localParams.SqlServerName);
                base.Form.sptbNewDbUser.Text = localParams.SqlUser;
                base.Form.sptbNewDbPassword.Text = localParams.SqlPassword;
                // The licence server list is replaced by a single entry, the value the service
                // returned.
                FillServerLicList(new List<string>() { localParams.LicenceServer });
            }

            StartDiscovery(ServiceContractType.BackendService, selectedBackendService.ServiceName);
        }
        /// <summary>
        /// Writes with reset true, so the service parameters are reloaded after the URL is stored.
        /// </summary>
        private void btnUseThisBE_Click(object sender, EventArgs e)
        {
            WriteSelectedBackendInConfigFile(null, true);
        }
        /// <summary>
        /// The config is written only when the dialog closes with OK; a blank host from the dialog
        /// makes GetFormattedBackendUrl fall back to the entry's own HostName.
        /// </summary>
        private void btnUseThisBECustomHost_Click(object sender, EventArgs e)
        {
            using (var fup = new FormUseBackendCustomManager(selectedBackendService))
            {
                fup.Load();
                if (fup.ShowDialog() == DialogResult.OK)
                {
                    WriteSelectedBackendInConfigFile(fup.Host);
                }
            }
        }

        /// <summary>
        /// ecrit le backend attendu en config file
        /// </summary>
        private void WriteSelectedBackendInConfigFile(string host = null, bool reset=true)
        {
            // The URL is built before the kind is tested, so a custom host applies to both
            // parameter names.
            var backendUrl = GetFormattedBackendUrl(selectedBackendService, host);

            // Both kinds are written with the same first argument and key "UseThisBackendService";
            // only the parameter name differs by kind.
            if (selectedBackendService.IsBackendService)
            {
                Param_Factory.EcritParam(0, "spFormsDataUseThisBackendService", "UseThisBackendService", backendUrl);
            }
            else
            {
                Param_Factory.EcritParam(0, "spFormsDataUseThisBackendWCFService", "UseThisBackendService", backendUrl);


            }
            if (reset)
            {

                this.LoadServiceParameters(selectedBackendService);

            }

        }
        public static string GetFormattedBackendUrl(MDNSService selectedAPIEndPoint, string host = null)
        {
            if (string.IsNullOrWhiteSpace(host))
            {

                host = selectedAPIEndPoint.HostName;

            }
            if (selectedAPIEndPoint.IsBackendService)
            {
                var p = (string.IsNullOrWhiteSpace(selectedAPIEndPoint.Port)) ? "31210" : selectedAPIEndPoint.Port.Trim();
                return $"https://{host}:{p}/";
            }
            else
            {
                var p = (string.IsNullOrWhiteSpace(selectedAPIEndPoint.Port)) ? "13102" : selectedAPIEndPoint.Port.Trim();
                return $"net.tcp://{host}:{p}";
            }
        }

        /// <summary>
        /// Clears the selection and list and opens BeginUpdate; the two event handlers added here
        /// are removed again, and EndUpdate called, in ConfigurationClient_ReportSearchEnd on both
        /// its success and failure paths.
        /// </summary>
        private void RetrieveServices()
        {
            selectedServiceAddress = null;
            selectedBackendService = null;
            this.Form.stcServiceDetails.Enabled = false;
            this.Form.slvServices.ListView.Items.Clear();
            StartDiagnostic();
            this.Form.slvServices.BeginUpdate();
            this.Form.slvServices.ListView.MessageOverlay = Traduction.TradWord("Recherche en cours...");
            this.Form.slvServices.ListView.EnableMessageOverlay = true;
            ConfigurationClient.ReportSearchEnd += new RunWorkerCompletedEventHandler(ConfigurationClient_ReportSearchEnd);
            ConfigurationClient.ReportSearchProgress += new ProgressChangedEventHandler(DataBaseServicesManager_ReportSearchProgress);
            ConfigurationClient.BeginSearch();
        }

        /// <summary>
        /// Each progress report replaces configurationServices on the UI thread; a UserState of
        /// another type sets it to null.
        /// </summary>
        private void DataBaseServicesManager_ReportSearchProgress(object sender, ProgressChangedEventArgs e)
        {
            InvokeMethod(() => {
                configurationServices = e.UserState as Dictionary<ServiceIdentity, EndpointAddress>;
            });
        }


        void ConfigurationClient_ReportSearchEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            ConfigurationClient.ReportSearchProgress -= new ProgressChangedEventHandler(DataBaseServicesManager_ReportSearchProgress);
            ConfigurationClient.ReportSearchEnd -= new RunWorkerCompletedEventHandler(ConfigurationClient_ReportSearchEnd);
            // A cancelled or failed search leaves the previous configurationServices in place and still closes the BeginUpdate
            // opened in RetrieveServices, so the list view is not left frozen.
            if (e.Cancelled || e.Error != null)
            {
                this.Form.slvServices.ListView.EnableMessageOverlay = false;
                this.Form.slvServices.EndUpdate();
                this.Form.slvServices.Refresh();
                return;
            }
            // As with progress reports, a Result of another type leaves configurationServices
            // null; backendServices is replaced by a new empty list on every completed search, so
            // it is never null after this point.
            configurationServices = e.Result as Dictionary<ServiceIdentity, EndpointAddress>;
            backendServices = new List<MDNSService>();
            using (MDNSDiscoverer mDNSDiscoverer = new MDNSDiscoverer())
            {
                // each time 1 backend is found in the network, we execute the code below
                mDNSDiscoverer.OnServiceDiscovered = new Action<MDNSService>(AddMdnsService);
                mDNSDiscoverer.StartDiscovery();
                // The discoverer lives only inside this using block, so this one-second pause is
                // the only window in which announced backends reach backendServices; shortening it drops slower
                // hosts from the list.
                Thread.Sleep(1000);
            }

            // By operator precedence this reads configurationServices != null || (backendServices != null && backendServices.Count > 0), so the
            // list is refreshed when the database search returned any dictionary, even an empty
            // one.
            if (configurationServices != null || backendServices != null && backendServices.Count > 0)
            {
                // DisplayServices is run through InvokeMethod, while EndUpdate below follows it in
                // this handler.
                InvokeMethod(new MethodInvoker(DisplayServices));
            }

            this.Form.slvServices.EndUpdate();
            this.Form.slvServices.Refresh();
        }
        /// <summary>
        /// remplit la liste view des services
        /// </summary>
        private void DisplayServices()
        {
            // Nothing is drawn when the database search returned no dictionary, even if network
            // discovery filled backendServices; the "no service found" overlay is only shown when configurationServices exists but
            // both sources are empty.
            if (configurationServices != null)
            {
                // An empty configuration dictionary still lets the list be drawn when discovery
                // found backends.
                if (configurationServices.Count > 0 || backendServices != null && backendServices.Count > 0)
                {
                    // Items are cleared again here because entries may have been added after
                    // RetrieveServices first cleared the list.
                    this.Form.slvServices.ListView.Items.Clear();

                    if (configurationServices != null && configurationServices.Count > 0)
                    {
                        foreach (var kvp in configurationServices)
                        {
                            ListViewItem item = default;
                            string contract = default;
                            ListViewItem.ListViewSubItem i2 = default;
                            // Configuration rows show the server name and the translated contract
                            // name, carry the EndpointAddress in Tag and use image 3; discovered
                            // rows carry the MDNSService in Tag and use image 4, so the Tag type
                            // tells the two sources apart.
                            item = new ListViewItem(kvp.Key.ServerName);
                            contract = Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(ServiceContractType), kvp.Key.ServiceContract));
                            i2 = new ListViewItem.ListViewSubItem(item, contract);
                            item.Tag = kvp.Value;
                            item.ImageIndex = 3;
                            item.SubItems.Add(i2);
                            // The local machine's row is drawn in bold only while
                            // ProtectUserNameIsSelbeRel returns true.
                            if (Variables.ProtectUserNameIsSelbeRel())
                            {
                                if (kvp.Key.ServerName == Environment.MachineName)
                                {
                                    item.Font = new Font(item.Font, FontStyle.Bold);
                                }
                            }
                            this.Form.slvServices.ListView.Items.Add(item);
                        }
                    }

                    if (backendServices != null && backendServices.Count > 0)
                    {
                        // Null entries are skipped, since discovery may have added them to backendServices.
                        using (var dic = backendServices.Where(s => s != null).ToList().GetEnumerator())
                        {
                            while (dic.MoveNext())
                            {
                                var mdnsService = dic.Current;
                                ListViewItem mdnsItem = default;
                                ListViewItem.ListViewSubItem mi2 = default;
                                // Discovered rows show the host name and the service name instead
                                // of a contract.
                                mdnsItem = new ListViewItem(mdnsService.HostName);
                                mi2 = new ListViewItem.ListViewSubItem(mdnsItem, mdnsService.ServiceName);
                                mdnsItem.Tag = mdnsService;
                                mdnsItem.ImageIndex = 4;
                                mdnsItem.SubItems.Add(mi2);
                                if (Variables.ProtectUserNameIsSelbeRel())
                                {
                                    if (mdnsService.HostName == Environment.MachineName)
                                    {
                                        mdnsItem.Font = new Font(mdnsItem.Font, FontStyle.Bold);
                                    }
                                }
                                this.Form.slvServices.ListView.Items.Add(mdnsItem);
                            }
                        }

                    }
                    // The "search in progress" overlay set in RetrieveServices is hidden only once
                    // rows have been added.
                    this.Form.slvServices.ListView.EnableMessageOverlay = false;
                }
                else
                {
                    // Replaces the "search in progress" text with "no service found" and keeps the
                    // overlay visible.
                    this.Form.slvServices.ListView.MessageOverlay = Traduction.TradWord("Aucun service trouvé");
                    this.Form.slvServices.ListView.EnableMessageOverlay = true;
                }
            }

        }

        /// <summary>
        /// Empties the diagnostic panel, switches the details control to the diagnostic tab and
        /// starts a discovery with the default contract type and no service name.
        /// </summary>
        private void StartDiagnostic()
        {
            this.Form.ipDiag.Items.Clear();
            this.Form.ipDiag.Refresh();
            this.Form.stcServiceDetails.SelectedTab = this.Form.tiDiag;
            StartDiscovery(default, null);
        }
    }

}
