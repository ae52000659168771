/*
 * Drives the service management form: it reacts to selection in the list of found services, loads
 * and sends service parameters, fills the key server combo box, switches the recurrence panels and
 * shows 3D refresh progress. A list item's Tag picks the path: an EndpointAddress leads to the
 * configuration calls on ConfigurationClient, and an MDNSService leads to the backend parameter
 * loaders. Fields set on selection, above all selectedServiceAddress, are read later by the send
 * and 3D refresh handlers, which do nothing until that field is set. Most editing handlers just
 * enable the send button, and a successful send disables it again.
 */
using DevComponents.Editors;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using VelviLor;
using TeldaRia;
using TeldaRia.ServiceParams;
using TeldaRia.mDNS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using TeldaRia.Clients;
using Jalvavel.Processes;
using TeldaRia.ServiceContracts;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Objet de formulaire
    /// </summary>
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        #region Events

        /// <summary>
        /// Evenement de traitement du résultat d'une recherche de services
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SearchServices_Completed(object sender, EventArgs e)
        {
            // Detaching the end-of-search handler here means it stays attached for one search
            // only; it has to be attached again before the next search reports its end.
            ConfigurationClient.ReportSearchEnd -= ConfigurationClient_ReportSearchEnd;

            // Each of the eight steps below wraps one action in a Func that returns null, so all
            // of them fit the ServiceIdentity-typed EventArgsPass; how they run is left to
            // ExecAction.
            Func<ServiceIdentity> funca = () =>
            {
                // The backend service list is emptied by replacing it with a new list rather than
                // clearing the old one.
                this.backendServices = new List<MDNSService>();
                return null;
            };

            Func<ServiceIdentity> funcb = () =>
            {
                this.Form.slvServices.Refresh();
                return null;
            };

            Func<ServiceIdentity> funcc = () =>
            {
                return null;
            };
            Func<ServiceIdentity> funcd = () =>
            {
                // The configuration service map is likewise replaced with an empty dictionary.
                this.configurationServices = new Dictionary<ServiceIdentity, EndpointAddress>();
                return null;
            };
            Func<ServiceIdentity> funce = () =>
            {
                ConfigurationClient.CancelSearch();
                return null;
            };

            Func<ServiceIdentity> funcf = () =>
            {
                DisplayServices();
                return null;
            };
            Func<ServiceIdentity> funcg = () =>
            {
                this.Form.slvServices.EndUpdate();
                return null;
            };

            Func<ServiceIdentity> funch = () =>
            {
                // The progress handler is detached the same way as the end handler, so both search
                // subscriptions end together.
                ConfigurationClient.ReportSearchProgress -= DataBaseServicesManager_ReportSearchProgress;
                return null;
            };

            // The first EventArgsPass argument is null, and the delegates follow it in order from
            // funca to funch.
            GuiHandle<FormServices, ServiceIdentity>.ExecAction(Form, new EventArgsPass<ServiceIdentity>(null, funca, funcb, funcc, funcd, funce, funcf, funcg, funch));
        }

        /// <summary>
        /// Evenement de selection d'un service dans la liste des services trouvé
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvServices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a single selection is handled; with no item or several items selected, nothing
            // is loaded and the earlier selection fields keep their values.
            if (this.Form.slvServices.ListView.SelectedItems.Count == 1)
            {
                EndpointAddress edpt;

                // The Tag decides the kind of service: an EndpointAddress is a configuration
                // service, an MDNSService is tried in the else branch, and any other Tag is
                // ignored.
                if ((edpt = this.Form.slvServices.ListView.SelectedItems[0].Tag as EndpointAddress) != null)
                {
                    // The wait cursor is put back to the arrow in the finally block, even when
                    // something throws outside the inner catch.
                    Form.Cursor = Cursors.WaitCursor;

                    try
                    {
                        //cet object est récupéré lors de la recherche des services par le processus de 
                        //recherche multicast via le clientCallback
                        this.selectedServiceAddress = edpt;
                        // The row is stored with its address; changeColor then gives only this row
                        // the highlight background.
                        this.lviSelectedItem = this.Form.slvServices.ListView.SelectedItems[0];

                        //Ceci mets a jour le formautage des items
                        changeColor(this.Form.slvServices.ListView.SelectedItems[0]);

                        try
                        {
                            // If loading the configuration or the GUI throws, the error is
                            // shown and the details panel is disabled.
                            LoadServiceConfiguration(selectedServiceAddress);

                            loadBaseGUI(selectedServiceAddress);

                            this.Form.stcServiceDetails.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            this.Form.stcServiceDetails.Enabled = false;
                            ElnoRa.Data.MessageBox.Show(ex);
                        }
                    }
                    finally { this.Form.Cursor = Cursors.Arrow; }
                }
                else
                {
                    MDNSService mdnsSvc;

                    if ((mdnsSvc = this.Form.slvServices.ListView.SelectedItems[0].Tag as MDNSService) != null)
                    {
                        Form.Cursor = Cursors.WaitCursor;

                        try
                        {
                            //cet object est récupéré lors de la recherche des services par le processus de 
                            //recherche multicast via le clientCallback
                            this.selectedBackendService = mdnsSvc;
                            this.lviSelectedItem = this.Form.slvServices.ListView.SelectedItems[0];

                            //Ceci mets a jour le formatage des items
                            changeColor(lviSelectedItem);

                            try
                            {

                                LoadServiceParameters(selectedBackendService);

                                loadMDNSGUI(selectedBackendService);

                                this.Form.stcServiceDetails.Enabled = true;
                            }
                            catch (Exception ex)
                            {
                                // On failure the details panel is disabled, so its controls cannot
                                // be used with partly loaded parameters.
                                this.Form.stcServiceDetails.Enabled = false;
                                ElnoRa.Data.MessageBox.Show(ex);
                            }
                        }
                        finally { this.Form.Cursor = Cursors.Arrow; }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every row to the list's own background, then tints the given item; a null item
        /// just clears all highlighting.
        /// </summary>
        private void changeColor(ListViewItem item)
        {
            foreach (ListViewItem lv in this.Form.slvServices.ListView.Items)
            {
                lv.BackColor = this.Form.slvServices.ListView.BackColor; 
            }

            if (item != null)
            {
                // The system Highlight color gets 40 more luminosity and 40 less saturation, which
                // gives a paler tint of it for the selected row.
                HSLColor ccolor = new HSLColor(Color.FromKnownColor(KnownColor.Highlight));
                ccolor.Luminosity += 40;
                ccolor.Saturation -= 40;
                item.BackColor = (Color)ccolor;
            }
        }

        /// <summary>
        /// Enables the send button so the changed parameters can be sent.
        /// </summary>
        private void featSendParams_Click(object sender, EventArgs e)
        {
            ((Control)Form.btnSendParams).Enabled = true;
        }

        private void chbRecu_CheckedChanged(object sender, EventArgs e)
        {
            // Layout and painting are suspended while the panels switch, so the visibility changes
            // apply together.
            this.Form.pnlRecurrence.SuspendLayout();
            Form.pnlRecurrence.SuspendPaint = true;

            try
            {
                // The minutes option is checked first, so it wins if both boxes are checked; with
                // neither checked, both panels are hidden.
                if (this.Form.chbRecurrenceTypeMinutes.Checked)
                {
                    ((Control)Form.pnlMinutesRecurrence).Visible = true;
                    ((Control)Form.pnlWeekRecurrence).Visible = false;
                }
                else
                {
                    if (this.Form.chbRecurrenceTypeWeeks.Checked)
                    {
                        ((Control)Form.pnlWeekRecurrence).Visible = true;
                        ((Control)Form.pnlMinutesRecurrence).Visible = false;
                    }
                    else
                    {
                        ((Control)Form.pnlWeekRecurrence).Visible = false;
                        ((Control)Form.pnlMinutesRecurrence).Visible = false;
                    }
                }
                ((Control)Form.btnSendParams).Enabled = true;
            }
            finally
            {
                // Painting and layout are resumed in finally, so the panel never stays frozen if a
                // visibility change throws.
                Form.pnlRecurrence.SuspendPaint = false;
                ((Control)Form.pnlRecurrence).ResumeLayout();
            }
        }

        private void dbChooserControl_ChoosedDBNameEvent(object sender, EventArgs e)
        {
            List<string> sltd = new List<string>() { };

            // The chooser is given the stored database and key values before the server list is
            // rebuilt.
            Form.dbChooserControl.InitialValues(fsetKeyDBValue, fsetKeyValue);

            // The configured server key goes in first, so it becomes the combo box text in
            // setProtKeysServersComboBox.
            sltd.Add(Variables.ServerKey);

            // "Jalvavel" is always offered as a key server; the check avoids a duplicate when the
            // configured server key already has that name.
            if (!sltd.Contains("Jalvavel"))
            {
                sltd.Add("Jalvavel");
            }

            setProtKeysServersComboBox(sltd);
        }

        /// <summary>
        /// Rebuilds the key server combo box: the string entries, then one italic sentinel item;
        /// the commit handler is detached during the rebuild and attached again at the end, so
        /// repeated calls never attach it twice.
        /// </summary>
        private void setProtKeysServersComboBox(List<string> prots)
        {
            ((System.Windows.Forms.ComboBox)this.Form.cbProtKeySrv).SelectionChangeCommitted -= cbProtKeySrv_SelectionChangeCommitted;

            ((DevComponents.DotNetBar.Controls.ComboBoxEx)this.Form.cbProtKeySrv).Items.Clear();

            foreach (string k in prots)
            {
                ((DevComponents.DotNetBar.Controls.ComboBoxEx)this.Form.cbProtKeySrv).Items.Add(k);
            }

            // The sentinel always sits after the real server names, so picking it asks for a fresh
            // list instead of choosing a server.
            DevComponents.Editors.ComboItem item = new ComboItem(ValvoNia.Base.Traduction.TradWord("--- keys list update ---"));

            item.FontStyle = System.Drawing.FontStyle.Italic;

            // Tag -1 is the marker that cbProtKeySrv_SelectionChangeCommitted checks to recognise
            // the sentinel.
            item.Tag = -1;

            ((DevComponents.DotNetBar.Controls.ComboBoxEx)this.Form.cbProtKeySrv).Items.Add(item);

            // With an empty list the text is blank, and only the sentinel is left to pick.
            if (prots.Count <= 0)
            {
                ((Control)this.Form.cbProtKeySrv).Text = "";
            }
            else
            {
                ((Control)this.Form.cbProtKeySrv).Text = prots[0];
            }

            Form.cbProtKeySrv.SelectionChangeCommitted += cbProtKeySrv_SelectionChangeCommitted;
            Form.btnSendParams.Enabled = true;
        }

        private void cbProtKeySrv_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The sender is read as ComboBoxEx and then cast to ComboBox to read SelectedIndex.
            int slectIndex = ((ComboBox)(sender as DevComponents.DotNetBar.Controls.ComboBoxEx)).SelectedIndex;

            // Server names are added as plain strings, so only the sentinel is a ComboItem;
            // picking a name goes straight to enabling the send button.
            if (((sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Items[slectIndex] is ComboItem))
            {
                if (((int)((sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Items[slectIndex] as ComboItem).Tag) == -1)
                {
                    Log.WriteLog(LogEventType.Information, "Update list keys");

                    Form.Cursor = Cursors.WaitCursor;

                    // The server list is fetched while the wait cursor is shown, then the cursor
                    // goes back to the arrow before the combo box is rebuilt.
                    List<string> keys = Manager.GetLicenseServerList();

                    Form.Cursor = Cursors.Arrow;

                    // Rebuilding puts the sentinel back at the end and sets the text to the first
                    // server returned.
                    setProtKeysServersComboBox(keys);
                }
                else
                {
                    Form.btnSendParams.Enabled = true;
                }
            }
            else
            {
                Form.btnSendParams.Enabled = true;
            }
        }

        /// <summary>
        /// Evenement bouton envoi des parametrages du serveur de base
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSendBaseParams_Click(object sender, EventArgs e)
        {
            // Nothing is sent until a configuration service has been selected in the list.
            if (selectedServiceAddress != null)
            {
                try
                {
                    // The general fields are read first; the chain below then adds the fields
                    // specific to the type of serviceParams.
                    ReadParameters();

                    // The type checks run in order and the first match wins; a params type matched
                    // by none of them is sent with only the general fields.
                    if (this.serviceParams is BackgroundTasksServiceParams)
                    {
                        setBackgroundTasksServiceParams();
                    }
                    else
                    {
                        if (this.serviceParams is Refresh3DServiceParams)
                        {
                            set3DRefreshServiceParams();
                        }
                        else
                        {
                            if (this.serviceParams is FeedbackServiceParams)
                            {
                                setFeedbackServiceParams();

                            }
                            else
                            {
                                if (this.serviceParams is MaintenancePlanServiceParams)
                                {
                                    // Maintenance plan parameters are gathered by a read method
                                    // rather than a set method like the other types.
                                    ReadMaintenancePlanParameters();
                                }
                                else
                                {
                                    if (this.serviceParams is InterfaceServiceParams)
                                    {
                                        SaveInterfaceServiceParams();
                                    }
                                    else
                                    {
                                        if (this.serviceParams is CncServiceParams)
                                        {
                                            SaveCncServiceParams();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Sends the filled serviceParams to the selected address; if this throws, the
                    // button stays enabled and the error is shown.
                    ConfigurationClient.SetConfiguration(selectedServiceAddress, serviceParams);

                    Form.btnSendParams.Enabled = false;

                    // Reloading from the same address refreshes the form after the send.
                    LoadServiceConfiguration(selectedServiceAddress);
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        #region 3D Refresh GUI & threads

        private void btnSend3DParams_Click(object sender, EventArgs e)
        {
            ((Control)Form.btnSendParams).Enabled = true;
        }

        private void btnRefresh3D_Click(object sender, EventArgs e)
        {
            if (selectedServiceAddress != null)
            {
                try
                {
                    // The status is kept in a field because bsR3DStatusResp_ListChanged reads it
                    // to drive the progress bar.
                    fcurrent3DRefreshState = Refresh3DClient.GetStatus(selectedServiceAddress);

                    // Assigning the DataSource makes the binding source raise ListChanged, which
                    // updates the progress bar from the stored status.
                    this.Form.bsR3DStatusResp.DataSource = fcurrent3DRefreshState;
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        private void btnApplyRefresh3D_Click(object sender, EventArgs e)
        {
            // The result starts as Error, so it stays Error when the call throws.
            PerformApplicationLevelRefresh3DStatus applicationLevelRefresh3DStatus = PerformApplicationLevelRefresh3DStatus.Error;

            if (selectedServiceAddress != null)
            {
                try
                {
                    applicationLevelRefresh3DStatus = Refresh3DClient.PerformApplicationLevelRefresh3D(selectedServiceAddress);

                    switch (applicationLevelRefresh3DStatus)
                    {
                        case PerformApplicationLevelRefresh3DStatus.Error:
                            break;
                        case PerformApplicationLevelRefresh3DStatus.NotNeeded:
                            break;
                        case PerformApplicationLevelRefresh3DStatus.OK:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        private void bsR3DStatusResp_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.Form.progressBarX1.Minimum = 0;

            // A null status or a TotalParts of zero resets the bar; otherwise, with 120 total and
            // 30 done parts, Maximum becomes 120 and Value 30.
            if (fcurrent3DRefreshState != null && fcurrent3DRefreshState.TotalParts > 0)
            {
                // Maximum is updated before Value, so the new Value is set against the new range,
                // and unchanged values are not assigned again.
                if (this.Form.progressBarX1.Maximum != fcurrent3DRefreshState.TotalParts)
                {
                    this.Form.progressBarX1.Maximum = fcurrent3DRefreshState.TotalParts;
                }

                if (this.Form.progressBarX1.Value != fcurrent3DRefreshState.DoneParts)
                {
                    this.Form.progressBarX1.Value = fcurrent3DRefreshState.DoneParts;
                }
            }
            else
            {
                // Value is set to zero before Maximum, so Value is never above the new Maximum of
                // zero.
                this.Form.progressBarX1.Value = 0;
                this.Form.progressBarX1.Maximum = 0;
            }
        }
        #endregion
#endregion
    }
}
