using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace VelviLor.Assist
{
    /// <summary>
    /// The wizard's layout (its InitializeComponent, called id by the constructor), which is not in the
    /// commit: written from what the code-behind uses, the controls, pages and event wiring.
    /// </summary>
    public partial class LicensingAssistWizard
    {
        private LabelX lblMessage;

        private void id()
        {
            this.components = new Container();
            this.wizdStyleManager = new StyleManager(this.components);
            this.wizardControl = new Wizard();
            this.startPage = new WizardPage();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.optionsGroupBox = new GroupBox();
            this.emsRadio = new RadioButton();
            this.offlineActivationRadio = new RadioButton();
            this.revokeRadio = new RadioButton();
            this.viewLicensesRadio = new RadioButton();
            this.enforcementChoicePage = new WizardPage();
            this.enforcementGroupBox = new GroupBox();
            this.rmsRadio = new RadioButton();
            this.ldkRadio = new RadioButton();
            this.label4 = new Label();
            this.label5 = new Label();
            this.lsUnavailablePage = new WizardPage();
            this.lsUnavailableLabel = new LabelX();
            this.lsInstallPage = new WizardPage();
            this.labelX20 = new LabelX();
            this.emsUnavailablePage = new WizardPage();
            this.emsUnavailableLabel = new LabelX();
            this.emsPage = new WizardPage();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX3 = new LabelX();
            this.tbEID = new TextBoxX();
            this.labelX4 = new LabelX();
            this.labelX5 = new LabelX();
            this.labelX6 = new LabelX();
            this.wizardPage1 = new WizardPage();
            this.labelX10 = new LabelX();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader4 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.licenseStringPage = new WizardPage();
            this.labelX7 = new LabelX();
            this.lockMaskComboBox = new ComboBoxEx();
            this.fingerprintTextBox = new TextBoxX();
            this.labelX8 = new LabelX();
            this.labelX9 = new LabelX();
            this.tbOfflineLicString = new TextBoxX();
            this.invalidLicenseStringLabel = new LabelX();
            this.activationErrorLabel = new LabelX();
            this.v2cPage = new WizardPage();
            this.labelX17 = new LabelX();
            this.buttonX7 = new ButtonX();
            this.labelX18 = new LabelX();
            this.tbxSelectedV2C = new TextBoxX();
            this.buttonX6 = new ButtonX();
            this.labelX19 = new LabelX();
            this.labelX21 = new LabelX();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog2 = new SaveFileDialog();
            this.revokePage = new WizardPage();
            this.labelX12 = new LabelX();
            this.advTree3 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader9 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader10 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader11 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader12 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle3 = new ElementStyle();
            this.buttonX3 = new ButtonX();
            this.labelX13 = new LabelX();
            this.wizardPage2 = new WizardPage();
            this.labelX14 = new LabelX();
            this.lblPrepPbarText = new LabelX();
            this.pbarPrepare = new ProgressBarX();
            this.labelX15 = new LabelX();
            this.lblPbarRevoke = new LabelX();
            this.pbarRevoke = new ProgressBarX();
            this.tbLog = new TextBoxX();
            this.saveFileDialog1 = new SaveFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.licensesPage = new WizardPage();
            this.labelX11 = new LabelX();
            this.advTree2 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader5 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader6 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader7 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader8 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new ElementStyle();
            this.treeContextMenu = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonX4 = new ButtonX();
            this.buttonX5 = new ButtonX();
            this.labelX16 = new LabelX();
            this.lblMessage = new LabelX();
            this.wizardPage1.SuspendLayout();
            this.SuspendLayout();
            this.elementStyle4 = new ElementStyle() { Name = "elementStyle4", TextColor = SystemColors.GrayText };
            this.elementStyle5 = new ElementStyle() { Name = "elementStyle5", TextAlignment = eStyleTextAlignment.Center };
            this.elementStyle6 = new ElementStyle() { Name = "elementStyle6" };
            this.elementStyle7 = new ElementStyle() { Name = "elementStyle7" };
            this.elementStyle8 = new ElementStyle() { Name = "elementStyle8", TextAlignment = eStyleTextAlignment.Far, MarginRight = 3, PaddingRight = 3 };
            this.elementStyle9 = new ElementStyle() { Name = "elementStyle9", TextAlignment = eStyleTextAlignment.Far, MarginRight = 3, PaddingRight = 3 };
            this.elementStyle10 = new ElementStyle() { Name = "elementStyle10", TextAlignment = eStyleTextAlignment.Far, MarginRight = 3, PaddingRight = 3 };
            this.elementStyle11 = new ElementStyle() { Name = "elementStyle11", TextAlignment = eStyleTextAlignment.Far, TextColor = SystemColors.GrayText };
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle3.Name = "elementStyle3";

            // startPage: what the assistant is to do
            this.label1.Text = "Licensing assistant";
            this.label1.Font = new Font(this.Font, FontStyle.Bold);
            this.label1.SetBounds(20, 12, 500, 20);
            this.label2.Text = "Choose what to do with the licences of this machine.";
            this.label2.SetBounds(20, 36, 500, 20);
            this.label3.Text = "Click Next to continue.";
            this.label3.SetBounds(20, 220, 500, 20);
            this.emsRadio.Text = "Activate an entitlement (EMS)";
            this.emsRadio.SetBounds(16, 22, 400, 22);
            this.offlineActivationRadio.Text = "Offline activation";
            this.offlineActivationRadio.SetBounds(16, 48, 400, 22);
            this.revokeRadio.Text = "Revoke licences";
            this.revokeRadio.SetBounds(16, 74, 400, 22);
            this.viewLicensesRadio.Text = "View licences";
            this.viewLicensesRadio.SetBounds(16, 100, 400, 22);
            this.viewLicensesRadio.Checked = true;
            this.optionsGroupBox.Text = "Options";
            this.optionsGroupBox.SetBounds(20, 64, 520, 136);
            this.optionsGroupBox.Controls.AddRange(new Control[] { this.emsRadio, this.offlineActivationRadio, this.revokeRadio, this.viewLicensesRadio });
            this.startPage.Controls.AddRange(new Control[] { this.label1, this.label2, this.optionsGroupBox, this.label3 });
            this.startPage.PageTitle = "Licensing assistant";
            this.startPage.BackButtonVisible = eWizardButtonState.False;
            this.startPage.NextButtonClick += this.OnStartPageNext;

            // enforcementChoicePage: LDK or RMS when nothing chose it
            this.label4.Text = "Which licensing does this machine use?";
            this.label4.SetBounds(20, 12, 500, 20);
            this.rmsRadio.Text = "RMS (licence server)";
            this.rmsRadio.SetBounds(16, 22, 400, 22);
            this.rmsRadio.Checked = true;
            this.ldkRadio.Text = "LDK";
            this.ldkRadio.SetBounds(16, 48, 400, 22);
            this.enforcementGroupBox.Text = "Licensing";
            this.enforcementGroupBox.SetBounds(20, 40, 520, 84);
            this.enforcementGroupBox.Controls.AddRange(new Control[] { this.rmsRadio, this.ldkRadio });
            this.label5.Text = "Click Next to continue.";
            this.label5.SetBounds(20, 220, 500, 20);
            this.enforcementChoicePage.Controls.AddRange(new Control[] { this.label4, this.enforcementGroupBox, this.label5 });
            this.enforcementChoicePage.PageTitle = "Licensing";
            this.enforcementChoicePage.NextButtonClick += this.OnEnforcementChosen;
            this.enforcementChoicePage.BackButtonClick += this.OnBackToStartPage;

            // lsUnavailablePage: the licence server does not answer; Next installs it
            this.lsUnavailableLabel.Text = "The licence server is not available on this machine. Click Next to install it, or Back to return.";
            this.lsUnavailableLabel.WordWrap = true;
            this.lsUnavailableLabel.SetBounds(20, 12, 520, 60);
            this.lsUnavailablePage.Controls.Add(this.lsUnavailableLabel);
            this.lsUnavailablePage.PageTitle = "Licence server unavailable";
            this.lsUnavailablePage.NextButtonClick += this.OnInstallLicenseServer;
            this.lsUnavailablePage.BackButtonClick += this.OnBackToStartPage;

            // lsInstallPage: after the install, Next goes on with the offline activation
            this.labelX20.Text = "Installing the licence server. Click Next when it is done.";
            this.labelX20.SetBounds(20, 12, 520, 40);
            this.lsInstallPage.Controls.Add(this.labelX20);
            this.lsInstallPage.PageTitle = "Licence server installation";
            this.lsInstallPage.NextButtonClick += this.OnContinueOfflineActivation;
            this.lsInstallPage.BackButtonClick += this.OnReturnToStartPage;

            // emsUnavailablePage
            this.emsUnavailableLabel.Text = "The entitlement server (EMS) is not available.";
            this.emsUnavailableLabel.WordWrap = true;
            this.emsUnavailableLabel.SetBounds(20, 12, 520, 60);
            this.emsUnavailablePage.Controls.Add(this.emsUnavailableLabel);
            this.emsUnavailablePage.PageTitle = "EMS unavailable";
            this.emsUnavailablePage.NextButtonVisible = eWizardButtonState.False;
            this.emsUnavailablePage.BackButtonClick += this.OnGoToStartPage;

            // emsPage: the entitlement ID
            this.labelX1.Text = "Entitlement ID:";
            this.labelX1.SetBounds(20, 12, 520, 20);
            this.tbEID.SetBounds(20, 36, 520, 22);
            this.labelX2.Text = "The entitlement ID is on the certificate you received.";
            this.labelX2.SetBounds(20, 64, 520, 20);
            this.labelX3.Text = "Click Next to read the entitlement.";
            this.labelX3.SetBounds(20, 220, 520, 20);
            this.labelX4.Text = "The entitlement could not be read.";
            this.labelX4.ForeColor = Color.Red;
            this.labelX4.SetBounds(20, 96, 520, 20);
            this.labelX5.Text = "The entitlement holds no product.";
            this.labelX5.ForeColor = Color.Red;
            this.labelX5.SetBounds(20, 96, 520, 20);
            this.labelX6.Text = "No entitlement was found.";
            this.labelX6.ForeColor = Color.Red;
            this.labelX6.SetBounds(20, 96, 520, 20);
            this.emsPage.Controls.AddRange(new Control[] { this.labelX1, this.tbEID, this.labelX2, this.labelX3, this.labelX4, this.labelX5, this.labelX6 });
            this.emsPage.PageTitle = "Entitlement";
            this.emsPage.BeforePageDisplayed += this.licPageStart_PageFinish;
            this.emsPage.AfterPageDisplayed += this.priorLicensePage_PageChanged;
            this.emsPage.NextButtonClick += this.getClaimables_Retrieve;
            this.emsPage.BackButtonClick += this.startPage_Commit;

            // wizardPage1: the entitlement's features and what to claim
            this.labelX10.Text = "Choose the quantities to claim.";
            this.labelX10.SetBounds(20, 8, 520, 20);
            this.columnHeader1.Text = "Feature";
            this.columnHeader2.Text = "Total";
            this.columnHeader3.Text = "Remaining";
            this.columnHeader4.Text = "Claim";
            this.advTree1.Columns.Add(this.columnHeader1);
            this.advTree1.Columns.Add(this.columnHeader2);
            this.advTree1.Columns.Add(this.columnHeader3);
            this.advTree1.Columns.Add(this.columnHeader4);
            this.advTree1.SetBounds(20, 32, 520, 200);
            this.wizardPage1.Controls.AddRange(new Control[] { this.labelX10, this.advTree1 });
            this.wizardPage1.PageTitle = "Features";
            this.wizardPage1.BeforePageDisplayed += this.featuresPage_PageChange;
            this.wizardPage1.NextButtonClick += this.getFeatureLicenses_PageCommit;
            this.wizardPage1.BackButtonClick += this.priorResultsPage_BackButtonClick;

            // licenseStringPage: the fingerprint to send and the activation string received
            this.labelX7.Text = "Fingerprint of this machine:";
            this.labelX7.SetBounds(20, 8, 300, 20);
            this.lockMaskComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lockMaskComboBox.SetBounds(330, 6, 210, 22);
            this.lockMaskComboBox.SelectedIndexChanged += this.OnLockMaskChanged;
            this.fingerprintTextBox.ReadOnly = true;
            this.fingerprintTextBox.SetBounds(20, 32, 520, 22);
            this.labelX8.Text = "Send the fingerprint to get your activation string.";
            this.labelX8.SetBounds(20, 60, 520, 20);
            this.labelX9.Text = "Activation string:";
            this.labelX9.SetBounds(20, 88, 520, 20);
            this.tbOfflineLicString.Multiline = true;
            this.tbOfflineLicString.SetBounds(20, 112, 520, 60);
            this.invalidLicenseStringLabel.Text = "The activation string is not valid.";
            this.invalidLicenseStringLabel.ForeColor = Color.Red;
            this.invalidLicenseStringLabel.SetBounds(20, 180, 520, 20);
            this.activationErrorLabel.ForeColor = Color.Red;
            this.activationErrorLabel.WordWrap = true;
            this.activationErrorLabel.SetBounds(20, 180, 520, 20);
            this.licenseStringPage.Controls.AddRange(new Control[] { this.labelX7, this.lockMaskComboBox, this.fingerprintTextBox, this.labelX8, this.labelX9, this.tbOfflineLicString, this.invalidLicenseStringLabel, this.activationErrorLabel });
            this.licenseStringPage.PageTitle = "Offline activation";
            this.licenseStringPage.BeforePageDisplayed += this.OnFingerprintPageChanging;
            this.licenseStringPage.AfterPageDisplayed += this.OnPageChanged;
            this.licenseStringPage.NextButtonClick += this.OnActivateLicenseString;
            this.licenseStringPage.BackButtonClick += this.OnRestartWizard;

            // v2cPage: the C2V fingerprint file out, the V2C licence file in
            this.labelX17.Text = "Save the fingerprint file (C2V) of this machine:";
            this.labelX17.SetBounds(20, 8, 400, 20);
            this.buttonX7.Text = "Save C2V...";
            this.buttonX7.SetBounds(430, 6, 110, 23);
            this.buttonX7.Click += this.buttonExportC2VFile_Click;
            this.labelX18.Text = "Licence file (V2C) received:";
            this.labelX18.SetBounds(20, 44, 520, 20);
            this.tbxSelectedV2C.SetBounds(20, 68, 400, 22);
            this.buttonX6.Text = "Browse...";
            this.buttonX6.SetBounds(430, 67, 110, 23);
            this.buttonX6.Click += this.buttonBrowseForV2C_Click;
            this.labelX19.Text = "The licence file was not installed.";
            this.labelX19.ForeColor = Color.Red;
            this.labelX19.SetBounds(20, 100, 520, 20);
            this.labelX21.Text = "Claiming is not allowed now.";
            this.labelX21.ForeColor = Color.Red;
            this.labelX21.SetBounds(20, 124, 520, 20);
            this.saveFileDialog2.Filter = "C2V files (*.c2v)|*.c2v";
            this.openFileDialog1.Filter = "V2C files (*.v2c)|*.v2c|All files (*.*)|*.*";
            this.v2cPage.Controls.AddRange(new Control[] { this.labelX17, this.buttonX7, this.labelX18, this.tbxSelectedV2C, this.buttonX6, this.labelX19, this.labelX21 });
            this.v2cPage.PageTitle = "Licence file";
            this.v2cPage.BeforePageDisplayed += this.enforcementPage_PageChange;
            this.v2cPage.NextButtonClick += this.enforcementPage_PageCommit;
            this.v2cPage.BackButtonClick += this.enforcementPage_BackButtonClick;

            // revokePage: the licences to revoke and the request to save
            this.labelX12.Text = "Tick the licences to revoke, then save the revocation request.";
            this.labelX12.SetBounds(20, 8, 520, 20);
            this.columnHeader9.Text = "Feature";
            this.columnHeader10.Text = "Seats";
            this.columnHeader11.Text = "Revoke";
            this.columnHeader12.Text = "Expiry";
            this.advTree3.Columns.Add(this.columnHeader9);
            this.advTree3.Columns.Add(this.columnHeader10);
            this.advTree3.Columns.Add(this.columnHeader11);
            this.advTree3.Columns.Add(this.columnHeader12);
            this.advTree3.SetBounds(20, 32, 520, 170);
            this.buttonX3.Text = "Save request";
            this.buttonX3.SetBounds(430, 208, 110, 23);
            this.buttonX3.Click += this.buttonSaveRevocationRequest_Click;
            this.labelX13.Text = "A revocation request is saved. Click Next to revoke.";
            this.labelX13.SetBounds(20, 210, 400, 20);
            this.revokePage.Controls.AddRange(new Control[] { this.labelX12, this.advTree3, this.buttonX3, this.labelX13 });
            this.revokePage.PageTitle = "Revoke licences";
            this.revokePage.BeforePageDisplayed += this.revocationPage_PageChange;
            this.revokePage.BackButtonClick += this.OnReturnToStartPage;

            // wizardPage2: the revocation's progress and log
            this.labelX14.Text = "Preparation:";
            this.labelX14.SetBounds(20, 8, 120, 20);
            this.lblPrepPbarText.SetBounds(140, 8, 400, 20);
            this.pbarPrepare.SetBounds(20, 30, 520, 16);
            this.labelX15.Text = "Revocation:";
            this.labelX15.SetBounds(20, 54, 120, 20);
            this.lblPbarRevoke.SetBounds(140, 54, 400, 20);
            this.pbarRevoke.SetBounds(20, 76, 520, 16);
            this.tbLog.Multiline = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = ScrollBars.Vertical;
            this.tbLog.SetBounds(20, 100, 520, 130);
            this.wizardPage2.Controls.AddRange(new Control[] { this.labelX14, this.lblPrepPbarText, this.pbarPrepare, this.labelX15, this.lblPbarRevoke, this.pbarRevoke, this.tbLog });
            this.wizardPage2.PageTitle = "Revocation";

            // licensesPage: the licences installed
            this.labelX11.Text = "Licences of this machine:";
            this.labelX11.SetBounds(20, 8, 520, 20);
            this.columnHeader5.Text = "Feature";
            this.columnHeader6.Text = "Seats";
            this.columnHeader7.Text = "In use";
            this.columnHeader8.Text = "Expiry";
            this.advTree2.Columns.Add(this.columnHeader5);
            this.advTree2.Columns.Add(this.columnHeader6);
            this.advTree2.Columns.Add(this.columnHeader7);
            this.advTree2.Columns.Add(this.columnHeader8);
            this.advTree2.SetBounds(20, 32, 520, 170);
            this.toolStripMenuItem1.Text = "Remove licence";
            this.toolStripMenuItem1.Click += this.OnRemoveLicenceClick;
            this.treeContextMenu.Items.Add(this.toolStripMenuItem1);
            this.treeContextMenu.Opening += this.OnLicenceMenuOpening;
            this.buttonX1.Text = "Refresh";
            this.buttonX1.SetBounds(20, 208, 100, 23);
            this.buttonX1.Click += this.OnRefreshClick;
            this.buttonX4.Text = "Clean expired";
            this.buttonX4.SetBounds(126, 208, 100, 23);
            this.buttonX4.Click += this.OnCleanExpiredClick;
            this.buttonX5.Text = "Fetch updates";
            this.buttonX5.SetBounds(126, 208, 100, 23);
            this.buttonX5.Visible = false;
            this.buttonX5.Click += this.OnFetchUpdatesClick;
            this.buttonX2.Text = "Re-enable...";
            this.buttonX2.SetBounds(232, 208, 100, 23);
            this.buttonX2.Visible = false;
            this.buttonX2.Click += this.OnReEnableClick;
            this.licensesPage.Controls.AddRange(new Control[] { this.labelX11, this.advTree2, this.buttonX1, this.buttonX4, this.buttonX5, this.buttonX2 });
            this.licensesPage.PageTitle = "Licences";
            this.licensesPage.BeforePageDisplayed += this.OnWizardPageChanging;
            this.licensesPage.BackButtonClick += this.OnRestartWizard;

            // the wizard
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.WizardPages.AddRange(new WizardPage[] { this.startPage, this.enforcementChoicePage, this.lsUnavailablePage, this.lsInstallPage, this.emsUnavailablePage, this.emsPage, this.wizardPage1, this.licenseStringPage, this.v2cPage, this.revokePage, this.wizardPage2, this.licensesPage });
            this.wizardControl.CancelButtonClick += this.OnCancelButtonClick;
            this.wizardControl.FinishButtonClick += this.OnCloseWizard;
            this.wizardControl.WizardPageChanged += this.ShowRemoveLicencesCompleted;

            // the customer name under the removal pages
            this.lblMessage.Dock = DockStyle.Bottom;
            this.lblMessage.Height = 20;
            this.lblMessage.Visible = false;

            this.ClientSize = new Size(580, 400);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "LicensingAssistWizard";
            this.TitleText = "Licensing Assistant";
            this.FormClosing += this.LicensingAssisWizardClosing;
            this.wizardPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
