/*
 * Lets the user pick the shared server, either from a list built from the supplied addresses or by
 * typing a name or address, and stores the choice when the dialog closes with OK. Load fills the
 * controls that ShowDialog later reads. It sets the toast text from the failure reason, binds a
 * HostList to the list (or a single placeholder entry when it is empty), and preselects the
 * current Variables.ServerKey or switches to manual entry. Form_Shown syncs which input is enabled
 * and shows the toast. ShowDialog turns the radio choice into a Host, saving it or falling back to
 * Manager.LocalLS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Net;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.UI;
using DevComponents.DotNetBar;
using VelviLor;
using Jalvavel.Forms.Update;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms
{
	public class ProtecKeySelectServerManager : FormManager<ProtecKeySelectServer>
	{
		/// <summary>
		/// Captured once from the designer text so Trad always translates the original caption,
		/// even when it runs more than once.
		/// </summary>
		string title;
        HostList hosts;
        /// <summary>
        /// Stays empty, and no toast appears, unless Load receives one of the three reasons its
        /// switch handles.
        /// </summary>
        String toastMessage = String.Empty;

		public ProtecKeySelectServerManager():base()
		{
			this.title = form.Text;
		}

        void Form_Shown(object sender, EventArgs e)
        {            
            // Runs here because Load may have checked rbManual before the form was shown, and the
            // enabled states must match that choice.
            RefreshForm();
            form.Focus();

            if (this.toastMessage != String.Empty)
            {
                DevComponents.DotNetBar.ToastNotification.ToastBackColor = SystemColors.ControlDarkDark;
                DevComponents.DotNetBar.ToastNotification.DefaultToastGlowColor = eToastGlowColor.White;
                DevComponents.DotNetBar.ToastNotification.ToastMargin = new System.Windows.Forms.Padding(0);
                DevComponents.DotNetBar.ToastNotification.ToastForeColor = SystemColors.HighlightText;
                // These toast settings are static, so they also affect any other DotNetBar toast
                // shown later; this one stays for 3000 ms.
                DevComponents.DotNetBar.ToastNotification.Show(form, this.toastMessage, 3000, eToastPosition.TopCenter);
            }


            Application.DoEvents();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.Shown += Form_Shown;
            // Only rbAuto is watched; RefreshForm reads rbManual, so a change on rbAuto is enough
            // to refresh both inputs.
            form.rbAuto.CheckedChanged += new EventHandler(RbSelection_CheckedChanged);
            form.lblAssist.MarkupLinkClick += new MarkupLinkClickEventHandler(Manual_MarkupLinkClick);            
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.Shown -= Form_Shown;
            // Removing a freshly created delegate still works because delegate equality compares
            // target and method.
            form.rbAuto.CheckedChanged -= new EventHandler(RbSelection_CheckedChanged);
            form.lblAssist.MarkupLinkClick -= new MarkupLinkClickEventHandler(Manual_MarkupLinkClick);
        }

		protected override void Trad()
		{
			base.Trad();
			form.Text = title.TradWord();
		}

        public void Load(String[] ServerList, ReadFailureReason reason = ReadFailureReason.Unknown)
		{
            /////////////////////////////////////////
            // Load Configuration
            /////////////////////////////////////////

            switch (reason)
            {
                case ReadFailureReason.Timedout: this.toastMessage = Traduction.TradWord("Connexion Timed Out"); break;
                case ReadFailureReason.NoSuchKey: this.toastMessage = Traduction.TradWord("Unable to find ServerKey from"); break;
                case ReadFailureReason.NoSelectedServer: this.toastMessage = Traduction.TradWord("No Shared Server selected, Falling on default, Show tooltip for details"); break; 
            }

            this.form.tbCurrentServer.Text = Variables.ServerKey;

            hosts = HostList.FromIpList(ServerList);
            Host serverHost = null;
            if (hosts.Count <= 0) // No server mode
			{
                // FromRawString skips the Host constructor's validation, so the placeholder shows
                // its text but has a null IpAddress.
                this.form.hostListBindingSource.DataSource = HostList.DirectFromStrings(new String[] { "Pas de serveur disponible".TradWord() });                
                SetServerSelectionEnabled(false);
			}
            else
			{
                this.form.hostListBindingSource.DataSource = hosts;
                SetServerSelectionEnabled(true);
                // The string indexer throws ArgumentNullException when ServerKey is null or blank,
                // so that case fails here whenever the list is not empty.
                serverHost = hosts[Variables.ServerKey];
            }

            // serverHost is null when there are no servers or the current key is not in the list;
            // manual mode is then chosen with the key prefilled.
            if (serverHost != null)
            {
                this.form.tbNewServer.SelectedItem = serverHost;                
			}
			else
			{
                form.rbManual.Checked = true;
                this.form.tbNewServerManual.Text = Variables.ServerKey;

				// Automatic selection of first available item
                if (this.form.tbNewServer.Items.Count > 0)
                {
                    // Keeps the list from looking blank. In no-server mode this selects the
                    // placeholder, which cannot be used because rbAuto is disabled.
                    this.form.tbNewServer.SelectedIndex = 0;
                }
			}
            base.Load();
		}

		public override DialogResult ShowDialog()
		{
            DialogResult dialogResult = base.ShowDialog();
            Host selectedHost = null;

            if (dialogResult == DialogResult.OK)
            {
                if (form.rbAuto.Checked)
                {
                    if (form.tbNewServer.SelectedItem != null)
                    {
                        selectedHost = form.tbNewServer.SelectedItem as Host;
                    }
                }
                else
                {
                    if (form.tbNewServerManual.Text != null)
                    {
						// Surrounding spaces are removed first, so " myhost " is parsed or
						// resolved as "myhost".
						string manualString = (form.tbNewServerManual.Text).Trim();

						if (ValvoNia.Base.Tools.IPAddress.TryParse(manualString, out ValvoNia.Base.Tools.IPAddress returnedIp))
						{
							selectedHost = new Host(returnedIp.ToString());
						}
						else
						{
							// GetHostAddresses throws if the name cannot be resolved; that case
							// leaves no host selected.
							System.Net.IPAddress selectedIp = null;
							try
							{
								// Takes the first address DNS returns, whatever its family; an
								// empty result also leaves selectedIp null.
								selectedIp = Dns.GetHostAddresses(manualString).FirstOrDefault();
							}
							catch (System.Net.Sockets.SocketException)
							{
							}
							catch (ArgumentException)
							{
							}
							if (selectedIp != null)
							{
								selectedHost = new Host(selectedIp.ToString());
							}
						}
                    }
                }

                // A resolved name is stored as its address string, not as the typed name. With no
                // host, the configuration is left unchanged and the key falls back to LocalLS.
                if (selectedHost != null)            
                {
                    SpConfiguration.SetAttribute("Shared", selectedHost.IpAddress, true);
                    Variables.ServerKey = selectedHost.IpAddress;
                }
                else
                {
					Variables.ServerKey = Manager.LocalLS;
                }
            }
            else if (dialogResult == DialogResult.Ignore)
            {
                // Ignore comes from the help link in lblAssist; the page is queued to open when
                // the application exits instead of now.
                RunOnExit.ProcessToRun = new ProcessStartInfo("https://help.example/t/procedure-generale-procedure-de-connexion/1090");                
            }

            return dialogResult;
		}

        void RbSelection_CheckedChanged(object o, EventArgs e)
        {
            RefreshForm();
        }

		private void Manual_MarkupLinkClick(Object o, MarkupLinkClickEventArgs e)
		{
			// Setting DialogResult on a modal form closes it, and ShowDialog then takes the Ignore
			// branch.
			form.DialogResult = DialogResult.Ignore;
		}

        private void RefreshForm()
        {
            // Exactly one of the two inputs is enabled at a time.
            form.tbNewServer.Enabled = !form.rbManual.Checked;
            form.tbNewServerManual.Enabled = form.rbManual.Checked;
        }

        /// <summary>
        /// Leaves rbManual untouched, so manual entry stays possible when the list is disabled; red
        /// text marks the list as unusable.
        /// </summary>
        private void SetServerSelectionEnabled(bool enabled = true)
        {
            form.tbNewServer.Enabled = enabled;
            form.tbNewServer.ForeColor = enabled ? SystemColors.WindowText : Color.Red;
            form.rbAuto.Enabled = enabled;
        }
	}
    /// <summary>
    /// The private constructor means instances come only from the two factory methods.
    /// </summary>
    public class HostList : List<Host>
    {
        HostList() { }
        public static HostList FromIpList(String[] ServerList)
        {
			HostList tempHostList = new HostList();

			for (int i = 0; i < ServerList.Length; ++i)
			{
				// Each entry goes through the Host constructor, so a null or blank entry throws
				// ArgumentNullException.
				tempHostList.Add(new Host(ServerList[i]));
			}

			return tempHostList;
        }

        public static HostList DirectFromStrings(IEnumerable<String> strList)
        {
            HostList tempHostList = new HostList();
            foreach(String str in strList)
                tempHostList.Add(Host.FromRawString(str));
            return tempHostList;
        }

        public Host this[String ipAddress]
        {
			get
			{
                if (ipAddress != null)
                {
                    ipAddress = ipAddress.Trim();
                }

				if (string.IsNullOrEmpty(ipAddress))
				{
					throw new ArgumentNullException();
				}

				for (int i = 0; i < this.Count; ++i)
				{
					Host candidateHost = this[i];
					if (candidateHost.IpAddress == ipAddress)
					{
						return candidateHost;
					}
				}
                return null;
			}
		}
    }

    public class Host
    {
        private Host() { }
        public Host(String ipAddress)
        {
            if (ipAddress != null)
            {
                _ipAddress = ipAddress.Trim();
            }

            if (string.IsNullOrEmpty(_ipAddress))
            {
                throw new ArgumentNullException();
            }

            if (Regex.Match(_ipAddress, @"(?<ip>.+\d|.+\w):\d+").Success) // Ip with port number
			{
				try
				{
					if (ValvoNia.Base.Tools.IPAddress.TryParse(_ipAddress, out _))
					{
						hostEntry = Dns.GetHostEntry(_ipAddress); // Try to resolve "host.name.xxx" from ipAddress
					}
					else
					{
						hostEntry = null;
					}
				}
				catch // An exception ? don't care continue anyway
				{
					hostEntry = null;
				}
			}            
        }

        /// <summary>
        /// Builds a display-only host: hostEntry carries the raw text as HostName and _ipAddress
        /// stays null.
        /// </summary>
        internal static Host FromRawString(String str)
        {
            Host h = new Host();

            h.hostEntry = new IPHostEntry();
            h.hostEntry.HostName = str;

            return h;
        }

        private String _ipAddress;
        private IPHostEntry hostEntry;

        /// <summary>
        /// With a host entry, the result is "name (address) " with a trailing space; otherwise it
        /// is the bare address.
        /// </summary>
        public String Name { get { return hostEntry != null ? hostEntry.HostName + " (" + _ipAddress + ") " : _ipAddress; } }
        public String IpAddress { get { return _ipAddress; } }
    }
}
