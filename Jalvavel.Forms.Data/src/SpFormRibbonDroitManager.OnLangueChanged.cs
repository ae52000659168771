/*
 * Handles language changes, user login with company selection, and a few menu actions for the
 * ribbon form. A language change saves the chosen language to configuration, applies it to the
 * connection context, the translation dictionary and the ribbon layout, then saves database
 * parameters locally. Identification runs DoLoginAdministration, which builds a credential from
 * stored configuration, either logs in silently or loops on a user-selection dialog, and calls
 * DoLogin to pick a company. After a successful login it checks for a license acceptance row for
 * the current Windows account and shows the license terms if none exists. The language buttons are
 * disabled while these login dialogs run and enabled again when they finish.
 */
namespace Jalvavel.Forms.Data
{
    using System;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Single;
    using NormeLin;
    using NormeLin.Base.Group_ForUsers;
    using NormeLin.Base.License_Agreement;
    using NormeLin.Base.News_Read;
    using NormeLin.Base.Param;
    using NormeLin.Base.Users.Credential;
    using NormeLin.Base.Users.Credential.Base;
    using VelviLor;
    using System.Security.Principal;
    using System.Windows.Forms;
    using ElnoRa;
    using ValvoNia.Base.Configuration;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using Log = ValvoNia.Base.Log;
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;
    using Jalvavel.Processes.Api.Model;

    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        /// <summary>
        /// Stores the language as its integer value in text form under "Langue", which is the form
        /// LoadLangue parses back with Convert.ToInt32.
        /// </summary>
        private void OnLangueChanged(object sender, EventArgs e)
        {
            SpConfiguration.SetAttribute("Langue", ((int) ValvoNia.Base.Variables.Langue).ToString(), true);
            // The new language is applied first, so the parameter save and the calls after it run
            // with the updated context already in place.
            this.ApplyLangue();
            Param_Factory.SaveDataBaseParamInIniFileLocal();
            this.aqs();
            this.UpdateReleaseNoteButton();
        }

        /// <summary>
        /// Runs in a fixed order: connection context and dictionary reload, form translation,
        /// ribbon relayout and refresh, then a refresh of the whole form.
        /// </summary>
        private void ApplyLangue()
        {
            this.SetLangueContext();
            this.Trad();
            this.apl();
            // The layout is recalculated before Refresh so the repaint uses the new sizes.
            base.Form.ribbonControl.RecalcLayout();
            base.Form.ribbonControl.Refresh();
            this.aoq();
            base.Form.Refresh();
        }

        private void OnSoftStyleChanged(object sender, EventArgs e)
        {
            // Same persistence pattern as the language: the enum is stored as its integer value in
            // text form.
            SpConfiguration.SetAttribute("SoftStyle", ((int) ValvoNia.UI.Variables.SoftStyle).ToString(), true);
        }

        private void EmptyAction()
        {
        }

        /// <summary>
        /// Falls back to FRANCAIS when the attribute is null, empty or not an integer, because the
        /// empty catch swallows conversion errors. An enum cast does not check range, so a stored
        /// "99" is taken as (Langue)99 even if no member has that value.
        /// </summary>
        private void LoadLangue()
        {
            string attribute = SpConfiguration.GetAttribute("Langue", true);
            Langue langue = Langue.FRANCAIS;
            if (!string.IsNullOrEmpty(attribute))
            {
                try
                {
                    langue = (Langue) Convert.ToInt32(attribute);
                }
                catch
                {
                }
            }
            // Always assigned, so a missing or invalid setting resets the current language to
            // FRANCAIS.
            ValvoNia.Base.Variables.Langue = langue;
        }

        private void SetLangueContext()
        {
            // Passes the language to the main connection as an int, then reloads the translation
            // dictionary before logging.
            ConnexionManager.PlmMain.SetContextInfo((int) ValvoNia.Base.Variables.Langue);
            SP_Fonction_Form.ChargeDictionnaireTrad();
            // Enum.GetName returns null for a value that has no named member, so the logged name
            // can be empty.
            Log.WriteLog(LogEventType.NORMAL, global::ck.bhx(1413), global::ck.bhx(1437), Enum.GetName(typeof(Langue), ValvoNia.Base.Variables.Langue));
        }

