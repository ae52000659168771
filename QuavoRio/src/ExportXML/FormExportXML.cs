/*
 * Turns private window messages from an export worker into .NET events on this form, and also
 * defines its export options layout. Text messages carry one byte each into the progressionBytes
 * or errorBytes buffer, which is decoded as UTF-8 and raised through ProgressionMessageReport or
 * ErrorMessageReport once the end status arrives. Progress bar messages carry a single integer in
 * LParam and are raised straight away through ProgressBarInitialize or ProgressBarPerformStep.
 * WndProc runs on the thread that owns the window handle, so every event handler runs there as
 * well. InitializeComponent places two group panels inside pnlPrincipal: one for choosing whole
 * model or selection, and one for the path and option check boxes.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using ValvoNia.Base.Enums;

#region Namespaces personnalisés
using QuavoRio.Forms;
#endregion

namespace QuavoRio.ExportXML
{
	#region Class FormExportXML
	/// <summary>
	/// Derives from FormMain, which supplies the pnlPrincipal and stateBar controls that
	/// InitializeComponent fills and positions.
	/// </summary>
	public class FormExportXML : FormMain
    {
        #region Attributs privés
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxExport;
        /// <summary>
        /// Created with the components container as owner, and bound by type to
        /// ExportTypeCollection rather than to an instance.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsExportTypeCollection;
        internal DevComponents.DotNetBar.Controls.GroupPanel gbxModelExport;
        /// <summary>
        /// Drawn as a radio button, like cbxExportWholeModel, and both sit in gbxModelExport.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportSelection;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportWholeModel;
        private DevComponents.DotNetBar.LabelX lblSelectExportPath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportModelFolder;
        internal ElnoRa.PathTextBox tbxExportPath;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxWriteDebugFile;
        #endregion

        #region Constructeurs

        public FormExportXML()
        {
            // Creates the components container here, and Dispose later releases it.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// WM_USER is the Win32 base for private window messages. The worker and this form must use
        /// the same offsets, 51 to 54.
        /// </summary>
        private const int WM_USER = 0x400;
        private const int WM_EXPORTXML_REPORT_ERROR_MSG = WM_USER + 51;
        private const int WM_EXPORTXML_PGB_INIT = WM_USER + 52;
        private const int WM_EXPORTXML_PGB_PERFORM_STEP = WM_USER + 53;
        private const int WM_EXPORTXML_REPORT_PGB_TEXT = WM_USER + 54;
        /// <summary>
        /// Holds the boxed byte values received since the last progress Initialize.
        /// ToArray(typeof(Byte)) relies on every element being a byte, so nothing of another type
        /// may be added.
        /// </summary>
        private ArrayList progressionBytes;
        /// <summary>
        /// Separate buffer for error text, so an error transfer never changes the progress bytes
        /// already collected.
        /// </summary>
        private ArrayList errorBytes;

        #region Traitement évènementiel
        #region Evènements
        /// <summary>
        /// Receives the full decoded progress text once per Finalise, never the partial bytes.
        /// </summary>
        internal event StringSendingHandler ProgressionMessageReport;
        internal event StringSendingHandler ErrorMessageReport;
        /// <summary>
        /// Carries the value taken from LParam of the init message, for example 120 when the worker
        /// posts LParam 120.
        /// </summary>
        internal event IntegerSendingHandler ProgressBarInitialize;
        internal event IntegerSendingHandler ProgressBarPerformStep;
        #endregion

        #region Délégués
        /// <summary>
        /// Internal, so only code in the same assembly can declare handlers of these types.
        /// </summary>
        internal delegate void StringSendingHandler(object sender, StringSendingEventArgs e);
        internal delegate void IntegerSendingHandler(object sender, IntegerSendingEventArgs e);
        #endregion

        /// <summary>
        /// Worker messages are handled here and then always passed on to base.WndProc, so the base
        /// form still sees them too.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Status and text locals are declared once for the whole switch, and each message case
            // assigns only its own pair.
            StringWMStatus strStatus;
            string progressionString;

            StringWMStatus errorStatus;
            string errorString;

            switch (m.Msg)
            {
                // Progress text arrives one byte per message. WParam holds a StringWMStatus value
                // and LParam holds the byte. The sender must post Initialize, then the SendByte
                // messages, then Finalise.
                case WM_EXPORTXML_REPORT_PGB_TEXT:

                    Type progresstype = typeof(ValvoNia.Base.Enums.StringWMStatus);
                    IntPtr progressMessage = m.WParam;

                    // WParam is turned into its decimal text and parsed as a number. An undefined
                    // number still parses and simply matches no case.
                    strStatus = (StringWMStatus)System.Enum.Parse(progresstype, progressMessage.ToString());

                    // Dispatches on the decoded status; LParam matters only for SendingString.
                    switch (strStatus)
                    {

                        case StringWMStatus.Initializing:
                            // A new buffer is created on each Initialize. Finalise or SendByte
                            // before the first Initialize finds a null list and throws.
                            this.progressionBytes = new System.Collections.ArrayList();
                            break;

                        case StringWMStatus.SendingString:
                            // A byte of value zero cannot be sent, because an LParam of zero is
                            // skipped.
                            if (m.LParam != IntPtr.Zero)
                            {
                                // Only the low 8 bits of LParam are kept as the byte.
                                this.progressionBytes.Add((byte)(IntPtr)m.LParam);
                            }
                            break;

                        case StringWMStatus.Ended:

                            // Finalise does not clear the buffer. A second Finalise raises the
                            // same text again.
                            byte[] bytes = (byte[])this.progressionBytes.ToArray(typeof(Byte));

                            // The bytes are read as UTF-8, so one character can span several
                            // messages. For example, "é" arrives as the bytes 0xC3 and 0xA9.
                            progressionString = System.Text.Encoding.UTF8.GetString(bytes);
                            RaiseProgressionMessageReportEvent(progressionString);

                            break;

                    }
                    break;

                // Error text uses the same Initialize / SendByte / Finalise protocol, but with its
                // own buffer. Progress text and error text can therefore be interleaved without
                // mixing.
                case WM_EXPORTXML_REPORT_ERROR_MSG:

                    Type errtype = typeof(ValvoNia.Base.Enums.StringWMStatus);
                    IntPtr errMessage = m.WParam;

                    errorStatus = (StringWMStatus)System.Enum.Parse(errtype, errMessage.ToString());

                    switch (errorStatus)
                    {

                        case StringWMStatus.Initializing:
                            this.errorBytes = new System.Collections.ArrayList();
                            break;

                        case StringWMStatus.SendingString:
                            if (m.LParam != IntPtr.Zero)
                            {
                                this.errorBytes.Add((byte)(IntPtr)m.LParam);
                            }
                            break;

                        case StringWMStatus.Ended:

                            // As with progress text, this buffer is null until the first error
                            // Initialize and keeps its bytes after Finalise.
                            byte[] bytes = (byte[])this.errorBytes.ToArray(typeof(Byte));

                            errorString = System.Text.Encoding.UTF8.GetString(bytes);
                            // The error text goes through its own event, so subscribers can show
                            // errors apart from progress.
                            RaiseErrorMessageReportEvent(errorString);

                            break;

                    }
                    break;



                // The maximum travels in LParam; WParam is not read for this message.
                case WM_EXPORTXML_PGB_INIT:
                    IntPtr initMessage = m.LParam;
                    // ToInt32 throws OverflowException on a 64-bit process if LParam is outside
                    // the int range.
                    int maximum = initMessage.ToInt32();
                    RaiseProgressBarInitializeEvent(maximum);
                    break;

                // LParam is forwarded as is to the step handlers. How the value is used is left to
                // the subscribers.
                case WM_EXPORTXML_PGB_PERFORM_STEP:
                    IntPtr prfMessage = m.LParam;
                    int l = prfMessage.ToInt32();
                    // Takes the same path as init: LParam is read as an int, then raised without a
                    // range check.
                    RaiseProgressBarPerformStepEvent(l);
                    break;
            }
            base.WndProc(ref m);
        }
        // Méthode nécessaire pour déclencher l'évènement
        private void RaiseProgressionMessageReportEvent(string progressionString)
        {
            // With no subscriber, the null-conditional call does nothing. An exception thrown by a
            // handler propagates back into WndProc, so base.WndProc is not reached for that
            // message.
            ProgressionMessageReport?.Invoke(this, new StringSendingEventArgs(progressionString));
        }
        // Méthode nécessaire pour déclencher l'évènement
        private void RaiseErrorMessageReportEvent(string errorString)
        {
            // Raised once per error Finalise, with sender set to this form.
            ErrorMessageReport?.Invoke(this, new StringSendingEventArgs(errorString));
        }
        // Méthode nécessaire pour déclencher l'évènement
        private void RaiseProgressBarInitializeEvent(int l)
        {
            // Subscribers get the raw int, so a negative or zero maximum reaches them unchanged.
            ProgressBarInitialize?.Invoke(this, new IntegerSendingEventArgs(l));
        }
        // Méthode nécessaire pour déclencher l'évènement
        private void RaiseProgressBarPerformStepEvent(int l)
        {
            ProgressBarPerformStep?.Invoke(this, new IntegerSendingEventArgs(l));
        }

        #endregion




        #region Method Dispose
        /// <summary>
        /// The designer container owns bsExportTypeCollection, so disposing the container also
        /// releases that binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, which is the finalizer path, managed components are left
            // alone and only the base class runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both paths, so the handle and the controls that FormMain owns are always
            // released by the base class.
            base.Dispose(disposing);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form

        // REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        // Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        // Ne la modifiez pas en utilisant l'éditeur de code.
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.gbxExport = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbxWriteDebugFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbxExportModelFolder = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbxExportPath = new ElnoRa.PathTextBox();
			this.lblSelectExportPath = new DevComponents.DotNetBar.LabelX();
			this.bsExportTypeCollection = new System.Windows.Forms.BindingSource(this.components);
			this.gbxModelExport = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbxExportSelection = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbxExportWholeModel = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.gbxExport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsExportTypeCollection)).BeginInit();
			this.gbxModelExport.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.gbxModelExport);
			this.pnlPrincipal.Controls.Add(this.gbxExport);
			this.pnlPrincipal.Size = new System.Drawing.Size(788, 144);
			// 
			// pnlPrincipal.Style
			// 
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(5, 201);
			this.stateBar.Size = new System.Drawing.Size(788, 44);
			// 
			// gbxExport
			// 
			this.gbxExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gbxExport.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbxExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gbxExport.Controls.Add(this.cbxWriteDebugFile);
			this.gbxExport.Controls.Add(this.cbxExportModelFolder);
			this.gbxExport.Controls.Add(this.tbxExportPath);
			this.gbxExport.Controls.Add(this.lblSelectExportPath);
			// 
			// 
			// 
			this.gbxExport.DisabledBackColor = System.Drawing.Color.Empty;
			this.gbxExport.Location = new System.Drawing.Point(217, 6);
			this.gbxExport.Name = "gbxExport";
			this.gbxExport.Size = new System.Drawing.Size(568, 125);
			// 
			// 
			// 
			this.gbxExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbxExport.Style.BackColorGradientAngle = 90;
			this.gbxExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbxExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxExport.Style.BorderBottomWidth = 1;
			this.gbxExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbxExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxExport.Style.BorderLeftWidth = 1;
			this.gbxExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxExport.Style.BorderRightWidth = 1;
			this.gbxExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxExport.Style.BorderTopWidth = 1;
			this.gbxExport.Style.CornerDiameter = 4;
			this.gbxExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbxExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gbxExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.gbxExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gbxExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbxExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gbxExport.TabIndex = 0;
			this.gbxExport.Text = "Exportation du projet";
			// 
			// cbxWriteDebugFile
			// 
			this.cbxWriteDebugFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbxWriteDebugFile.Location = new System.Drawing.Point(218, 78);
			this.cbxWriteDebugFile.Name = "cbxWriteDebugFile";
			this.cbxWriteDebugFile.Size = new System.Drawing.Size(299, 23);
			this.cbxWriteDebugFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.cbxWriteDebugFile.TabIndex = 5;
			this.cbxWriteDebugFile.Text = "Ecrire les infos de debug dans un fichier texte";
			// 
			// cbxExportModelFolder
			// 
			this.cbxExportModelFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbxExportModelFolder.Location = new System.Drawing.Point(218, 5);
			this.cbxExportModelFolder.Name = "cbxExportModelFolder";
			this.cbxExportModelFolder.Size = new System.Drawing.Size(338, 23);
			this.cbxExportModelFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.cbxExportModelFolder.TabIndex = 4;
			this.cbxExportModelFolder.Text = "Vérifier, et créer si non présent, le répertoire export des fichiers XML";
			// 
			// tbxExportPath
			// 
			this.tbxExportPath.BackgroundStyle.Class = "TextBoxBorder";
			this.tbxExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbxExportPath.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbxExportPath.Location = new System.Drawing.Point(218, 34);
			this.tbxExportPath.MandatoryField = false;
			this.tbxExportPath.Name = "tbxExportPath";
			this.tbxExportPath.ShowNewFolderButton = false;
			this.tbxExportPath.Size = new System.Drawing.Size(338, 19);
			this.tbxExportPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.tbxExportPath.TabIndex = 3;
			this.tbxExportPath.Text = "";
			// 
			// lblSelectExportPath
			// 
			// 
			// 
			// 
			this.lblSelectExportPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSelectExportPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectExportPath.Location = new System.Drawing.Point(12, 31);
			this.lblSelectExportPath.Name = "lblSelectExportPath";
			this.lblSelectExportPath.Size = new System.Drawing.Size(208, 23);
			this.lblSelectExportPath.TabIndex = 2;
			this.lblSelectExportPath.Text = "Retrouver les fichiers XML dans le répertoire :";
			// 
			// bsExportTypeCollection
			// 
			this.bsExportTypeCollection.DataSource = typeof(QuavoRio.ExportCAM3D.ExportTypeCollection);
			// 
			// gbxModelExport
			// 
			this.gbxModelExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gbxModelExport.CanvasColor = System.Drawing.SystemColors.Control;
			this.gbxModelExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.gbxModelExport.Controls.Add(this.cbxExportSelection);
			this.gbxModelExport.Controls.Add(this.cbxExportWholeModel);
			// 
			// 
			// 
			this.gbxModelExport.DisabledBackColor = System.Drawing.Color.Empty;
			this.gbxModelExport.Location = new System.Drawing.Point(3, 6);
			this.gbxModelExport.Name = "gbxModelExport";
			this.gbxModelExport.Size = new System.Drawing.Size(208, 125);
			// 
			// 
			// 
			this.gbxModelExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbxModelExport.Style.BackColorGradientAngle = 90;
			this.gbxModelExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbxModelExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxModelExport.Style.BorderBottomWidth = 1;
			this.gbxModelExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbxModelExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxModelExport.Style.BorderLeftWidth = 1;
			this.gbxModelExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxModelExport.Style.BorderRightWidth = 1;
			this.gbxModelExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbxModelExport.Style.BorderTopWidth = 1;
			this.gbxModelExport.Style.CornerDiameter = 4;
			this.gbxModelExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbxModelExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gbxModelExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.gbxModelExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gbxModelExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gbxModelExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gbxModelExport.TabIndex = 1;
			this.gbxModelExport.Text = "Model export";
			// 
			// cbxExportSelection
			// 
			this.cbxExportSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.cbxExportSelection.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cbxExportSelection.Location = new System.Drawing.Point(18, 50);
			this.cbxExportSelection.Name = "cbxExportSelection";
			this.cbxExportSelection.Size = new System.Drawing.Size(172, 23);
			this.cbxExportSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.cbxExportSelection.TabIndex = 1;
			this.cbxExportSelection.Text = "Modèle sélectionné";
			// 
			// cbxExportWholeModel
			// 
			this.cbxExportWholeModel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.cbxExportWholeModel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cbxExportWholeModel.Location = new System.Drawing.Point(18, 20);
			this.cbxExportWholeModel.Name = "cbxExportWholeModel";
			this.cbxExportWholeModel.Size = new System.Drawing.Size(172, 23);
			this.cbxExportWholeModel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.cbxExportWholeModel.TabIndex = 0;
			this.cbxExportWholeModel.Text = "Modèle entier";
			// 
			// FormExportXML
			// 
			((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(798, 247);
			this.Name = "FormExportXML";
			this.Text = "Export XML";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.gbxExport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsExportTypeCollection)).EndInit();
			this.gbxModelExport.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
