/*
 * Runs a login dialog where the user signs in with one of three credential kinds, picked by tab:
 * an application account (login and password), the current Windows user, or a domain account. Load
 * hides the Windows and domain tabs and shows them only if a domain list is read and the machine's
 * Active Directory domain is reached. It then picks a tab from the default credential given to the
 * constructor. OK builds and validates the credential for the selected tab and then saves or
 * clears the remembered choice, clears the fields for a retry, or closes the dialog. HandleEvents
 * and UnhandleEvents attach and detach the same handlers.
 */
using System;
using System.Data;
using Core = ValvoNia;

namespace Jalvavel.Forms.Data
{
	/// <summary>
	/// Works on the SelectUser form through the inherited form member; the base class calls Load,
	/// Trad and the event hooks.
	/// </summary>
	public class SelectUserManager : FormManager<SelectUser>
	{
		/// <summary>
		/// Once this many OK attempts have been made, a failed validation closes the dialog with
		/// Cancel instead of allowing another retry.
		/// </summary>
		private const int NbErrorMax = 3;
		/// <summary>
		/// Counts every OK call, whether it fails, succeeds or throws; it is never reset while this
		/// manager lives.
		/// </summary>
		private int NbError = 0;
		/// <summary>
		/// Null unless the constructor got a credential whose type is not Null; Load uses it to
		/// choose the tab and fill the fields.
		/// </summary>
		private NormeLin.Base.Users.Credential.Base.CredentialInfo defaultCredentialInfo;

        /// <summary>
        /// With no default credential, Load selects the Windows-user tab if it is visible and the
        /// application tab otherwise.
        /// </summary>
        public SelectUserManager()
            : this(null)
        {
        }

        public SelectUserManager(NormeLin.Base.Users.Credential.Base.CredentialInfo defaultCredentialInfo)
		{
            // A credential of type Null is stored as null, so later code only has to test for
            // null.
            this.defaultCredentialInfo = ((defaultCredentialInfo != null) && (defaultCredentialInfo.CredentialType != NormeLin.Base.Users.Credential.CredentialType.Null)) ? defaultCredentialInfo : null;

            this.form.tbLogin.Text = "";
            this.form.tbPassword.Text = "";

            // icRaz is shown only when a usable default credential was given.
            this.form.icRaz.Visible = (this.defaultCredentialInfo != null);
            // The button is shown only when ProtectUserNameIsSelbeRel returns true; its click
            // handler sets the current user directly and closes with OK.
            if (ValvoNia.Base.Variables.ProtectUserNameIsSelbeRel())
            {
                this.form.btnLogSPAdmin.Visible = true;
            }
		}

        /// <summary>
        /// Also raised from HandleKeys when Return is pressed and OK is enabled.
        /// </summary>
        void btnOk_Clicked(object sender, EventArgs e)
		{
			this.OK();
		}