        /// <summary>
        /// The user and company labels are set whether or not login succeeded; after a failed login
        /// they show the user that DoLoginAdministration restored. If the license terms are
        /// declined this returns false before ExcludedManager is created and the panel filter is
        /// updated.
        /// </summary>
        public bool Identification()
        {
            NormeLin.Base.License_Agreement.License_Agreement_Row row;
            bool d = this.DoLoginAdministration(true);
            base.Form.lblUtilisateur.Text = CurrentUser.Name;
            base.Form.lblSociete.Text = CurrentCompany.Name;
            base.Form.Refresh();
            if (d)
            {
                // The license check is skipped in technical debug mode and after a failed login.
                if (!ValvoNia.Base.Variables.IsModeDebugTech)
                {
                    byte[] buffer;
                    // The binary form of the current Windows user's SID is the key used for the
                    // license lookup.
                    SecurityIdentifier user = WindowsIdentity.GetCurrent().User;
                    buffer = new byte[user.BinaryLength];
                    user.GetBinaryForm(buffer, 0);
                    NormeLin.Base.License_Agreement.License_Agreement_Table byComputerId = License_Agreement_Factory.GetByComputerId(buffer);
                    // An empty result means no acceptance has been recorded for this SID, so the
                    // terms dialog is shown.
                    if (byComputerId.Count == 0)
                    {
                        using (FormLicenseTermsManager manager = new FormLicenseTermsManager(false))
                        {
                            manager.Load();
                            if (manager.ShowDialog() != DialogResult.OK)
                            {
                                return false;
                            }
                            // Records the acceptance: a new row whose LIA_SID holds the same SID
                            // bytes that were looked up, saved through a database object created
                            // with null.
                            using (NormeLin.SP_Database database = new NormeLin.SP_Database(null))
                            {
                                database.Add(byComputerId);
                                row = new NormeLin.Base.License_Agreement.License_Agreement_Row(byComputerId.GetTable());
                                row.LIA_SID = buffer;
                                byComputerId.NewRow(row);
                                database.Save(null);
                            }
                        }
                    }
                }
            }
            ExcludedManager = new ExcludedManager();
            base.Form.pnlSpInfo.UpdateFilter();
            return d;
        }

