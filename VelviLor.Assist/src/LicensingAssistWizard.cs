/*
 * A wizard form that walks the user through licence tasks: viewing licences, offline activation,
 * revoking, and the EMS path. From the start page it settles which enforcement helper (LDK or RMS)
 * to use, taking it from the constructor flags, from the context's environment-variable setting,
 * or from an explicit choice page. It then checks that the licence server is available before
 * moving on. State is shared through an AssistContext, which holds the helper, the availability
 * flags, the lock mask, the fingerprint and the activation string. Every page move goes through
 * WizardEnhancements.GotoPage, with the wizard control and the event's cancel arguments.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using VelviLor.Enforcers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : DevComponents.DotNetBar.OfficeForm
    {
        /// <summary>
        /// Shared state for all handlers; its EnforcementHelper may stay null until a start-page
        /// choice or the enforcement choice page settles it.
        /// </summary>
        private AssistContext context;

        /// <summary>
        /// Points at wizardControl once the constructor finishes; every navigation call passes this
        /// field, not the designer field.
        /// </summary>
        private Wizard wizard;

        /// <summary>
        /// Callback passed to context.ActivateLicense; the constructor binds it to
        /// ShowUpdateDialog, and it is reused for every activation attempt.
        /// </summary>
        private System.Action<LicenceUpdateStatus, string, string> activationStatusHandler;

        /// <summary>
        /// Bound to ShowDeactivateError in the constructor.
        /// </summary>
        private System.Action<LicenceUpdateStatus, string, string> revokeStatusHandler;

        private IContainer components;

        internal StyleManager wizdStyleManager;

        private Wizard wizardControl;

        private WizardPage startPage;

        private Label label1;

        private Label label2;

        private Label label3;

        private WizardPage lsUnavailablePage;

        private LabelX lsUnavailableLabel;

        private WizardPage emsUnavailablePage;

        private LabelX emsUnavailableLabel;

        private WizardPage emsPage;

        private WizardPage lsInstallPage;

        private LabelX labelX1;

        private LabelX labelX2;

        private LabelX labelX3;

        public TextBoxX tbEID;

        private LabelX labelX4;

        private LabelX labelX5;

        private LabelX labelX6;

        private WizardPage wizardPage1;

        private WizardPage licenseStringPage;

        private LabelX labelX7;

        private LabelX labelX8;

        private LabelX labelX9;

        public TextBoxX tbOfflineLicString;

        private LabelX invalidLicenseStringLabel;

        private LabelX activationErrorLabel;

        private WizardPage licensesPage;

        private GroupBox optionsGroupBox;

        private RadioButton offlineActivationRadio;

        private RadioButton emsRadio;

        private RadioButton viewLicensesRadio;

        private TextBoxX fingerprintTextBox;

        private LabelX labelX10;

        private LabelX labelX11;

        private DevComponents.AdvTree.AdvTree advTree1;

        private DevComponents.AdvTree.ColumnHeader columnHeader1;

        private DevComponents.AdvTree.ColumnHeader columnHeader2;

        private DevComponents.AdvTree.ColumnHeader columnHeader3;

        private DevComponents.AdvTree.ColumnHeader columnHeader4;

        private DevComponents.AdvTree.NodeConnector nodeConnector1;

        private ElementStyle elementStyle1;

        private DevComponents.AdvTree.AdvTree advTree2;

        private DevComponents.AdvTree.ColumnHeader columnHeader5;

        private DevComponents.AdvTree.ColumnHeader columnHeader6;

        private DevComponents.AdvTree.ColumnHeader columnHeader7;

        private DevComponents.AdvTree.NodeConnector nodeConnector2;

        private ElementStyle elementStyle2;

        private DevComponents.AdvTree.ColumnHeader columnHeader8;

        private ContextMenuStrip treeContextMenu;

        private ToolStripMenuItem toolStripMenuItem1;

        private ButtonX buttonX1;

        /// <summary>
        /// Filled fresh each time the fingerprint page is entered; its selected item's Value is
        /// cast to LockMask and stored in the context.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx lockMaskComboBox;

        private ButtonX buttonX2;

        private RadioButton revokeRadio;

        private WizardPage revokePage;

        private LabelX labelX12;

        private ButtonX buttonX3;

        private DevComponents.AdvTree.AdvTree advTree3;

        private DevComponents.AdvTree.ColumnHeader columnHeader9;

        private DevComponents.AdvTree.ColumnHeader columnHeader10;

        private DevComponents.AdvTree.ColumnHeader columnHeader11;

        private DevComponents.AdvTree.ColumnHeader columnHeader12;

        private DevComponents.AdvTree.NodeConnector nodeConnector3;

        private ElementStyle elementStyle3;

        private LabelX labelX13;

        private WizardPage wizardPage2;

        public TextBoxX tbLog;

        private SaveFileDialog saveFileDialog1;

        private FolderBrowserDialog folderBrowserDialog1;

        private LabelX labelX14;

        private LabelX labelX15;

        public ProgressBarX pbarPrepare;

        public LabelX lblPrepPbarText;

        public LabelX lblPbarRevoke;

        public ProgressBarX pbarRevoke;

        private ElementStyle elementStyle4;

        private ElementStyle elementStyle5;

        private ElementStyle elementStyle6;

        private ElementStyle elementStyle7;

        private ElementStyle elementStyle8;

        private ElementStyle elementStyle9;

        private ElementStyle elementStyle10;

        private ElementStyle elementStyle11;

        private LabelX labelX16;

        private ButtonX buttonX4;

        private ButtonX buttonX5;

        private WizardPage v2cPage;

        private LabelX labelX17;

        private OpenFileDialog openFileDialog1;

        public TextBoxX tbxSelectedV2C;

        private ButtonX buttonX6;

        private LabelX labelX18;

        private ButtonX buttonX7;

        private SaveFileDialog saveFileDialog2;

        private LabelX labelX19;

        private LabelX labelX20;

        private WizardPage enforcementChoicePage;

        private GroupBox enforcementGroupBox;

        private RadioButton rmsRadio;

        private RadioButton ldkRadio;

        private Label label4;

        private Label label5;

        private LabelX labelX21;

        /// <summary>
        /// These six styles are configured in the constructor, with fonts derived from advTree2's
        /// font; the right-hand variants differ only in Far text alignment.
        /// </summary>
        private ElementStyle italicStyle = new ElementStyle();

        private ElementStyle strikeoutStyle = new ElementStyle();

        private ElementStyle italicStrikeoutStyle = new ElementStyle();

        private ElementStyle rightItalicStyle = new ElementStyle();

        private ElementStyle rightStrikeoutStyle = new ElementStyle();

        private ElementStyle rightItalicStrikeoutStyle = new ElementStyle();

        private string stateText = string.Empty;

        /// <summary>
        /// At most one of useLDK and useRMS may be true; with neither set, the helper starts null
        /// and the start page settles it later. useEMS5 reaches the context inverted, so the
        /// default false passes true.
        /// </summary>
        public LicensingAssistWizard(bool useLDK = false, bool useRMS = false, bool useEMS5 = false)
        {
            // Asking for both enforcements at once is rejected before any state or UI is created.
            if (useLDK && useRMS)
            {
                throw new ArgumentException(Strings.df);
            }
            // Null here means "undecided": OnStartPageNext and ContinueOfflineActivation treat a
            // null helper as a cue to consult the environment variable.
            IEnforcementHelper enforcementHelper = null;
            if (useLDK)
            {
                enforcementHelper = new LDKHelper();
            }
            else if (useRMS)
            {
                enforcementHelper = new RMSUnifiedHelper();
            }
            this.context = new AssistContext(enforcementHelper, !useEMS5);
            this.id();
            // The caption gets its suffix right away when a constructor flag chose the
            // enforcement; with a null helper it is left unchanged.
            this.UpdateTitle();

            // All six styles share square corners and a right margin and padding of 3; each font
            // is built from advTree2's font, so advTree2 must already exist at this point.
            this.italicStyle.CornerType = eCornerType.Square;
            this.italicStyle.MarginRight = 3;
            this.italicStyle.Name = "emsValid";
            this.italicStyle.PaddingRight = 3;
            this.italicStyle.TextAlignment = eStyleTextAlignment.Near;
            this.italicStyle.Font = new Font(this.advTree2.Font, FontStyle.Italic);

            this.strikeoutStyle.CornerType = eCornerType.Square;
            this.strikeoutStyle.MarginRight = 3;
            this.strikeoutStyle.Name = "lsInvalid";
            this.strikeoutStyle.PaddingRight = 3;
            this.strikeoutStyle.TextAlignment = eStyleTextAlignment.Near;
            this.strikeoutStyle.Font = new Font(this.advTree2.Font, FontStyle.Strikeout);

            this.italicStrikeoutStyle.CornerType = eCornerType.Square;
            this.italicStrikeoutStyle.MarginRight = 3;
            this.italicStrikeoutStyle.Name = "emsInvalidHover";
            this.italicStrikeoutStyle.PaddingRight = 3;
            this.italicStrikeoutStyle.TextAlignment = eStyleTextAlignment.Near;
            this.italicStrikeoutStyle.Font = new Font(this.advTree2.Font, FontStyle.Italic | FontStyle.Strikeout);

            this.rightItalicStyle.CornerType = eCornerType.Square;
            this.rightItalicStyle.MarginRight = 3;
            this.rightItalicStyle.Name = "emsValidHover";
            this.rightItalicStyle.PaddingRight = 3;
            this.rightItalicStyle.TextAlignment = eStyleTextAlignment.Far;
            this.rightItalicStyle.Font = new Font(this.advTree2.Font, FontStyle.Italic);

            this.rightStrikeoutStyle.CornerType = eCornerType.Square;
            this.rightStrikeoutStyle.MarginRight = 3;
            this.rightStrikeoutStyle.Name = "lsInvalid";
            this.rightStrikeoutStyle.PaddingRight = 3;
            this.rightStrikeoutStyle.TextAlignment = eStyleTextAlignment.Far;
            this.rightStrikeoutStyle.Font = new Font(this.advTree2.Font, FontStyle.Strikeout);

            this.rightItalicStrikeoutStyle.CornerType = eCornerType.Square;
            this.rightItalicStrikeoutStyle.MarginRight = 3;
            this.rightItalicStrikeoutStyle.Name = "lsInvalidHover";
            this.rightItalicStrikeoutStyle.PaddingRight = 3;
            this.rightItalicStrikeoutStyle.TextAlignment = eStyleTextAlignment.Far;
            this.rightItalicStrikeoutStyle.Font = new Font(this.advTree2.Font, FontStyle.Italic | FontStyle.Strikeout);

            // Assigned last, so handlers that navigate rely on construction having completed
            // before any wizard event fires.
            this.wizard = this.wizardControl;
            // Both delegates are created once here instead of per call.
            this.activationStatusHandler = new Action<LicenceUpdateStatus, string, string>(this.ShowUpdateDialog);
            this.revokeStatusHandler = new Action<LicenceUpdateStatus, string, string>(this.ShowDeactivateError);
        }

        /// <summary>
        /// Builds the caption from base.TitleText plus one suffix, so repeated calls never stack
        /// suffixes. A null helper makes both null-conditional comparisons false, leaving Text as
        /// it was.
        /// </summary>
        private void UpdateTitle()
        {
            if (this.context.EnforcementHelper?.GetEnforcementType() == EnforcementType.LDK)
            {
                this.Text = base.TitleText + Strings.bin;
                return;
            }
            if (this.context.EnforcementHelper?.GetEnforcementType() == EnforcementType.RMS)
            {
                this.Text = base.TitleText + Strings.bio;
            }
        }

        /// <summary>
        /// Dispatches on the start-page radios in a fixed order: EMS first, then offline
        /// activation, then revoke, with any other choice (such as viewing licences) handled by the
        /// last branch.
        /// </summary>
        private void OnStartPageNext(object a, CancelEventArgs c)
        {
            base.Cursor = Cursors.WaitCursor;
            // The EMS path needs no enforcement helper or licence server; it only branches on
            // context.EMSIsAvailable.
            if (!this.emsRadio.Checked)
            {
                if (this.offlineActivationRadio.Checked)
                {
                    this.ContinueOfflineActivation(c);
                    return;
                }
                if (this.revokeRadio.Checked)
                {
                    // The helper is only set to RMS when it is null and the environment variable
                    // is false or unset. If the variable is true, the helper stays null and the
                    // flow falls to the message-and-close branch below.
                    if (this.context.EnforcementHelper == null && this.context.GetUseLdkFromEnvironmentVariable() != true)
                    {
                        this.UseRmsEnforcement();
                    }
                    if (this.context.EnforcementHelper?.GetEnforcementType() == EnforcementType.RMS)
                    {
                        // Revoking needs the licence server; when it is missing, the user is sent
                        // to lsUnavailablePage instead of revokePage.
                        if (!this.EnsureLicenseServerAvailable(c))
                        {
                            return;
                        }
                        WizardEnhancements.GotoPage(this.wizard, this.revokePage, c);
                        return;
                    }
                    else
                    {
                        // Reached for an LDK helper or a still-null helper: an information box is
                        // shown and the whole form closes.
                        MessageBox.Show(Strings.bip, Strings.bir, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        base.Close();
                        return;
                    }
                }
                else
                {
                    // Unlike offline activation, this path never shows the choice page: an unset
                    // variable (null) counts as "not true" and selects RMS.
                    if (this.context.EnforcementHelper == null)
                    {
                        if (this.context.GetUseLdkFromEnvironmentVariable() != true)
                        {
                            this.UseRmsEnforcement();
                        }
                        else
                        {
                            this.UseLdkEnforcement();
                        }
                    }
                    if (!this.EnsureLicenseServerAvailable(c))
                    {
                        return;
                    }
                    // Navigation to licensesPage happens only when the server is available;
                    // otherwise EnsureLicenseServerAvailable has already redirected the wizard.
                    if (this.context.LsIsAvailable)
                    {
                        WizardEnhancements.GotoPage(this.wizard, this.licensesPage, c);
                    }
                }
            }
            else
            {
                if (this.context.EMSIsAvailable)
                {
                    WizardEnhancements.GotoPage(this.wizard, this.emsPage, c);
                    return;
                }
                WizardEnhancements.GotoPage(this.wizard, this.emsUnavailablePage, c);
            }
        }

        /// <summary>
        /// Returns true without navigating when the server is available. Otherwise it redirects to
        /// lsUnavailablePage through the caller's args and returns false, so the caller must stop
        /// at once.
        /// </summary>
        private bool EnsureLicenseServerAvailable(CancelEventArgs a)
        {
            if (this.context.LsIsAvailable)
            {
                return true;
            }
            WizardEnhancements.GotoPage(this.wizard, this.lsUnavailablePage, a);
            return false;
        }

        /// <summary>
        /// Replaces any existing helper with a fresh LDK one and refreshes the caption so it shows
        /// the new enforcement.
        /// </summary>
        private void UseLdkEnforcement()
        {
            this.context.EnforcementHelper = new LDKHelper();
            this.UpdateTitle();
        }

        /// <summary>
        /// Same as UseLdkEnforcement, but installs an RMS helper.
        /// </summary>
        private void UseRmsEnforcement()
        {
            this.context.EnforcementHelper = new RMSUnifiedHelper();
            this.UpdateTitle();
        }

        /// <summary>
        /// A helper that already exists, for example one set by the constructor flags, is kept as
        /// is. Only a null helper is resolved from the tri-state variable: true picks LDK, false
        /// picks RMS, and null defers to enforcementChoicePage.
        /// </summary>
        private void ContinueOfflineActivation(CancelEventArgs a)
        {
            if (this.context.EnforcementHelper == null)
            {
                bool? useLdk = this.context.GetUseLdkFromEnvironmentVariable();
                if (useLdk == true)
                {
                    this.UseLdkEnforcement();
                }
                else
                {
                    if (useLdk == false)
                    {
                        this.UseRmsEnforcement();
                    }
                    else
                    {
                        // The helper is still null after this, so the block below is skipped;
                        // OnEnforcementChosen resumes the flow once the user picks.
                        WizardEnhancements.GotoPage(this.wizard, this.enforcementChoicePage, a);
                    }
                }
            }
            if (this.context.EnforcementHelper != null)
            {
                if (!this.EnsureLicenseServerAvailable(a))
                {
                    return;
                }
                // RMS activation continues on the licence-string page, while LDK continues on the
                // V2C page.
                if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.RMS)
                {
                    WizardEnhancements.GotoPage(this.wizard, this.licenseStringPage, a);
                    return;
                }
                if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.LDK)
                {
                    WizardEnhancements.GotoPage(this.wizard, this.v2cPage, a);
                }
            }
        }

        private void OnBackToStartPage(object a, CancelEventArgs c)
        {
            WizardEnhancements.GotoPage(this.wizard, this.startPage, c);
        }

        /// <summary>
        /// The install is started through the context before the wizard moves to lsInstallPage,
        /// which the user sees while it runs.
        /// </summary>
        private void OnInstallLicenseServer(object a, CancelEventArgs c)
        {
            base.Cursor = Cursors.WaitCursor;
            this.context.StartLSInstall();
            WizardEnhancements.GotoPage(this.wizard, this.lsInstallPage, c);
        }

        /// <summary>
        /// Closes the form unconditionally; the cancel arguments are not consulted.
        /// </summary>
        private void OnCloseWizard(object a, CancelEventArgs c)
        {
            base.Close();
        }

        private void OnReturnToStartPage(object a, CancelEventArgs c)
        {
            WizardEnhancements.GotoPage(this.wizard, this.startPage, c);
        }

        /// <summary>
        /// Sets the wait cursor and re-enters the same offline routing as the start page, so
        /// enforcement and server availability are checked again.
        /// </summary>
        private void OnContinueOfflineActivation(object a, CancelEventArgs c)
        {
            base.Cursor = Cursors.WaitCursor;
            this.ContinueOfflineActivation(c);
        }

        private void OnGoToStartPage(object a, CancelEventArgs c)
        {
            WizardEnhancements.GotoPage(this.wizard, this.startPage, c);
        }

        /// <summary>
        /// The choice overrides any existing helper: ldkRadio selects LDK, and anything else,
        /// including neither radio checked, selects RMS. The routing that follows matches the
        /// second half of ContinueOfflineActivation.
        /// </summary>
        private void OnEnforcementChosen(object a, CancelEventArgs c)
        {
            if (this.ldkRadio.Checked)
            {
                this.UseLdkEnforcement();
            }
            else
            {
                this.UseRmsEnforcement();
            }
            if (!this.EnsureLicenseServerAvailable(c))
            {
                return;
            }
            if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.RMS)
            {
                WizardEnhancements.GotoPage(this.wizard, this.licenseStringPage, c);
                return;
            }
            if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.LDK)
            {
                WizardEnhancements.GotoPage(this.wizard, this.v2cPage, c);
            }
        }

        /// <summary>
        /// The combo is cleared before being refilled, so entering the page repeatedly never
        /// duplicates items. Index 0 selects the Full mask, and the text box then shows
        /// context.FingerPrint before the offline code is refreshed.
        /// </summary>
        private void OnFingerprintPageChanging(object a, WizardCancelPageChangeEventArgs c)
        {
            this.lockMaskComboBox.Items.Clear();
            this.lockMaskComboBox.Items.AddRange(new object[]
            {
                new DevComponents.Editors.ComboItem(Strings.bkm)
                {
                    Value = LockMask.Full
                },
                new DevComponents.Editors.ComboItem(Strings.bkl)
                {
                    Value = LockMask.MutableType
                },
                new DevComponents.Editors.ComboItem(Strings.bko)
                {
                    Value = LockMask.ServerName
                },
                new DevComponents.Editors.ComboItem(Strings.bkn)
                {
                    Value = LockMask.IpAddress
                }
            });
            this.lockMaskComboBox.SelectedIndex = 0;
            this.fingerprintTextBox.Text = this.context.FingerPrint;
            this.UpdateOfflineCode(false);
        }

        /// <summary>
        /// The licence text is reselected after every page change, whichever page was entered.
        /// </summary>
        private void OnPageChanged(object a, WizardPageChangeEventArgs c)
        {
            this.SelectLicenseText();
        }

        /// <summary>
        /// An empty selection, or an item that is not a ComboItem, leaves the context untouched.
        /// </summary>
        private void OnLockMaskChanged(object a, EventArgs c)
        {
            DevComponents.Editors.ComboItem selectedComboItem = this.lockMaskComboBox.SelectedItem as DevComponents.Editors.ComboItem;
            if (selectedComboItem == null)
            {
                return;
            }
            // The mask is stored before FingerPrint is read back, so the text box shows what the
            // context reports after the change.
            this.context.LockMask = (LockMask)selectedComboItem.Value;
            this.fingerprintTextBox.Text = this.context.FingerPrint;
            this.UpdateOfflineCode(false);
        }

        private void OnRestartWizard(object a, CancelEventArgs c)
        {
            WizardEnhancements.GotoPage(this.wizard, this.startPage, c);
        }

        /// <summary>
        /// UpdateOfflineCode(true) runs first, then the text box contents are copied into the
        /// context and validated there. An invalid string shows the warning, reselects the text and
        /// cancels the page change. A valid one is activated, and the wizard moves on to
        /// licensesPage.
        /// </summary>
        private void OnActivateLicenseString(object a, CancelEventArgs c)
        {
            base.Cursor = Cursors.WaitCursor;
            this.UpdateOfflineCode(true);
            this.context.LicenseActivationString = this.tbOfflineLicString.Text;
            if (!this.context.IsLicenseActivationStringValid)
            {
                this.invalidLicenseStringLabel.Visible = true;
                this.SelectLicenseText();
                // Cancelling keeps the user on the licence-string page, and the cursor is reset
                // because no navigation will follow.
                c.Cancel = true;
                base.Cursor = Cursors.Arrow;
                return;
            }
            try
            {
                this.context.ActivateLicense(this.activationStatusHandler);
                WizardEnhancements.GotoPage(this.wizard, this.licensesPage, c);
            }
            catch (Exception ex)
            {
                this.activationErrorLabel.Text = string.Format(Strings.bjo, ex.Message);
                this.activationErrorLabel.Visible = true;
                base.Cursor = Cursors.Arrow;
                c.Cancel = true;
            }
        }
    }
}