        void btnCancel_Clicked(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal WinForms dialog closes it.
			this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Maps the selected tab to a credential type. If no tab matches, it throws
		/// InvalidOperationException: OK catches this and shows it as an error, but Form_Shown does
		/// not catch it.
		/// </summary>
		private NormeLin.Base.Users.Credential.CredentialType GetSelectedMode()
		{
			if (this.form.stcMode.SelectedTab == this.form.stiSp)
				return NormeLin.Base.Users.Credential.CredentialType.SelbeRel;
			if (this.form.stcMode.SelectedTab == this.form.stiCurrentWindowsUser)
				return NormeLin.Base.Users.Credential.CredentialType.CurrentWindowsUser;
            if (this.form.stcMode.SelectedTab == this.form.stiDomainUser)
                return NormeLin.Base.Users.Credential.CredentialType.Domain;

			throw new System.InvalidOperationException();
		}

        private void OK()
		{
			// Sets the password font size back to 8.25 and keeps its family and style.
			this.form.tbPassword.Font = new System.Drawing.Font(this.form.tbPassword.Font.FontFamily, 8.25f, this.form.tbPassword.Font.Style);
            // Counted before any work is done, so attempts that throw also use up one of the
            // NbErrorMax tries.
            this.NbError++;
			try
			{
				NormeLin.Base.Users.Credential.CredentialType selectedMode = this.GetSelectedMode();
				NormeLin.Base.Users.Credential.Base.CredentialInfo selectedCredentialInfo = null;
				if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.SelbeRel)
				{
					selectedCredentialInfo = NormeLin.Base.Users.Credential.SpUserCredentialInfo.GetCredential(this.form.tbLogin.Text, this.form.tbPassword.Text, true);
				}
				else if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.CurrentWindowsUser)
				{
					selectedCredentialInfo = NormeLin.Base.Users.Credential.WindowsUserCredentialInfo.GetCredential();
				}
				else if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.Domain)
				{
                    // A null SelectedValue throws here; the catch below shows that as an error
                    // message and leaves the dialog open.
                    selectedCredentialInfo = NormeLin.Base.Users.Credential.DomainUserCredentialInfo.GetCredential(this.form.cbSelectDomain.SelectedValue.ToString(),
                        this.form.tbDomainLogin.Text, this.form.tbDomainPassword.Text);
				}
				else
				{
					throw new System.InvalidOperationException();
				}


                // A false result counts as a failed attempt; a true result goes on to the
                // configuration step.
                bool test = selectedCredentialInfo.ValidateCredentials();
                if (!test)
                {

	                // Example: bad credentials three times. The first and second tries leave
	                // NbError at 1 and 2 and clear the fields; on the third try 3 >= 3, so the
	                // dialog closes with Cancel.
	                if (this.NbError >= NbErrorMax)
	                {
	                    this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	                    return;
	                }
		            else
		            {
		                // Clears the application and domain fields whatever the mode, then puts
		                // focus on the application login.
		                this.form.tbLogin.Text = string.Empty;
		                this.form.tbDomainLogin.Text = string.Empty;
		                this.form.tbDomainPassword.Text = string.Empty;
		                this.form.tbPassword.Text = string.Empty;
		            }
		            this.form.tbLogin.Focus();
		            return;
                }