        /// <summary>
        /// Returns true only when a user was chosen and DoLogin succeeded. The current user's ID,
        /// name, login and multi-company flag are copied first, so the finally block can restore
        /// them after a cancel, a failure or an exception.
        /// </summary>
        private bool DoLoginAdministration(bool autoLogin)
        {
            int iD;
            string name;
            string login;
            bool isUserMultiCompany;
            bool userCourant = false;
            string domaineUserName;
            string userName;
            string sSID;
            CredentialInfo credentialInfo = null;
            bool flag2;
            CredentialType type = CredentialType.Windows;
            base.Form.btnLangue.Enabled = false;
            base.Form.btnLangueNotifyIcon.Enabled = false;
            iD = CurrentUser.ID;
            name = CurrentUser.Name;
            login = CurrentUser.Login;
            isUserMultiCompany = CurrentUser.IsUserMultiCompany;
            flag2 = false;
            sSID = "";
            domaineUserName = "";
            userName = "";
            SelectUserManager manager = null;
            try
            {
                Log.WriteLog(LogEventType.NORMAL, "Passage par la méthode DoLogin_Administration", "DoLogin_Administration", "");
                domaineUserName = SpConfiguration.GetAttribute("domainauth", true);
                userName = SpConfiguration.GetAttribute("userwindows", true);
                sSID = SpConfiguration.GetAttribute("ssid", true);
                Log.WriteLog(LogEventType.NORMAL, global::ck.bhx(1427), "DoLogin_Administration", "");
                Log.WriteLog(LogEventType.NORMAL, string.Format(global::ck.bhx(1498), domaineUserName), "DoLogin_Administration", "");
                Log.WriteLog(LogEventType.NORMAL, string.Format(global::ck.bhx(1508), userName), "DoLogin_Administration", "");
                Log.WriteLog(LogEventType.NORMAL, string.Format("se_SID: {0}", sSID), "DoLogin_Administration", "");
                credentialInfo = null;
                userCourant = false;
                // The "domainauth" attribute selects the credential type, and a value that cannot
                // be parsed gives NotRegistry. Windows needs a stored ssid, WindowsAD ignores the
                // stored values, and Domain needs both ssid and userwindows. Any other case leaves
                // credentialInfo null.
                type = (CredentialType) ObjectExtensions.ToEnumType(domaineUserName, typeof(CredentialType), CredentialType.NotRegistry);
                Log.WriteLog(LogEventType.NORMAL, string.Format("Current Type Login: {0}", type.ToString()), "DoLogin_Administration", "");
                if (type == CredentialType.Windows)
                {
                    if (!string.IsNullOrEmpty(sSID))
                    {
                        Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Utilisation de WindowsUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                        credentialInfo = SpUserCredentialInfo.GetCredential(sSID, string.Empty, true);
                        Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Fin de  SpUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                    }
                }
                else if (type == CredentialType.WindowsAD)
                {
                    Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Utilisation de WindowsADUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                    credentialInfo = WindowsUserCredentialInfo.GetCredential();
                    Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Fin de  WindowsUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                }
                else if (((type == CredentialType.Domain) && !string.IsNullOrEmpty(sSID)) && !string.IsNullOrEmpty(userName))
                {
                    Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Utilisation de DomainUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                    credentialInfo = DomainUserCredentialInfo.GetCredential(userName, sSID, string.Empty);
                    Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Fin de  WindowsUserCredentialInfo.GetCredential", "DoLogin_Administration", "");
                }
                // Silent validation happens only on auto-login with a registered credential. If
                // validation fails, the dialog is built from that credential and the local copies
                // of the stored values are cleared; if it succeeds, userCourant allows the dialog
                // to be skipped.
                if ((autoLogin && (credentialInfo != null)) && (credentialInfo.CredentialType != CredentialType.NotRegistry))
                {
                    Log.WriteLog(LogEventType.NORMAL, "DoLogin_Administration: Validate Credentials", "DoLogin_Administration", "");
                    if (!credentialInfo.ValidateCredentials(null))
                    {
                        Log.WriteLog(LogEventType.NORMAL, "=> Validate Credentials Fail", "DoLogin_Administration", "");
                        manager = new SelectUserManager(credentialInfo);
                        sSID = string.Empty;
                        domaineUserName = string.Empty;
                        userName = string.Empty;
                    }
                    else
                    {
                        userCourant = true;
                    }
                }
                if (manager == null)
                {
                    manager = new SelectUserManager(credentialInfo);
                }
                manager.Load();
                bool flag = true;
                // Each pass shows the user dialog, unless this is an auto-login with a validated
                // user, then runs DoLogin. Cancel ends the loop with no login. A failed DoLogin
                // turns autoLogin off, so the next pass always shows the dialog. For example, a
                // validated user who cancels company selection is then asked to choose a user.
                while (flag)
                {
                    Log.WriteLog(LogEventType.NORMAL, "Début de ShowDialog", "DoLogin_Administration", "");
                    // Short-circuit: when autoLogin and userCourant are both true, ShowDialog is
                    // not called on that pass.
                    if ((!autoLogin || !userCourant) && (manager.ShowDialog() == DialogResult.Cancel))
                    {
                        Log.WriteLog(LogEventType.NORMAL, "=> DialogResult", "DoLogin_Administration", "");
                        flag = false;
                        break;
                    }
                    Log.WriteLog(LogEventType.NORMAL, string.Format("=> UTILISATEUR CHOISI: {0} - {1}", CurrentUser.Login, CurrentUser.Name), "DoLogin_Administration", "");
                    Log.WriteLog(LogEventType.NORMAL, "Début de DoLogin", "DoLogin_Administration", "");
                    if (this.DoLogin(autoLogin, false))
                    {
                        flag = false;
                        flag2 = true;
                    }
                    else
                    {
                        autoLogin = false;
                        sSID = "";
                    }
                    Log.WriteLog(LogEventType.NORMAL, "Fin de SetSslProtocol", "DoLogin_Administration", "");
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception, global::ck.bhx(513), "DoLogin_Administration", false);
                SP_Fonction_Form.AffMessageError(exception.Message, Convert.ToString(exception.Data[global::ck.bhx(554)]));
            }
            finally
            {
                // When no login happened, the user copied at the start is restored; otherwise the
                // administrator flag is recomputed for the newly chosen user.
                if (manager != null)
                {
                    manager.Dispose();
                }
                if (!flag2)
                {
                    CurrentUser.SetUserCourant(iD, name, login, isUserMultiCompany);
                    Log.WriteLog(LogEventType.NORMAL, string.Format(global::ck.bhx(549), login, name), "DoLogin_Administration", "");
                }
                else
                {
                    CurrentUser.IsAdministrator = Group_ForUsers_Factory.bSetUserAdministrateur(null);
                }
            }
            base.Form.btnLangue.Enabled = true;
            base.Form.btnLangueNotifyIcon.Enabled = true;
            Log.WriteLog(LogEventType.NORMAL, string.Format(global::ck.bhx(600), flag2 ? global::ck.bhx(627) : global::ck.bhx(633)), "DoLogin_Administration", "");
            return flag2;
        }

