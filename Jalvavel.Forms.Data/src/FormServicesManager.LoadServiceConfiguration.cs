/*
 * Loads the configuration of a chosen service into the form and copies the user's edits back.
 * LoadServiceConfiguration opens a configuration channel to an endpoint and stores the returned
 * parameters in the shared serviceParams and configurationChannel fields. It then fills the common
 * panel through ShowParameters and picks a contract tab by the runtime type of those parameters.
 * LoadServiceParameters handles services found by mDNS, fetching database and licence-server
 * settings through one of two callers chosen by IsBackendService. SelectContractTab and ResetTabs
 * decide which tabs are visible and selected, and ReadParameters and ReadMaintenancePlanParameters
 * write form values back into serviceParams, so they depend on a prior load having set it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base.BackendService;
using Jalvavel.Processes.Base.BackendService.Callers;
using TeldaRia;
using TeldaRia.mDNS;
using TeldaRia.ServiceParams;

#endregion

namespace Jalvavel.Forms.Data
{
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        void LoadServiceConfiguration(EndpointAddress address)
        {
            // Called with no arguments, this falls to the default branch and shows the empty tabs
            // before any remote call, so a load that fails does not keep showing the previous
            // service's contract tab.
            SelectContractTab();

            try
            {
                // A channel is created afresh on each load, and configurationChannel and serviceParams are replaced together so
                // that ShowParameters and ReadParameters work on the configuration of the service
                // just chosen.
                configurationChannel = TeldaRia.Clients.ConfigurationClient.CreateChannel(address);
                // The explicit cast throws InvalidCastException if the returned object is not
                // BaseServiceParams; that error, like a failure to create the channel or make the
                // call, ends in the catch below.
                serviceParams = (BaseServiceParams)configurationChannel.GetConfiguration();
                ShowParameters();

                // ShowParameters has already filled the common panel for every type. A parameter
                // type that matches none of these cases keeps the empty tab layout chosen at the
                // top of the method.
                switch (serviceParams)
                {
                    case BackgroundTasksServiceParams _:
                        SelectContractTab(ServiceContractType.BackgroundTasksContract);
                        ShowBackendParameters();
                        break;
                    case Refresh3DServiceParams _:
                        SelectContractTab(ServiceContractType.Refresh3DContract);
                        ShowRefresh3DParameters();
                        break;
                    case FeedbackServiceParams _:
                        SelectContractTab(ServiceContractType.FeedbackContract);
                        ShowFeedbackParameters();
                        break;
                    case MaintenancePlanServiceParams _:
                        SelectContractTab(ServiceContractType.MaintenancePlanContract);
                        ShowMaintenancePlanParameters();
                        break;
                    case InterfaceServiceParams _:
                        SelectContractTab(ServiceContractType.InterfaceServiceContract);
                        LoadInterfaceServiceParams();
                        break;
                    case CncServiceParams _:
                        SelectContractTab(ServiceContractType.CncServiceContract);
                        LoadCncServiceParams();
                        break;
                }
            }
            catch (Exception exception)
            {
                // The exception is shown and not rethrown, so the caller never learns that the
                // load failed.
                MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Prefills the new-configuration fields from a discovered service's local settings and
        /// then switches to the backend tab layout. Both branches apply the same values and differ
        /// only in which caller fetches them.
        /// </summary>
        void LoadServiceParameters(MDNSService service)
        {
            if (service.IsBackendService == false)
            {
                // Services that are not backend services are queried through the backend
                // diagnostic API caller, pointed at the advertised host name.
                var diagnosticCaller = new BackendApiCallerDiagnostic(null, ContributorRole.Backend);
                diagnosticCaller.SetServer(service.HostName);
                var port = service.Port.ToInt32Nullable();
                // A null port leaves SetPort uncalled, so the diagnostic caller keeps whatever
                // port it already had.
                if (port != null)
                {
                    diagnosticCaller.SetPort(port.Value);
                }

                var localParams = diagnosticCaller.GetLocalParams();

                // With no local parameters the new-configuration fields keep their previous
                // contents, but the tab layout below still switches.
                if (localParams != null)
                {
                    Form.dbccNew.InitialValues(localParams.SqlDatabase ?? "", localParams.SqlServerName ?? "");
                    Form.sptbNewDbUser.Text = localParams.SqlUser ?? "";
                    Form.sptbNewDbPassword.Text = localParams.SqlPassword ?? "";
                    // Only one licence server is offered: the reported one, or the fixed name
                    // "srv002" when it is null, empty or whitespace.
                    if (!string.IsNullOrWhiteSpace(localParams.LicenceServer))
                    {
                        FillServerLicList(new List<string>() { localParams.LicenceServer });
                    }
                    else
                    {
                        FillServerLicList(new List<string>() { "srv002" });
                    }
                }

                SelectContractTab(ServiceContractType.BackendService, service.ServiceName);
            }
            else
            {
                // Backend services are asked directly through ServiceCaller with the shared
                // backend service context. Only the host is set here, whereas the diagnostic
                // branch also sets the port.
                var serviceCaller = new ServiceCaller(BackendServiceContext.ServiceContext);
                serviceCaller.SetServer(service.HostName);
                // GetParameters returns a pair, and only its second element is used.
                var (nothing, localParams) = serviceCaller.GetParameters();

                if (localParams != null)
                {
                    Form.dbccNew.InitialValues(localParams.SqlDatabase ?? "", localParams.SqlServerName ?? "");
                    Form.sptbNewDbUser.Text = localParams.SqlUser ?? "";
                    Form.sptbNewDbPassword.Text = localParams.SqlPassword ?? "";
                    if (!string.IsNullOrWhiteSpace(localParams.LicenceServer))
                    {
                        FillServerLicList(new List<string>() { localParams.LicenceServer });
                    }
                    else
                    {
                        FillServerLicList(new List<string>() { "srv002" });
                    }
                }

                SelectContractTab(ServiceContractType.BackendService, service.ServiceName);
            }
        }

        /// <summary>
        /// Every branch calls ResetTabs first, which resets tsBG and selects the diagnostic tab,
        /// and any tab chosen after that call overrides those defaults. With no arguments the empty
        /// layout results.
        /// </summary>
        void SelectContractTab(ServiceContractType contractType = ServiceContractType.UnknownContract, string name = null)
        {
            switch (contractType)
            {
                case ServiceContractType.Refresh3DContract:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiEmpty;
                    Form.tsBG.SelectedTab = Form.tiRefresh3DBG;
                    break;
                case ServiceContractType.FeedbackContract:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiFeedbackContract; 
                    break;
                case ServiceContractType.MaintenancePlanContract:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiConfigMaintenancePlan;
                    break;
                case ServiceContractType.InterfaceServiceContract:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiConfigInterfaceService;
                    break;
                case ServiceContractType.CncServiceContract:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiConfigCncServiceContract;
                    Form.tsBG.SelectedTab = Form.tiConfigCncServiceContract;
                    break;
                // Only this case opens the new-configuration layout, and it leaves the selection
                // of tsConfigService as it was.
                case ServiceContractType.BackendService:
                    // The "use this backend" button is hidden only for a service named exactly
                    // "GarteViaService". The comparison is ordinal and case-sensitive.
                    ResetTabs(true, name != "GarteViaService");
                    break;
                default:
                    ResetTabs();
                    Form.tsConfigService.SelectedTab = Form.tiEmpty; 
                    break;
            }
        }

        /// <summary>
        /// In both modes the diagnostic tab is shown, enabled and selected, and tsBG is reset to
        /// its empty tab. newConfiguration swaps which of tiNewConfig and tiConfig is visible.
        /// canUseBackend is read only in new-configuration mode, so otherwise btnUseThisBE keeps
        /// its last visibility.
        /// </summary>
        void ResetTabs(bool newConfiguration = false, bool canUseBackend = true)
        {
            Form.tsBG.SelectedTab = Form.tiEmptyBG;
            if (newConfiguration)
            {
                Form.btnUseThisBE.Visible = canUseBackend;
                Form.tiNewConfig.Visible = true;
                Form.tiNewConfig.Enabled = true;
                Form.tiConfig.Visible = false;
                Form.tiDiag.Visible = true;
                Form.tiDiag.Enabled = true;
            }
            else
            {
                Form.tiNewConfig.Visible = false;
                Form.tiNewConfig.Enabled = false;
                Form.tiConfig.Visible = true;
                Form.tiDiag.Visible = true;
                Form.tiDiag.Enabled = true;
            }
            Form.stcServiceDetails.SelectedTab = Form.tiDiag;
        }

        /// <summary>
        /// Fills the common panel from serviceParams. The licence-server and recurrence panels are
        /// filled only when configurationChannel reports support for them. Both fields must already
        /// be set, and LoadServiceConfiguration sets them just before calling this.
        /// </summary>
        void ShowParameters()
        {
            // Layout is suspended during the bulk update and resumed in finally, so an exception
            // from serviceParams or configurationChannel cannot leave the panel suspended.
            Form.stcpConfig.SuspendLayout();
            try
            {
                Form.dbChooserControl.InitialValues(serviceParams.DbName, serviceParams.DbServer);

                // The list starts with the service's own protection-key server, and "srv002" is
                // appended unless it is already there: "A" gives ["A", "srv002"], while "srv002"
                // gives just ["srv002"].
                List<string> hosts = new List<string>();
                hosts.Add(serviceParams.ProtectionKeyServer);
                if (!hosts.Contains("srv002"))
                { hosts.Add("srv002"); }
                if (configurationChannel.NeedProtection)
                {
                    Form.pnlLicenceServer.Visible = true;
                    setProtKeysServersComboBox(hosts);
                }
                else
                {
                    Form.pnlLicenceServer.Visible = false;
                }
                if (configurationChannel.CanUseRecurrence)
                {
                    Form.iiRecIntv.Value = serviceParams.RecurrenceInterval;
                    // A recurrence type outside these three leaves the three check boxes as they
                    // were.
                    switch (serviceParams.RecurrenceType)
                    {
                        case RecurrenceType.Disable:
                            Form.chbRecurrenceTypeMinutes.Checked = false;
                            Form.chbRecurrenceTypeDisable.Checked = true;
                            Form.chbRecurrenceTypeWeeks.Checked = false;
                            break;
                        case RecurrenceType.Minutes:
                            Form.chbRecurrenceTypeMinutes.Checked = true;
                            Form.chbRecurrenceTypeDisable.Checked = false;
                            Form.chbRecurrenceTypeWeeks.Checked = false;
                            break;
                        case RecurrenceType.Weeks:
                            Form.chbRecurrenceTypeMinutes.Checked = false;
                            Form.chbRecurrenceTypeWeeks.Checked = true;
                            Form.chbRecurrenceTypeDisable.Checked = false;
                            break;
                    }

                    // The weekday boxes are filled whatever the recurrence type, so weekly
                    // settings survive while the type is Minutes or Disable.
                    Form.chbMonday.Checked = serviceParams.WeekRecurrenceDescription.Monday;
                    Form.chbTuesday.Checked = serviceParams.WeekRecurrenceDescription.Tuesday;
                    Form.chbWednesday.Checked = serviceParams.WeekRecurrenceDescription.Wednesday;
                    Form.chbThursday.Checked = serviceParams.WeekRecurrenceDescription.Thursday;
                    Form.chbFriday.Checked = serviceParams.WeekRecurrenceDescription.Friday;
                    Form.chbSaturday.Checked = serviceParams.WeekRecurrenceDescription.Saturday;
                    Form.chbSunday.Checked = serviceParams.WeekRecurrenceDescription.Sunday;
                    // Only the hour and minute matter, because the date is fixed at 1/1/0001 and
                    // the seconds at 0. An hour outside 0–23 or a minute outside 0–59 throws
                    // ArgumentOutOfRangeException, which LoadServiceConfiguration catches.
                    Form.dtiWeekRecurrenceHour.Value = new DateTime(1, 1, 1, serviceParams.WeekRecurrenceDescription.Hour, serviceParams.WeekRecurrenceDescription.Minute, 0);

                    Form.pnlRecurrence.Visible = true;
                }
                else
                {
                    Form.pnlRecurrence.Visible = false;
                }

                // Send starts disabled after every load, and this method never enables it.
                Form.btnSendParams.Enabled = false;
            }
            finally
            {
                Form.stcpConfig.ResumeLayout();
            }
        }

        /// <summary>
        /// Copies the form back into serviceParams, overwriting every shared field. The stored credentials
        /// come from the root parameters and not from the form, and each is encrypted in place
        /// through the ref argument before being stored.
        /// </summary>
        void ReadParameters()
        {
            serviceParams.DbServer = Form.dbChooserControl.ServerName;
            serviceParams.DbName = Form.dbChooserControl.DatabaseName;
            string value = ValvoNia.Base.Variables.RootParameters.UserName;
            ValvoNia.Single.Tools.Encrypt(ValvoNia.Single.InputKind.Normal, ref value);
            serviceParams.UserName = value;
            value = ValvoNia.Base.Variables.RootParameters.UserPassword;
            ValvoNia.Single.Tools.Encrypt(ValvoNia.Single.InputKind.AdminName, ref value);
            serviceParams.PassWord = value;
            serviceParams.ProtectionKeyServer = Form.cbProtKeySrv.Text;
            serviceParams.RecurrenceInterval = Form.iiRecIntv.Value;
            // Minutes wins over Weeks if both boxes are checked. With neither checked the type
            // becomes Disable, whatever chbRecurrenceTypeDisable shows.
            if (Form.chbRecurrenceTypeMinutes.Checked)
            {
                serviceParams.RecurrenceType = RecurrenceType.Minutes;
            }
            else if (Form.chbRecurrenceTypeWeeks.Checked)
            {
                serviceParams.RecurrenceType = RecurrenceType.Weeks;
            }
            else
            {
                serviceParams.RecurrenceType = RecurrenceType.Disable;
            }
            // The weekdays are written back even when the type is not Weeks, mirroring
            // ShowParameters, which fills them unconditionally.
            serviceParams.WeekRecurrenceDescription.Monday = Form.chbMonday.Checked;
            serviceParams.WeekRecurrenceDescription.Tuesday = Form.chbTuesday.Checked;
            serviceParams.WeekRecurrenceDescription.Wednesday = Form.chbWednesday.Checked;
            serviceParams.WeekRecurrenceDescription.Thursday = Form.chbThursday.Checked;
            serviceParams.WeekRecurrenceDescription.Friday = Form.chbFriday.Checked;
            serviceParams.WeekRecurrenceDescription.Saturday = Form.chbSaturday.Checked;
            serviceParams.WeekRecurrenceDescription.Sunday = Form.chbSunday.Checked;
            // Only the hour and minute are taken from the time picker, and its date part is
            // ignored.
            serviceParams.WeekRecurrenceDescription.Hour = Form.dtiWeekRecurrenceHour.Value.Hour;
            serviceParams.WeekRecurrenceDescription.Minute = Form.dtiWeekRecurrenceHour.Value.Minute;
        }

        void ShowBackendParameters()
        {
            // SelectContractTab has no case for BackgroundTasksContract, so this call ends in its
            // default branch: the empty config tab and the empty tsBG tab. No backend-specific
            // fields are filled.
            SelectContractTab(ServiceContractType.BackgroundTasksContract);
        }
        
        void ShowMaintenancePlanParameters()
        {
            // The two backup fields are filled only for maintenance-plan parameters, while the tab
            // switch below happens either way.
            if (serviceParams is MaintenancePlanServiceParams mMaintenancePlanServiceParams)
            {
                Form.iiMaxBackupDays.Value = mMaintenancePlanServiceParams.BackupHistoryDay;
                Form.ptbBackupPath.Text = mMaintenancePlanServiceParams.BackupPath;
            }
            SelectContractTab(ServiceContractType.MaintenancePlanContract);
        }

        void ReadMaintenancePlanParameters()
        {
            // This is a no-op unless serviceParams is maintenance-plan parameters, so it is safe to call for
            // any loaded service.
            if (serviceParams is MaintenancePlanServiceParams mMaintenancePlanServiceParams)
            {
                // Only the backup history days and the backup path are written here. The shared
                // database, credential and recurrence fields are written by ReadParameters.
                mMaintenancePlanServiceParams.BackupHistoryDay = Form.iiMaxBackupDays.Value;
                mMaintenancePlanServiceParams.BackupPath = Form.ptbBackupPath.Text;
            }
        }
    }
}
