/*
 * Builds a fixed-size, centred update dialog whose whole client area is one seven-page DotNetBar
 * wizard: a home page with three radio choices, two network pages, two local-folder pages, a
 * report page and an error page. Every caption, control name and font name is fetched through
 * ah.xt by number. The shown code only creates, styles and lays out controls and sets the two
 * BackgroundWorker flags; it attaches no event handlers and starts neither worker.
 */
using ValvoNia;
using ValvoNia.UI;
using ElnoRa;
using VelviLor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace Jalvavel.Forms.Update
{
    /// <summary>
    /// Controls are internal fields, so other code in the assembly can read the chosen mode or path
    /// and fill the version labels directly.
    /// </summary>
    public class FormUpdate : FormBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Back is hidden and disabled while Next is enabled, and as the first entry in WizardPages
        /// this is the page the wizard opens on.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpHome;
        /// <summary>
        /// Its designer Value of 2 pairs with cbHomeBaseFolder being checked by default. If the
        /// default radio changes, change Value and ValueObject with it.
        /// </summary>
        internal ElnoRa.RadioButtonPanel rbpUpdateMode;
        /// <summary>
        /// Tab order runs cbHomeNet (0), cbHomeLocal (1), cbHomeBaseFolder (2), while on screen the
        /// order from the top is base folder (y 4), network (y 33), local (y 96).
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbHomeLocal;
        /// <summary>
        /// At 57 pixels tall against 23 for its siblings, it has room for a wrapped caption.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbHomeNet;
        internal System.Windows.Forms.Label lblHomeWelcome;
        internal System.Windows.Forms.Label llbHomeChoiceCaption;
        internal System.Windows.Forms.Label label3;
        /// <summary>
        /// Next and Finish both start disabled, so as designed the only ways off this page are Back
        /// and Cancel.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpNetSummary;
        /// <summary>
        /// Every wizard button here is hidden or disabled, and with CloseEnabled turned off after
        /// showing, no button or close box is offered while on this page.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpNetProgress;
        /// <summary>
        /// Next starts disabled, so moving forward needs its state changed once a path is given.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpLocChoose;
        internal DevComponents.DotNetBar.WizardPage wpLocProgress;
        /// <summary>
        /// This is the only page with Finish enabled, so the wizard can end normally only from here
        /// or by cancelling.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpReport;
        /// <summary>
        /// Holds no child controls, only a page title, and offers only Cancel.
        /// </summary>
        internal DevComponents.DotNetBar.WizardPage wpSupportFileError;
        internal DevComponents.DotNetBar.Wizard wizUpdate;
        /// <summary>
        /// Starts empty with watermark text, is not mandatory, and hides the new-folder button.
        /// </summary>
        internal ElnoRa.PathTextBox ptbLocChoosePath;
        internal DevComponents.DotNetBar.LabelX lblLocChooseCaprion1;
        internal DevComponents.DotNetBar.LabelX lblLocChooseCaprion2;
        /// <summary>
        /// Reports progress but does not accept cancellation. The local progress page also hides
        /// Back and Cancel, so a copy runs to completion once started.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bwCopy;
        internal DevComponents.DotNetBar.LabelX lblLocProgressOpCaption;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbLocProgress;
        internal DevComponents.DotNetBar.LabelX lblLocProgressTitle;
        internal DevComponents.DotNetBar.LabelX lblLocProgressEndMessage;
        internal System.Windows.Forms.Label lblNetSummaryTitle;
        internal DevComponents.DotNetBar.LabelX lblSummaryBestVer;
        internal DevComponents.DotNetBar.LabelX lblSummaryBestVerCaption;
        internal DevComponents.DotNetBar.LabelX lblSummaryAvailVer;
        internal DevComponents.DotNetBar.LabelX lblSummaryAvailVerCaption;
        internal DevComponents.DotNetBar.LabelX lblSummaryLicVer;
        internal DevComponents.DotNetBar.LabelX lblSummaryLicVerCaption;
        /// <summary>
        /// On screen the rows run Cur, Lic, MaxLoc, Avail, Best from y 44 to 128 in 21-pixel steps,
        /// which differs from the field order. Every value label here and on wpLocProgress starts
        /// with the same text, ah.xt(1044).
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblSummaryCurVer;
        internal DevComponents.DotNetBar.LabelX lblSummaryCurVerCaption;
        internal DevComponents.DotNetBar.LabelX lblSummaryMaxLocVer;
        internal DevComponents.DotNetBar.LabelX lblSummaryMaxLocVerCaption;
        /// <summary>
        /// Starts with the same text, ah.xt(12583), as lblNetProgressComment and
        /// lblLocProgressEndMessage.
        /// </summary>
        internal System.Windows.Forms.Label lblNetSummaryComment;
        /// <summary>
        /// Unlike bwCopy, this worker accepts cancellation, although its progress page hides the
        /// Cancel button.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bwDownload;
        internal DevComponents.DotNetBar.LabelX lblNetProgressFileName;
        internal DevComponents.DotNetBar.LabelX lblNetProgressFileNameCaption;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbNetProgress;
        internal System.Windows.Forms.Label lblNetProgressComment;
        /// <summary>
        /// Starts hidden, as does lblNetProgressComment beside it at the same height, y 151.
        /// </summary>
        internal System.Windows.Forms.PictureBox picNetProgressErrorBadge;
        /// <summary>
        /// Mirrors the summary page's version rows with the same caption strings, placed from y 70
        /// to y 154.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblLocProgressMaxLocVer;
        internal DevComponents.DotNetBar.LabelX lblLocProgressMaxLocVerCaption;
        internal DevComponents.DotNetBar.LabelX lblLocProgressBestVer;
        internal DevComponents.DotNetBar.LabelX lblLocProgressBestVerCaption;
        internal DevComponents.DotNetBar.LabelX lblLocProgressAvailVer;
        internal DevComponents.DotNetBar.LabelX lblLocProgressAvailVerCaption;
        internal DevComponents.DotNetBar.LabelX lblLocProgressLicVer;
        internal DevComponents.DotNetBar.LabelX lblLocProgressLicVerCaption;
        internal DevComponents.DotNetBar.LabelX lblLocProgressCurVer;
        internal DevComponents.DotNetBar.LabelX lblLocProgressCurVerCaption;
        /// <summary>
        /// Checked by default, and its CheckValue is the same ah.xt(1322) string as cbReportNo's.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbHomeBaseFolder;

        /// <summary>
        /// Starts at Value 0 with cbReportNo checked, so no report is sent unless the user picks
        /// yes.
        /// </summary>
        internal RadioButtonPanel rbpReport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbReportYes;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbReportNo;
        internal DevComponents.DotNetBar.LabelX lblReportComment1;
        internal DevComponents.DotNetBar.LabelX lblReportTitle;

        public FormUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns off closing the window once the form is shown, so the wizard's own buttons drive
        /// the flow from then on.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Set after base.OnShown, so it is the last thing applied when the form first appears.
            CloseEnabled = false;
        }

        /// <summary>
        /// InitializeComponent never creates components, so it can stay null and the null check
        /// must remain.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so FormBase's own cleanup is never skipped.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the wizard. The seven pages are added in a fixed order: home, network summary,
        /// network progress, local folder choice, local progress, report, support-file error.
        /// Anything that moves between pages by position depends on that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdate));
            this.wizUpdate = new DevComponents.DotNetBar.Wizard();
            this.wpHome = new DevComponents.DotNetBar.WizardPage();
            this.rbpUpdateMode = new ElnoRa.RadioButtonPanel();
            this.cbHomeBaseFolder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbHomeLocal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbHomeNet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblHomeWelcome = new System.Windows.Forms.Label();
            this.llbHomeChoiceCaption = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.wpNetSummary = new DevComponents.DotNetBar.WizardPage();
            this.lblNetSummaryComment = new System.Windows.Forms.Label();
            this.lblSummaryMaxLocVer = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryMaxLocVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryBestVer = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryBestVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryAvailVer = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryAvailVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryLicVer = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryLicVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryCurVer = new DevComponents.DotNetBar.LabelX();
            this.lblSummaryCurVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblNetSummaryTitle = new System.Windows.Forms.Label();
            this.wpNetProgress = new DevComponents.DotNetBar.WizardPage();
            this.picNetProgressErrorBadge = new System.Windows.Forms.PictureBox();
            this.lblNetProgressComment = new System.Windows.Forms.Label();
            this.pbNetProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblNetProgressFileName = new DevComponents.DotNetBar.LabelX();
            this.lblNetProgressFileNameCaption = new DevComponents.DotNetBar.LabelX();
            this.wpLocChoose = new DevComponents.DotNetBar.WizardPage();
            this.ptbLocChoosePath = new ElnoRa.PathTextBox();
            this.lblLocChooseCaprion1 = new DevComponents.DotNetBar.LabelX();
            this.lblLocChooseCaprion2 = new DevComponents.DotNetBar.LabelX();
            this.wpLocProgress = new DevComponents.DotNetBar.WizardPage();
            this.lblLocProgressMaxLocVer = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressMaxLocVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressBestVer = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressBestVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressAvailVer = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressAvailVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressLicVer = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressLicVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressCurVer = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressCurVerCaption = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressOpCaption = new DevComponents.DotNetBar.LabelX();
            this.pbLocProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblLocProgressTitle = new DevComponents.DotNetBar.LabelX();
            this.lblLocProgressEndMessage = new DevComponents.DotNetBar.LabelX();
            this.wpReport = new DevComponents.DotNetBar.WizardPage();
            this.rbpReport = new ElnoRa.RadioButtonPanel();
            this.cbReportYes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbReportNo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblReportComment1 = new DevComponents.DotNetBar.LabelX();
            this.lblReportTitle = new DevComponents.DotNetBar.LabelX();
            this.wpSupportFileError = new DevComponents.DotNetBar.WizardPage();
            this.bwCopy = new System.ComponentModel.BackgroundWorker();
            this.bwDownload = new System.ComponentModel.BackgroundWorker();
            this.wizUpdate.SuspendLayout();
            this.wpHome.SuspendLayout();
            this.rbpUpdateMode.SuspendLayout();
            this.wpNetSummary.SuspendLayout();
            this.wpNetProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNetProgressErrorBadge)).BeginInit();
            this.wpLocChoose.SuspendLayout();
            this.wpLocProgress.SuspendLayout();
            this.wpReport.SuspendLayout();
            this.rbpReport.SuspendLayout();
            this.SuspendLayout();
            // wizUpdate
            this.wizUpdate.BackButtonText = ah.xt(7967);
            this.wizUpdate.BackColor = System.Drawing.Color.White;
            this.wizUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wizUpdate.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizUpdate.CancelButtonText = ah.xt(7958);
            this.wizUpdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizUpdate.FinishButtonTabIndex = 3;
            this.wizUpdate.FinishButtonText = ah.xt(7950);
            this.wizUpdate.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizUpdate.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.wizUpdate.FormCancelButton = DevComponents.DotNetBar.eWizardFormCancelButton.Cancel;
            this.wizUpdate.HeaderCaptionFont = new System.Drawing.Font(ah.xt(7937), 12F, System.Drawing.FontStyle.Bold);
            this.wizUpdate.HeaderDescriptionFont = new System.Drawing.Font(ah.xt(7937), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizUpdate.HeaderDescriptionIndent = 72;
            this.wizUpdate.HeaderDescriptionVisible = false;
            this.wizUpdate.HeaderHeight = 100;
            this.wizUpdate.HeaderImage = global::Jalvavel.Forms.Properties.Resources.Sp48;
            this.wizUpdate.HeaderImageAlignment = DevComponents.DotNetBar.eWizardTitleImageAlignment.Left;
            this.wizUpdate.HeaderImageSize = new System.Drawing.Size(58, 58);
            this.wizUpdate.HeaderStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizUpdate.HeaderStyle.BackColorGradientAngle = 90;
            this.wizUpdate.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizUpdate.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizUpdate.HeaderStyle.BorderBottomWidth = 1;
            this.wizUpdate.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizUpdate.HeaderStyle.BorderLeftWidth = 1;
            this.wizUpdate.HeaderStyle.BorderRightWidth = 1;
            this.wizUpdate.HeaderStyle.BorderTopWidth = 1;
            this.wizUpdate.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizUpdate.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizUpdate.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizUpdate.HeaderTitleIndent = 72;
            this.wizUpdate.HelpButtonText = ah.xt(856);
            this.wizUpdate.HelpButtonVisible = false;
            this.wizUpdate.LicenseKey = ah.xt(855);
            this.wizUpdate.Location = new System.Drawing.Point(0, 0);
            this.wizUpdate.Name = ah.xt(806);
            this.wizUpdate.NextButtonText = ah.xt(814);
            this.wizUpdate.Size = new System.Drawing.Size(628, 412);
            this.wizUpdate.TabIndex = 0;
            this.wizUpdate.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wpHome,
            this.wpNetSummary,
            this.wpNetProgress,
            this.wpLocChoose,
            this.wpLocProgress,
            this.wpReport,
            this.wpSupportFileError});
            // wpHome
            this.wpHome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpHome.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpHome.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpHome.BackColor = System.Drawing.Color.Transparent;
            this.wpHome.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpHome.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpHome.Controls.Add(this.rbpUpdateMode);
            this.wpHome.Controls.Add(this.lblHomeWelcome);
            this.wpHome.Controls.Add(this.llbHomeChoiceCaption);
            this.wpHome.Controls.Add(this.label3);
            this.wpHome.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpHome.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpHome.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpHome.Location = new System.Drawing.Point(7, 112);
            this.wpHome.Name = ah.xt(7581);
            this.wpHome.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpHome.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpHome.Size = new System.Drawing.Size(614, 242);
            this.wpHome.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpHome.TabIndex = 7;
            // rbpUpdateMode
            this.rbpUpdateMode.BackColor = System.Drawing.Color.White;
            this.rbpUpdateMode.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpUpdateMode.Controls.Add(this.cbHomeBaseFolder);
            this.rbpUpdateMode.Controls.Add(this.cbHomeLocal);
            this.rbpUpdateMode.Controls.Add(this.cbHomeNet);
            this.rbpUpdateMode.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpUpdateMode.Location = new System.Drawing.Point(213, 81);
            this.rbpUpdateMode.Name = ah.xt(7279);
            this.rbpUpdateMode.Size = new System.Drawing.Size(319, 123);
            this.rbpUpdateMode.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpUpdateMode.Style.BackColor2 = System.Drawing.Color.White;
            this.rbpUpdateMode.Style.BackColorGradientAngle = 90;
            this.rbpUpdateMode.Style.BorderBottomWidth = 1;
            this.rbpUpdateMode.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpUpdateMode.Style.BorderLeftWidth = 1;
            this.rbpUpdateMode.Style.BorderRightWidth = 1;
            this.rbpUpdateMode.Style.BorderTopWidth = 1;
            this.rbpUpdateMode.Style.CornerDiameter = 4;
            this.rbpUpdateMode.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpUpdateMode.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpUpdateMode.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpUpdateMode.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpUpdateMode.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpUpdateMode.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpUpdateMode.TabIndex = 3;
            this.rbpUpdateMode.Value = 2;
            this.rbpUpdateMode.ValueObject = 2;
            // cbHomeBaseFolder
            this.cbHomeBaseFolder.BackColor = System.Drawing.Color.Transparent;
            this.cbHomeBaseFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbHomeBaseFolder.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbHomeBaseFolder.Checked = true;
            this.cbHomeBaseFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHomeBaseFolder.CheckValue = ah.xt(1322);
            this.cbHomeBaseFolder.Location = new System.Drawing.Point(3, 4);
            this.cbHomeBaseFolder.Name = ah.xt(516);
            this.cbHomeBaseFolder.Size = new System.Drawing.Size(307, 23);
            this.cbHomeBaseFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbHomeBaseFolder.TabIndex = 2;
            this.cbHomeBaseFolder.Text = ah.xt(567);
            this.cbHomeBaseFolder.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            // cbHomeLocal
            this.cbHomeLocal.BackColor = System.Drawing.Color.Transparent;
            this.cbHomeLocal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbHomeLocal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbHomeLocal.Location = new System.Drawing.Point(3, 96);
            this.cbHomeLocal.Name = ah.xt(7734);
            this.cbHomeLocal.Size = new System.Drawing.Size(307, 23);
            this.cbHomeLocal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbHomeLocal.TabIndex = 1;
            this.cbHomeLocal.TabStop = false;
            this.cbHomeLocal.Text = ah.xt(7763);
            this.cbHomeLocal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            // cbHomeNet
            this.cbHomeNet.BackColor = System.Drawing.Color.Transparent;
            this.cbHomeNet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbHomeNet.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbHomeNet.Location = new System.Drawing.Point(3, 33);
            this.cbHomeNet.Name = ah.xt(7748);
            this.cbHomeNet.Size = new System.Drawing.Size(307, 57);
            this.cbHomeNet.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbHomeNet.TabIndex = 0;
            this.cbHomeNet.TabStop = false;
            this.cbHomeNet.Text = ah.xt(7806);
            this.cbHomeNet.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            // lblHomeWelcome
            this.lblHomeWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHomeWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeWelcome.Font = new System.Drawing.Font(ah.xt(793), 16F);
            this.lblHomeWelcome.Location = new System.Drawing.Point(210, 18);
            this.lblHomeWelcome.Name = ah.xt(7790);
            this.lblHomeWelcome.Size = new System.Drawing.Size(390, 36);
            this.lblHomeWelcome.TabIndex = 0;
            this.lblHomeWelcome.Text = ah.xt(8095);
            // llbHomeChoiceCaption
            this.llbHomeChoiceCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.llbHomeChoiceCaption.BackColor = System.Drawing.Color.Transparent;
            this.llbHomeChoiceCaption.Location = new System.Drawing.Point(210, 61);
            this.llbHomeChoiceCaption.Name = ah.xt(614);
            this.llbHomeChoiceCaption.Size = new System.Drawing.Size(348, 34);
            this.llbHomeChoiceCaption.TabIndex = 1;
            this.llbHomeChoiceCaption.Text = ah.xt(909);
            // label3
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(210, 219);
            this.label3.Name = ah.xt(955);
            this.label3.Size = new System.Drawing.Size(154, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = ah.xt(944);
            // wpNetSummary
            this.wpNetSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpNetSummary.AntiAlias = false;
            this.wpNetSummary.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpNetSummary.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpNetSummary.BackColor = System.Drawing.Color.Transparent;
            this.wpNetSummary.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpNetSummary.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpNetSummary.Controls.Add(this.lblNetSummaryComment);
            this.wpNetSummary.Controls.Add(this.lblSummaryMaxLocVer);
            this.wpNetSummary.Controls.Add(this.lblSummaryMaxLocVerCaption);
            this.wpNetSummary.Controls.Add(this.lblSummaryBestVer);
            this.wpNetSummary.Controls.Add(this.lblSummaryBestVerCaption);
            this.wpNetSummary.Controls.Add(this.lblSummaryAvailVer);
            this.wpNetSummary.Controls.Add(this.lblSummaryAvailVerCaption);
            this.wpNetSummary.Controls.Add(this.lblSummaryLicVer);
            this.wpNetSummary.Controls.Add(this.lblSummaryLicVerCaption);
            this.wpNetSummary.Controls.Add(this.lblSummaryCurVer);
            this.wpNetSummary.Controls.Add(this.lblSummaryCurVerCaption);
            this.wpNetSummary.Controls.Add(this.lblNetSummaryTitle);
            this.wpNetSummary.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetSummary.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetSummary.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetSummary.Location = new System.Drawing.Point(7, 112);
            this.wpNetSummary.Name = ah.xt(13617);
            this.wpNetSummary.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetSummary.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetSummary.PageTitle = ah.xt(12405);
            this.wpNetSummary.Size = new System.Drawing.Size(614, 242);
            this.wpNetSummary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetSummary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetSummary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetSummary.TabIndex = 8;
            // lblNetSummaryComment
            this.lblNetSummaryComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetSummaryComment.BackColor = System.Drawing.Color.Transparent;
            this.lblNetSummaryComment.Location = new System.Drawing.Point(212, 163);
            this.lblNetSummaryComment.Name = ah.xt(12735);
            this.lblNetSummaryComment.Size = new System.Drawing.Size(348, 79);
            this.lblNetSummaryComment.TabIndex = 20;
            this.lblNetSummaryComment.Text = ah.xt(12583);
            // lblSummaryMaxLocVer
            this.lblSummaryMaxLocVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryMaxLocVer.Location = new System.Drawing.Point(406, 86);
            this.lblSummaryMaxLocVer.Name = ah.xt(3380);
            this.lblSummaryMaxLocVer.Size = new System.Drawing.Size(154, 23);
            this.lblSummaryMaxLocVer.TabIndex = 19;
            this.lblSummaryMaxLocVer.Text = ah.xt(1044);
            // lblSummaryMaxLocVerCaption
            this.lblSummaryMaxLocVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryMaxLocVerCaption.Location = new System.Drawing.Point(215, 86);
            this.lblSummaryMaxLocVerCaption.Name = ah.xt(1038);
            this.lblSummaryMaxLocVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblSummaryMaxLocVerCaption.TabIndex = 18;
            this.lblSummaryMaxLocVerCaption.Text = ah.xt(1071);
            // lblSummaryBestVer
            this.lblSummaryBestVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryBestVer.Location = new System.Drawing.Point(406, 128);
            this.lblSummaryBestVer.Name = ah.xt(1098);
            this.lblSummaryBestVer.Size = new System.Drawing.Size(154, 23);
            this.lblSummaryBestVer.TabIndex = 17;
            this.lblSummaryBestVer.Text = ah.xt(1044);
            // lblSummaryBestVerCaption
            this.lblSummaryBestVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryBestVerCaption.Location = new System.Drawing.Point(215, 128);
            this.lblSummaryBestVerCaption.Name = ah.xt(1132);
            this.lblSummaryBestVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblSummaryBestVerCaption.TabIndex = 16;
            this.lblSummaryBestVerCaption.Text = ah.xt(1455);
            // lblSummaryAvailVer
            this.lblSummaryAvailVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryAvailVer.Location = new System.Drawing.Point(406, 107);
            this.lblSummaryAvailVer.Name = ah.xt(1482);
            this.lblSummaryAvailVer.Size = new System.Drawing.Size(154, 23);
            this.lblSummaryAvailVer.TabIndex = 15;
            this.lblSummaryAvailVer.Text = ah.xt(1044);
            // lblSummaryAvailVerCaption
            this.lblSummaryAvailVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryAvailVerCaption.Location = new System.Drawing.Point(215, 107);
            this.lblSummaryAvailVerCaption.Name = ah.xt(1517);
            this.lblSummaryAvailVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblSummaryAvailVerCaption.TabIndex = 14;
            this.lblSummaryAvailVerCaption.Text = ah.xt(882);
            // lblSummaryLicVer
            this.lblSummaryLicVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryLicVer.Location = new System.Drawing.Point(406, 65);
            this.lblSummaryLicVer.Name = ah.xt(152);
            this.lblSummaryLicVer.Size = new System.Drawing.Size(154, 23);
            this.lblSummaryLicVer.TabIndex = 13;
            this.lblSummaryLicVer.Text = ah.xt(1044);
            // lblSummaryLicVerCaption
            this.lblSummaryLicVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryLicVerCaption.Location = new System.Drawing.Point(215, 65);
            this.lblSummaryLicVerCaption.Name = ah.xt(139);
            this.lblSummaryLicVerCaption.Size = new System.Drawing.Size(145, 23);
            this.lblSummaryLicVerCaption.TabIndex = 12;
            this.lblSummaryLicVerCaption.Text = ah.xt(179);
            // lblSummaryCurVer
            this.lblSummaryCurVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryCurVer.Location = new System.Drawing.Point(406, 44);
            this.lblSummaryCurVer.Name = ah.xt(215);
            this.lblSummaryCurVer.Size = new System.Drawing.Size(154, 23);
            this.lblSummaryCurVer.TabIndex = 11;
            this.lblSummaryCurVer.Text = ah.xt(1044);
            // lblSummaryCurVerCaption
            this.lblSummaryCurVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSummaryCurVerCaption.Location = new System.Drawing.Point(215, 44);
            this.lblSummaryCurVerCaption.Name = ah.xt(198);
            this.lblSummaryCurVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblSummaryCurVerCaption.TabIndex = 10;
            this.lblSummaryCurVerCaption.Text = ah.xt(238);
            // lblNetSummaryTitle
            this.lblNetSummaryTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetSummaryTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblNetSummaryTitle.Font = new System.Drawing.Font(ah.xt(793), 16F);
            this.lblNetSummaryTitle.Location = new System.Drawing.Point(210, 5);
            this.lblNetSummaryTitle.Name = ah.xt(1369);
            this.lblNetSummaryTitle.Size = new System.Drawing.Size(390, 36);
            this.lblNetSummaryTitle.TabIndex = 1;
            this.lblNetSummaryTitle.Text = ah.xt(1354);
            // wpNetProgress
            this.wpNetProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpNetProgress.AntiAlias = false;
            this.wpNetProgress.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.BackColor = System.Drawing.Color.Transparent;
            this.wpNetProgress.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.Controls.Add(this.picNetProgressErrorBadge);
            this.wpNetProgress.Controls.Add(this.lblNetProgressComment);
            this.wpNetProgress.Controls.Add(this.pbNetProgress);
            this.wpNetProgress.Controls.Add(this.lblNetProgressFileName);
            this.wpNetProgress.Controls.Add(this.lblNetProgressFileNameCaption);
            this.wpNetProgress.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.Location = new System.Drawing.Point(7, 112);
            this.wpNetProgress.Name = ah.xt(1400);
            this.wpNetProgress.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpNetProgress.PageDescription = ah.xt(1390);
            this.wpNetProgress.PageTitle = ah.xt(696);
            this.wpNetProgress.Size = new System.Drawing.Size(614, 242);
            this.wpNetProgress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetProgress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetProgress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpNetProgress.TabIndex = 9;
            // picNetProgressErrorBadge
            this.picNetProgressErrorBadge.Image = global::Jalvavel.Forms.Properties.Resources.Error__critical_;
            this.picNetProgressErrorBadge.Location = new System.Drawing.Point(118, 151);
            this.picNetProgressErrorBadge.Name = ah.xt(681);
            this.picNetProgressErrorBadge.Size = new System.Drawing.Size(31, 36);
            this.picNetProgressErrorBadge.TabIndex = 22;
            this.picNetProgressErrorBadge.TabStop = false;
            this.picNetProgressErrorBadge.Visible = false;
            // lblNetProgressComment
            this.lblNetProgressComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetProgressComment.BackColor = System.Drawing.Color.Transparent;
            this.lblNetProgressComment.Location = new System.Drawing.Point(164, 151);
            this.lblNetProgressComment.Name = ah.xt(720);
            this.lblNetProgressComment.Size = new System.Drawing.Size(392, 79);
            this.lblNetProgressComment.TabIndex = 21;
            this.lblNetProgressComment.Text = ah.xt(12583);
            this.lblNetProgressComment.Visible = false;
            // pbNetProgress
            this.pbNetProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbNetProgress.Location = new System.Drawing.Point(167, 75);
            this.pbNetProgress.Name = ah.xt(766);
            this.pbNetProgress.Size = new System.Drawing.Size(389, 23);
            this.pbNetProgress.TabIndex = 13;
            this.pbNetProgress.Text = ah.xt(766);
            // lblNetProgressFileName
            this.lblNetProgressFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetProgressFileName.Location = new System.Drawing.Point(167, 41);
            this.lblNetProgressFileName.Name = ah.xt(748);
            this.lblNetProgressFileName.Size = new System.Drawing.Size(358, 23);
            this.lblNetProgressFileName.TabIndex = 12;
            this.lblNetProgressFileName.Text = ah.xt(533);
            // lblNetProgressFileNameCaption
            this.lblNetProgressFileNameCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetProgressFileNameCaption.Location = new System.Drawing.Point(58, 41);
            this.lblNetProgressFileNameCaption.Name = ah.xt(471);
            this.lblNetProgressFileNameCaption.Size = new System.Drawing.Size(103, 23);
            this.lblNetProgressFileNameCaption.TabIndex = 11;
            this.lblNetProgressFileNameCaption.Text = ah.xt(491);
            // wpLocChoose
            this.wpLocChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpLocChoose.AntiAlias = false;
            this.wpLocChoose.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpLocChoose.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpLocChoose.BackColor = System.Drawing.Color.Transparent;
            this.wpLocChoose.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpLocChoose.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpLocChoose.Controls.Add(this.ptbLocChoosePath);
            this.wpLocChoose.Controls.Add(this.lblLocChooseCaprion1);
            this.wpLocChoose.Controls.Add(this.lblLocChooseCaprion2);
            this.wpLocChoose.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocChoose.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocChoose.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocChoose.Location = new System.Drawing.Point(7, 112);
            this.wpLocChoose.Name = ah.xt(271);
            this.wpLocChoose.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocChoose.PageDescription = ah.xt(304);
            this.wpLocChoose.PageTitle = ah.xt(367);
            this.wpLocChoose.Size = new System.Drawing.Size(614, 242);
            this.wpLocChoose.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocChoose.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocChoose.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocChoose.TabIndex = 10;
            // ptbLocChoosePath
            this.ptbLocChoosePath.BackgroundStyle.Class = ah.xt(26);
            this.ptbLocChoosePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbLocChoosePath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbLocChoosePath.Location = new System.Drawing.Point(170, 137);
            this.ptbLocChoosePath.MandatoryField = false;
            this.ptbLocChoosePath.Name = ah.xt(61);
            this.ptbLocChoosePath.ShowNewFolderButton = false;
            this.ptbLocChoosePath.Size = new System.Drawing.Size(387, 20);
            this.ptbLocChoosePath.TabIndex = 4;
            this.ptbLocChoosePath.Text = "";
            this.ptbLocChoosePath.ValidateOnValidPath = true;
            this.ptbLocChoosePath.WatermarkText = ah.xt(32);
            // lblLocChooseCaprion1
            this.lblLocChooseCaprion1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocChooseCaprion1.BackColor = System.Drawing.Color.Transparent;
            this.lblLocChooseCaprion1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocChooseCaprion1.Font = new System.Drawing.Font(ah.xt(793), 16F);
            this.lblLocChooseCaprion1.Location = new System.Drawing.Point(167, 11);
            this.lblLocChooseCaprion1.Name = ah.xt(66);
            this.lblLocChooseCaprion1.Size = new System.Drawing.Size(390, 67);
            this.lblLocChooseCaprion1.TabIndex = 2;
            this.lblLocChooseCaprion1.Text = ah.xt(414);
            this.lblLocChooseCaprion1.WordWrap = true;
            // lblLocChooseCaprion2
            this.lblLocChooseCaprion2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocChooseCaprion2.BackColor = System.Drawing.Color.Transparent;
            this.lblLocChooseCaprion2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocChooseCaprion2.Location = new System.Drawing.Point(167, 84);
            this.lblLocChooseCaprion2.Name = ah.xt(446);
            this.lblLocChooseCaprion2.Size = new System.Drawing.Size(390, 50);
            this.lblLocChooseCaprion2.TabIndex = 3;
            this.lblLocChooseCaprion2.Text = ah.xt(7413);
            this.lblLocChooseCaprion2.WordWrap = true;
            // wpLocProgress
            this.wpLocProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpLocProgress.AntiAlias = false;
            this.wpLocProgress.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.BackColor = System.Drawing.Color.Transparent;
            this.wpLocProgress.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.Controls.Add(this.lblLocProgressMaxLocVer);
            this.wpLocProgress.Controls.Add(this.lblLocProgressMaxLocVerCaption);
            this.wpLocProgress.Controls.Add(this.lblLocProgressBestVer);
            this.wpLocProgress.Controls.Add(this.lblLocProgressBestVerCaption);
            this.wpLocProgress.Controls.Add(this.lblLocProgressAvailVer);
            this.wpLocProgress.Controls.Add(this.lblLocProgressAvailVerCaption);
            this.wpLocProgress.Controls.Add(this.lblLocProgressLicVer);
            this.wpLocProgress.Controls.Add(this.lblLocProgressLicVerCaption);
            this.wpLocProgress.Controls.Add(this.lblLocProgressCurVer);
            this.wpLocProgress.Controls.Add(this.lblLocProgressCurVerCaption);
            this.wpLocProgress.Controls.Add(this.lblLocProgressOpCaption);
            this.wpLocProgress.Controls.Add(this.pbLocProgress);
            this.wpLocProgress.Controls.Add(this.lblLocProgressTitle);
            this.wpLocProgress.Controls.Add(this.lblLocProgressEndMessage);
            this.wpLocProgress.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.Location = new System.Drawing.Point(7, 112);
            this.wpLocProgress.Name = ah.xt(7395);
            this.wpLocProgress.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpLocProgress.PageDescription = ah.xt(7980);
            this.wpLocProgress.PageTitle = ah.xt(8059);
            this.wpLocProgress.Size = new System.Drawing.Size(614, 242);
            this.wpLocProgress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocProgress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocProgress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpLocProgress.TabIndex = 11;
            // lblLocProgressMaxLocVer
            this.lblLocProgressMaxLocVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressMaxLocVer.Location = new System.Drawing.Point(358, 112);
            this.lblLocProgressMaxLocVer.Name = ah.xt(8035);
            this.lblLocProgressMaxLocVer.Size = new System.Drawing.Size(199, 23);
            this.lblLocProgressMaxLocVer.TabIndex = 40;
            this.lblLocProgressMaxLocVer.Text = ah.xt(1044);
            // lblLocProgressMaxLocVerCaption
            this.lblLocProgressMaxLocVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressMaxLocVerCaption.Location = new System.Drawing.Point(167, 112);
            this.lblLocProgressMaxLocVerCaption.Name = ah.xt(7307);
            this.lblLocProgressMaxLocVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblLocProgressMaxLocVerCaption.TabIndex = 39;
            this.lblLocProgressMaxLocVerCaption.Text = ah.xt(1071);
            // lblLocProgressBestVer
            this.lblLocProgressBestVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressBestVer.Location = new System.Drawing.Point(358, 154);
            this.lblLocProgressBestVer.Name = ah.xt(7336);
            this.lblLocProgressBestVer.Size = new System.Drawing.Size(199, 23);
            this.lblLocProgressBestVer.TabIndex = 38;
            this.lblLocProgressBestVer.Text = ah.xt(1044);
            // lblLocProgressBestVerCaption
            this.lblLocProgressBestVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressBestVerCaption.Location = new System.Drawing.Point(167, 154);
            this.lblLocProgressBestVerCaption.Name = ah.xt(7382);
            this.lblLocProgressBestVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblLocProgressBestVerCaption.TabIndex = 37;
            this.lblLocProgressBestVerCaption.Text = ah.xt(1455);
            // lblLocProgressAvailVer
            this.lblLocProgressAvailVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressAvailVer.Location = new System.Drawing.Point(358, 133);
            this.lblLocProgressAvailVer.Name = ah.xt(7185);
            this.lblLocProgressAvailVer.Size = new System.Drawing.Size(199, 23);
            this.lblLocProgressAvailVer.TabIndex = 36;
            this.lblLocProgressAvailVer.Text = ah.xt(1044);
            // lblLocProgressAvailVerCaption
            this.lblLocProgressAvailVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressAvailVerCaption.Location = new System.Drawing.Point(167, 133);
            this.lblLocProgressAvailVerCaption.Name = ah.xt(7230);
            this.lblLocProgressAvailVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblLocProgressAvailVerCaption.TabIndex = 35;
            this.lblLocProgressAvailVerCaption.Text = ah.xt(882);
            // lblLocProgressLicVer
            this.lblLocProgressLicVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressLicVer.Location = new System.Drawing.Point(358, 91);
            this.lblLocProgressLicVer.Name = ah.xt(7260);
            this.lblLocProgressLicVer.Size = new System.Drawing.Size(199, 23);
            this.lblLocProgressLicVer.TabIndex = 34;
            this.lblLocProgressLicVer.Text = ah.xt(1044);
            // lblLocProgressLicVerCaption
            this.lblLocProgressLicVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressLicVerCaption.Location = new System.Drawing.Point(167, 91);
            this.lblLocProgressLicVerCaption.Name = ah.xt(7243);
            this.lblLocProgressLicVerCaption.Size = new System.Drawing.Size(145, 23);
            this.lblLocProgressLicVerCaption.TabIndex = 33;
            this.lblLocProgressLicVerCaption.Text = ah.xt(179);
            // lblLocProgressCurVer
            this.lblLocProgressCurVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressCurVer.Location = new System.Drawing.Point(358, 70);
            this.lblLocProgressCurVer.Name = ah.xt(8078);
            this.lblLocProgressCurVer.Size = new System.Drawing.Size(199, 23);
            this.lblLocProgressCurVer.TabIndex = 32;
            this.lblLocProgressCurVer.Text = ah.xt(1044);
            // lblLocProgressCurVerCaption
            this.lblLocProgressCurVerCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressCurVerCaption.Location = new System.Drawing.Point(167, 70);
            this.lblLocProgressCurVerCaption.Name = ah.xt(8117);
            this.lblLocProgressCurVerCaption.Size = new System.Drawing.Size(170, 23);
            this.lblLocProgressCurVerCaption.TabIndex = 31;
            this.lblLocProgressCurVerCaption.Text = ah.xt(238);
            // lblLocProgressOpCaption
            this.lblLocProgressOpCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocProgressOpCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblLocProgressOpCaption.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressOpCaption.Location = new System.Drawing.Point(167, 52);
            this.lblLocProgressOpCaption.Name = ah.xt(8153);
            this.lblLocProgressOpCaption.Size = new System.Drawing.Size(390, 15);
            this.lblLocProgressOpCaption.TabIndex = 7;
            this.lblLocProgressOpCaption.Text = ah.xt(8129);
            this.lblLocProgressOpCaption.TextAlignment = System.Drawing.StringAlignment.Center;
            // pbLocProgress
            this.pbLocProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbLocProgress.Location = new System.Drawing.Point(167, 26);
            this.pbLocProgress.Name = ah.xt(8187);
            this.pbLocProgress.Size = new System.Drawing.Size(390, 23);
            this.pbLocProgress.TabIndex = 6;
            this.pbLocProgress.Text = ah.xt(8169);
            // lblLocProgressTitle
            this.lblLocProgressTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocProgressTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblLocProgressTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressTitle.Font = new System.Drawing.Font(ah.xt(793), 16F);
            this.lblLocProgressTitle.Location = new System.Drawing.Point(167, -5);
            this.lblLocProgressTitle.Name = ah.xt(544);
            this.lblLocProgressTitle.Size = new System.Drawing.Size(390, 26);
            this.lblLocProgressTitle.TabIndex = 5;
            this.lblLocProgressTitle.Text = ah.xt(588);
            this.lblLocProgressTitle.WordWrap = true;
            // lblLocProgressEndMessage
            this.lblLocProgressEndMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocProgressEndMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblLocProgressEndMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocProgressEndMessage.Location = new System.Drawing.Point(167, 183);
            this.lblLocProgressEndMessage.Name = ah.xt(639);
            this.lblLocProgressEndMessage.Size = new System.Drawing.Size(390, 59);
            this.lblLocProgressEndMessage.TabIndex = 4;
            this.lblLocProgressEndMessage.Text = ah.xt(12583);
            this.lblLocProgressEndMessage.WordWrap = true;
            // wpReport
            this.wpReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpReport.AntiAlias = false;
            this.wpReport.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.BackColor = System.Drawing.Color.Transparent;
            this.wpReport.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.Controls.Add(this.rbpReport);
            this.wpReport.Controls.Add(this.lblReportComment1);
            this.wpReport.Controls.Add(this.lblReportTitle);
            this.wpReport.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpReport.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.Location = new System.Drawing.Point(7, 112);
            this.wpReport.Name = ah.xt(2657);
            this.wpReport.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpReport.PageDescription = ah.xt(2956);
            this.wpReport.PageTitle = ah.xt(2102);
            this.wpReport.Size = new System.Drawing.Size(614, 242);
            this.wpReport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpReport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpReport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpReport.TabIndex = 12;
            // rbpReport
            this.rbpReport.BackColor = System.Drawing.Color.White;
            this.rbpReport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rbpReport.Controls.Add(this.cbReportYes);
            this.rbpReport.Controls.Add(this.cbReportNo);
            this.rbpReport.DisabledBackColor = System.Drawing.Color.Empty;
            this.rbpReport.Location = new System.Drawing.Point(167, 117);
            this.rbpReport.Name = ah.xt(2445);
            this.rbpReport.Size = new System.Drawing.Size(319, 72);
            this.rbpReport.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rbpReport.Style.BackColor2 = System.Drawing.Color.White;
            this.rbpReport.Style.BackColorGradientAngle = 90;
            this.rbpReport.Style.BorderBottomWidth = 1;
            this.rbpReport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rbpReport.Style.BorderLeftWidth = 1;
            this.rbpReport.Style.BorderRightWidth = 1;
            this.rbpReport.Style.BorderTopWidth = 1;
            this.rbpReport.Style.CornerDiameter = 4;
            this.rbpReport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.rbpReport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.rbpReport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rbpReport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.rbpReport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpReport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbpReport.TabIndex = 5;
            this.rbpReport.Value = 0;
            this.rbpReport.ValueObject = 0;
            // cbReportYes
            this.cbReportYes.BackColor = System.Drawing.Color.Transparent;
            this.cbReportYes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbReportYes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbReportYes.Location = new System.Drawing.Point(3, 4);
            this.cbReportYes.Name = ah.xt(1294);
            this.cbReportYes.Size = new System.Drawing.Size(307, 23);
            this.cbReportYes.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbReportYes.TabIndex = 2;
            this.cbReportYes.TabStop = false;
            this.cbReportYes.Text = ah.xt(1326);
            this.cbReportYes.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            // cbReportNo
            this.cbReportNo.BackColor = System.Drawing.Color.Transparent;
            this.cbReportNo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbReportNo.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbReportNo.Checked = true;
            this.cbReportNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbReportNo.CheckValue = ah.xt(1322);
            this.cbReportNo.Location = new System.Drawing.Point(3, 33);
            this.cbReportNo.Name = ah.xt(1316);
            this.cbReportNo.Size = new System.Drawing.Size(307, 27);
            this.cbReportNo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbReportNo.TabIndex = 0;
            this.cbReportNo.Text = ah.xt(979);
            this.cbReportNo.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            // lblReportComment1
            this.lblReportComment1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReportComment1.BackColor = System.Drawing.Color.Transparent;
            this.lblReportComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReportComment1.Location = new System.Drawing.Point(167, 73);
            this.lblReportComment1.Name = ah.xt(975);
            this.lblReportComment1.Size = new System.Drawing.Size(390, 47);
            this.lblReportComment1.TabIndex = 4;
            this.lblReportComment1.Text = ah.xt(1017);
            // lblReportTitle
            this.lblReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReportTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblReportTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReportTitle.Font = new System.Drawing.Font(ah.xt(793), 16F);
            this.lblReportTitle.Location = new System.Drawing.Point(167, 0);
            this.lblReportTitle.Name = ah.xt(790);
            this.lblReportTitle.Size = new System.Drawing.Size(390, 67);
            this.lblReportTitle.TabIndex = 3;
            this.lblReportTitle.Text = ah.xt(775);
            this.lblReportTitle.WordWrap = true;
            // wpSupportFileError
            this.wpSupportFileError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpSupportFileError.AntiAlias = false;
            this.wpSupportFileError.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.BackColor = System.Drawing.Color.Transparent;
            this.wpSupportFileError.CancelButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpSupportFileError.CancelButtonVisible = DevComponents.DotNetBar.eWizardButtonState.True;
            this.wpSupportFileError.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.HelpButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.HelpButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.Location = new System.Drawing.Point(7, 112);
            this.wpSupportFileError.Name = ah.xt(7816);
            this.wpSupportFileError.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wpSupportFileError.PageTitle = ah.xt(7844);
            this.wpSupportFileError.Size = new System.Drawing.Size(614, 242);
            this.wpSupportFileError.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSupportFileError.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSupportFileError.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wpSupportFileError.TabIndex = 13;
            // bwCopy
            this.bwCopy.WorkerReportsProgress = true;
            // bwDownload
            this.bwDownload.WorkerReportsProgress = true;
            this.bwDownload.WorkerSupportsCancellation = true;
            // FormUpdate
            this.ClientSize = new System.Drawing.Size(628, 412);
            this.Controls.Add(this.wizUpdate);
            this.DoubleBuffered = true;
            this.HelpId = 87;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ah.xt(7880))));
            this.KeyPreview = true;
            this.Name = ah.xt(7906);
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ah.xt(7694);
            this.wizUpdate.ResumeLayout(false);
            this.wpHome.ResumeLayout(false);
            this.wpHome.PerformLayout();
            this.rbpUpdateMode.ResumeLayout(false);
            this.wpNetSummary.ResumeLayout(false);
            this.wpNetProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picNetProgressErrorBadge)).EndInit();
            this.wpLocChoose.ResumeLayout(false);
            this.wpLocProgress.ResumeLayout(false);
            this.wpReport.ResumeLayout(false);
            this.rbpReport.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