        /// <summary>
        /// Returns true when the company selection succeeds, either because there is only one
        /// company or because the dialog returns OK. A user without groups gets a partial-access
        /// notice and false.
        /// </summary>
        private bool DoLogin(bool autoLogin, bool keepMessages = false)
        {
            SelectCompanyMode mode;
            bool flag;
            bool flag3;
            string fixedSite;
            base.Form.btnLangue.Enabled = false;
            base.Form.btnLangueNotifyIcon.Enabled = false;
            flag = false;
            flag3 = false;
            fixedSite = "";
            // On auto-login as the login named by the "admin" attribute, company selection is
            // fixed to the "defaultCompanyCode" attribute.
            if (autoLogin && (CurrentUser.Login == SpConfiguration.GetAttribute("admin", true)))
            {
                fixedSite = SpConfiguration.GetAttribute("defaultCompanyCode", true);
            }
            mode = SelectCompanyMode.User;
            // The user's name is trimmed before it is checked; when the check passes, the mode
            // widens the company choice from User to All.
            if (ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Name.Trim()))
            {
                mode = SelectCompanyMode.All;
            }
            if (Group_ForUsers_Factory.CurrentUserHaveGroups())
            {
                using (SelectCompanyManager manager = new SelectCompanyManager(mode, fixedSite, null, -1))
                {
                    manager.Load();
                    if (manager.OnlyOneCompany || (manager.ShowDialog() == DialogResult.OK))
                    {
                        // flag3 is true only for a single-company login with keepMessages set, and
                        // in that case the message panel update below is skipped.
                        flag3 = manager.OnlyOneCompany && keepMessages;
                        CurrentUser.IsAdministrator = Group_ForUsers_Factory.bSetUserAdministrateur(null);
                        flag = true;
                    }
                }
            }
            else
            {
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("AvisAccesPartiel"), ValvoNia.Base.Traduction.TradWord("Avis"), SP_Message_Image.Exclamation, MessageBoxButtons.OK);
            }
            base.Form.btnLangue.Enabled = true;
            base.Form.btnLangueNotifyIcon.Enabled = true;
            // On failure, returns before touching the message panel.
            if (!flag)
            {
                return flag;
            }
            // The message panel is updated without a full refresh, and only when its info option
            // is checked.
            if (base.Form.pnlMessage.InfoChecked && !flag3)
            {
                base.Form.pnlMessage.UpdateData(UpdateDataMode.NoRefreshAll);
            }
            return flag;
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            // The about box is shown modally and disposed when it closes.
            using (FormAbout about = new FormAbout())
            {
                about.ShowDialog();
            }
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            this.aqr();
        }

        /// <summary>
        /// Builds a support message addressed to one fixed recipient and opens it in the mail
        /// client; any exception is shown in a message box instead of being thrown.
        /// </summary>
        private void OnSupportMailClick(object sender, EventArgs e)
        {
            try
            {
                MailMessage message = new MailMessage();
                message.To(new string[] { "support@vendor.example" });
                message.Subject = "Support Status " + Manager.CustomerName + " Expire on " + ValvoNia.Base.Variables.PackageName.ToUpperInvariant();
                MailMessage message2 = message;
                // A null body is replaced by an empty string before the client is opened.
                string str = message.Body;
                if (str == null)
                {
                    str = "";
                }
                message2.Body = str;
                message.OpenClientMail();
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        private void OnPlmFolderClick(object sender, EventArgs e)
        {
            // The folder manager is loaded before it is shown modally, and the using block
            // disposes it afterwards.
            using (FormPriroBexFolderManager manager = new FormPriroBexFolderManager())
            {
                manager.Load();
                manager.ShowDialog();
            }
        }
    }
}