				// Raz wins over save. The two check boxes also disable each other through their
				// CheckedChanged handlers, so normally only one of them can be checked.
				if (this.form.chbRaz.Checked)
				{
					// Clears all four remembered settings; the true argument is passed the same
					// way on every write.
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserMode, "", true);
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserDomain, "", true);
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserLogin, "", true);
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserLogins, "", true);
				}
				else if (this.form.chbSaveConfig.Checked)
				{
					// The mode is stored as the integer value of the enum.
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserMode, ((int)selectedMode).ToString(), true);
					// A domain is stored only when one is selected and the mode is not the
					// application one; otherwise the setting is cleared.
					if (this.form.cbSelectDomain.SelectedValue != null && selectedMode != NormeLin.Base.Users.Credential.CredentialType.SelbeRel)
                        Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserDomain, this.form.cbSelectDomain.SelectedValue.ToString(), true);
					else
						Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserDomain, "", true);
						
					// The application mode stores the trimmed tbLogin. Every other mode,
					// Windows-user included, stores the trimmed tbDomainLogin, which may be empty.
					if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.SelbeRel)
						Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserLogin, this.form.tbLogin.Text.Trim(), true);
					else
						Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserLogin, this.form.tbDomainLogin.Text.Trim(), true);

					// The logins setting is cleared on every save.
					Core.Base.Configuration.SpConfiguration.SetAttribute(Ressources.SelectUserLogins, "", true);
				}
                // Reached only after validation passed and the configuration step finished without
                // throwing.
                this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception ex)
			{
				// Any exception from building the credential, validating it or writing
				// configuration ends up here, and the dialog stays open. The error id is read from
				// ex.Data; Convert.ToString gives an empty string when that entry is null.
				SP_Fonction_Form.AffMessageError(ex.Message, Convert.ToString(ex.Data[Ressources.SessionErrorID]));
			}
		}
		/// <summary>
		/// Runs each time the form is first shown, after Load has chosen the tab.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			NormeLin.Base.Users.Credential.CredentialType selectedMode = this.GetSelectedMode();
			this.form.Focus();
			// DoEvents handles pending messages so the form is painted and active before focus
			// moves to a field.
			System.Windows.Forms.Application.DoEvents();
			if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.SelbeRel)
			{
				// If the login was filled in (for example from the default credential), focus goes
				// straight to the password field.
				if (this.form.tbLogin.Text != "")
					this.form.tbPassword.Focus();
				else
					this.form.tbLogin.Focus();
			}
			else if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.Domain)
			{
				if (this.form.tbDomainLogin.Text != "")
					this.form.tbDomainPassword.Focus();
				else
					this.form.tbDomainLogin.Focus();
			}
			else if (selectedMode == NormeLin.Base.Users.Credential.CredentialType.CurrentWindowsUser)
			{
				this.form.tbWindowsLogin.Focus();
			}
		}
		/// <summary>
		/// KeyData is compared exactly, so Escape or Return pressed with a modifier key does
		/// nothing here.
		/// </summary>
		private void HandleKeys(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Escape)
			{
				if (this.form.btnCancel != null)
					this.form.btnCancel.RaiseClick();
			}
			else if (e.KeyData == System.Windows.Forms.Keys.Return)
			{
				if (this.form.btnOk.Enabled)
					this.form.btnOk.RaiseClick();
			}
		}
		/// <summary>
		/// Checking save disables reset; this keeps the two options apart for the branch order in
		/// OK.
		/// </summary>
		private void chbSaveConfig_CheckedChanged(object sender, EventArgs e)
		{
			this.form.chbRaz.Enabled = !this.form.chbSaveConfig.Checked;
		}
		/// <summary>
		/// This mirrors chbSaveConfig_CheckedChanged: checking reset disables save.
		/// </summary>
		private void chbRaz_CheckedChanged(object sender, EventArgs e)
		{
			this.form.chbSaveConfig.Enabled = !this.form.chbRaz.Checked;
		}
		/// <summary>
		/// Moves focus to the first input on the newly selected tab.
		/// </summary>
		private void stcMode_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
		{
			if (e.NewValue == this.form.stiSp)
			{
				this.form.tbLogin.Focus();
			}
			else if (e.NewValue == this.form.stiCurrentWindowsUser)
			{
				this.form.tbWindowsLogin.Focus();
			}
			else if (e.NewValue == this.form.stiDomainUser)
			{

                this.form.cbSelectDomain.Focus();
			}
		}

        /// <summary>
        /// Sets the current user to ID 1, uses Tools.UserSelbeRel as both name and login, and sets
        /// StartupModule to -1 and multi-company on. It closes with OK and skips credential
        /// validation and the configuration step.
        /// </summary>
        void btnLogSPAdmin_Click(object sender, EventArgs e)
        {
            Core.Base.CurrentUser.ID = 1;
            Core.Base.CurrentUser.Name = Core.Single.Tools.UserSelbeRel;
            Core.Base.CurrentUser.Login = Core.Single.Tools.UserSelbeRel;
            Core.Base.CurrentUser.StartupModule = -1;
            Core.Base.CurrentUser.IsUserMultiCompany = true;
            this.form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

		#region implementation interfaces
		/// <summary>
		/// Runs the base translation first, then translates the window title.
		/// </summary>
		protected override void Trad()
		{
			base.Trad();
            this.form.Text = Core.Base.Traduction.TradWord(this.form.Text);
		}
		/// <summary>
		/// Each handler added here is removed in UnhandleEvents. Removing with a new delegate works
		/// because delegates compare equal when their target and method match.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
            this.form.stcMode.SelectedTabChanged += new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.stcMode_SelectedTabChanged);
            this.form.Shown += new EventHandler(this.Form_Shown);
            this.form.chbSaveConfig.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chbSaveConfig_CheckedChanged);
            this.form.btnLogSPAdmin.Click += new EventHandler(this.btnLogSPAdmin_Click);
            this.form.btnOk.Click += new EventHandler(this.btnOk_Clicked);
            this.form.chbRaz.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chbRaz_CheckedChanged);
            this.form.btnCancel.Click += new EventHandler(this.btnCancel_Clicked);
            this.form.KeyDown += new  System.Windows.Forms.KeyEventHandler(this.HandleKeys);
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
            this.form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.HandleKeys);
            this.form.stcMode.SelectedTabChanged -= new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.stcMode_SelectedTabChanged);
            this.form.btnOk.Click -= new EventHandler(this.btnOk_Clicked);
            this.form.btnCancel.Click -= new EventHandler(this.btnCancel_Clicked);
            this.form.chbSaveConfig.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chbSaveConfig_CheckedChanged);
            this.form.chbRaz.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chbRaz_CheckedChanged);
            this.form.Shown -= new EventHandler(this.Form_Shown);
            this.form.btnLogSPAdmin.Click -= new EventHandler(this.btnLogSPAdmin_Click);
		}
		#endregion

		/// <summary>
		/// Sets up the tabs and domain data before the form is shown; Form_Shown relies on the tab
		/// chosen here.
		/// </summary>
		public override void  Load()
		{
            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "Jalvavel.Forms.Data.SelectUserManager*Load", Core.Base.Variables.SocieteInit, "");
                base.Load();
                // Both tabs stay hidden unless the domain lookup below succeeds.
                this.form.stiDomainUser.Visible = false;
                this.form.stiCurrentWindowsUser.Visible = false;
                DataTable dtAllDomains = null;
                try
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "rabbitmq.domains", Core.Base.Variables.SocieteInit, "");
                    dtAllDomains = NormeLin.Base.Users.Users_Factory.GetAllDomain();
                    // An empty domain table skips the directory lookup and leaves both tabs
                    // hidden.
                    if (dtAllDomains.Rows.Count > 0)
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, string.Format("rabbitmq.domain ok {0}", dtAllDomains.Rows.Count), Core.Base.Variables.SocieteInit, "");

                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "rabbitmq.directory", Core.Base.Variables.SocieteInit, "");
                        NormeLin.Base.Users.Credential.SimplifiedUserPrincipal currentUser = NormeLin.Base.Users.Credential.SimplifiedUserPrincipal.GetCurrent();
                        // A DirectoryContext with only a Domain type gets the current user's
                        // domain; if that domain can't be reached, the call throws and the empty
                        // catch leaves the tabs hidden.
                        using (System.DirectoryServices.ActiveDirectory.Domain currentDomain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(new System.DirectoryServices.ActiveDirectory.DirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType.Domain)))
                        {
                            this.form.tbWindowsDomain.Text = currentDomain.Name;
                            this.form.tbWindowsLogin.Text = (currentUser != null) ? currentUser.SamAccountName : null;
                            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, string.Format("login {0}\\{1}", this.form.tbWindowsDomain.Text, this.form.tbWindowsLogin.Text), Core.Base.Variables.SocieteInit, "");

                            this.form.cbSelectDomain.DisplayMember = Ressources.BddInfoNom;
                            this.form.cbSelectDomain.ValueMember = Ressources.BddInfoNom;
                            this.form.cbSelectDomain.DataSource = dtAllDomains;

                            // Doubles single quotes for the DataTable.Select filter, so a domain
                            // name containing an apostrophe still matches. The domain is
                            // preselected only if it appears in the list.
                            if (dtAllDomains.Select(string.Format("{0}='{1}'", Ressources.BddInfoNom, (currentDomain.Name ?? string.Empty).Replace("'", "''"))).Length != 0)
                                this.form.cbSelectDomain.SelectedValue = currentDomain.Name;

                            this.form.stiDomainUser.Visible = true;
                            // If currentUser is null, the nullable Guid gives an empty string,
                            // which is what CheckExistDomainUser then receives.
                            this.form.stiCurrentWindowsUser.Visible = NormeLin.Base.Users.Users_Factory.CheckExistDomainUser(currentDomain.Name, ((currentUser == null) ? (System.Nullable<System.Guid>)null : currentUser.Guid).ToString());
                        }
                    }
                }
                catch { }
                // Uses the domain or Windows-user tab for a matching default credential only when
                // that tab is visible; every other case falls through to the application tab.
                if (this.defaultCredentialInfo != null && this.defaultCredentialInfo.CredentialType != NormeLin.Base.Users.Credential.CredentialType.Null)
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectDomain", Core.Base.Variables.SocieteInit, "");
                    if (this.defaultCredentialInfo.CredentialType == NormeLin.Base.Users.Credential.CredentialType.Domain && this.form.stiDomainUser.Visible)
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectDomain.if", Core.Base.Variables.SocieteInit, "");
                        // A Domain-typed credential is assumed to be a DomainUserCredentialInfo;
                        // any other object makes this cast throw, and nothing in Load catches it.
                        NormeLin.Base.Users.Credential.DomainUserCredentialInfo domainCredential = (NormeLin.Base.Users.Credential.DomainUserCredentialInfo)this.defaultCredentialInfo;
                        this.form.stcMode.SelectedTab = this.form.stiDomainUser;
                        if (domainCredential.ValidateDomain())
                        {
                            // Uses the same quote-escaped lookup as above, this time with the
                            // credential's domain name.
                            if (dtAllDomains != null && dtAllDomains.Select(string.Format("{0}='{1}'", Ressources.BddInfoNom, (domainCredential.UserDomain.Name ?? string.Empty).Replace("'", "''"))).Length != 0)
                                this.form.cbSelectDomain.SelectedValue = domainCredential.UserDomain.Name;
                        }
                        // Fills the login only when the credential's user and domain pass
                        // ValidateUserDomain.
                        if (domainCredential.ValidateUserDomain())
                            this.form.tbDomainLogin.Text = domainCredential.Login;
                    }
                    else if (this.defaultCredentialInfo.CredentialType == NormeLin.Base.Users.Credential.CredentialType.CurrentWindowsUser && this.form.stiCurrentWindowsUser.Visible)
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectSP", Core.Base.Variables.SocieteInit, "");
                        this.form.stcMode.SelectedTab = this.form.stiCurrentWindowsUser;
                    }
                    else
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectOthers", Core.Base.Variables.SocieteInit, "");
                        // Only an application-type credential fills the login; a Domain or
                        // Windows-user credential whose tab is hidden lands here with an empty
                        // login.
                        if (this.defaultCredentialInfo == null || this.defaultCredentialInfo.CredentialType != NormeLin.Base.Users.Credential.CredentialType.SelbeRel)
                        {
                            this.form.tbLogin.Text = "";
                        }
                        else
                        {
                            this.form.tbLogin.Text = ((NormeLin.Base.Users.Credential.SpUserCredentialInfo)this.defaultCredentialInfo).Login;
                        }
                        this.form.stcMode.SelectedTab = this.form.stiSp;
                    }
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectOthersOut", Core.Base.Variables.SocieteInit, "");
                }
                else
                {
                    // With no default credential, a confirmed Windows user is preferred over the
                    // application login.
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Trace, "SelectOthers", Core.Base.Variables.SocieteInit, "");
                    if (this.form.stiCurrentWindowsUser.Visible)
                    {
                        this.form.stcMode.SelectedTab = this.form.stiCurrentWindowsUser;
                    }
                    else
                    {
                        this.form.stcMode.SelectedTab = this.form.stiSp;
                    }
                }
        }
    }
}
