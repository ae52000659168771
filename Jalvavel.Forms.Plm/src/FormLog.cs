/*
 * Shows a read-only block of text in a fixed-size dialog with OK and Exporter buttons.
 * FormLogManager sets the caption and text when it is constructed, which relies on the base class
 * having created Form already. It attaches the button and key handlers in HandleEvents and removes
 * the same three in UnhandleEvents. OK or Enter closes the dialog through the manager, and
 * Exporter saves the text to a temporary file and opens it.
 */
using Variables = ValvoNia.Base.Variables;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Read-only report dialog; the text is set by FormLogManager.
    /// </summary>
    public class FormLog : SpOffice2007Form
    {
        #region Fields
        /// <summary>
        /// InitializeComponent never assigns this, so it can stay null, which is why Dispose checks
        /// it before disposing.
        /// </summary>
        private IContainer components;
        internal PanelEx panelEx4;
        /// <summary>
        /// The controls are internal so that FormLogManager, in the same assembly, can set the text
        /// and hook up the buttons.
        /// </summary>
        internal SPTextBox rtbCompteRendu;
        internal Bar bar1;
        internal ButtonItem btnOk;
        internal ButtonItem btnLog;
        #endregion

        #region Constructors
        public FormLog()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Methods
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Disables the caption close button once the form is visible, so OK or Enter is the
            // way out.
            this.CloseEnabled = false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The layout sizes add up: the fill-docked panel takes 280 of the 324-pixel client height
        /// and the bottom-docked bar takes the other 44, both 560 wide.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager rm = new ComponentResourceManager(typeof(FormLog));
            this.panelEx4 = new PanelEx();
            this.rtbCompteRendu = new SPTextBox();
            this.bar1 = new Bar();
            this.btnOk = new ButtonItem();
            this.btnLog = new ButtonItem();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx4.Controls.Add(this.rtbCompteRendu);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new Size(560, 280);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx4.Style.Border = eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 9;
            this.rtbCompteRendu.BackColor = Color.White;
            this.rtbCompteRendu.Border.Class = "TextBoxBorder";
            this.rtbCompteRendu.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rtbCompteRendu.DisabledBackColor = System.Drawing.Color.White;
            this.rtbCompteRendu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbCompteRendu.ForeColor = System.Drawing.Color.Black;
            this.rtbCompteRendu.Location = new System.Drawing.Point(0, 0);
            this.rtbCompteRendu.Multiline = true;
            this.rtbCompteRendu.Name = "rtbCompteRendu";
            this.rtbCompteRendu.ReadOnly = true;
            this.rtbCompteRendu.ScrollBars = ScrollBars.Vertical;
            this.rtbCompteRendu.Size = new Size(560, 280);
            this.rtbCompteRendu.TabIndex = 9;
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = eBarType.StatusBar;
            this.bar1.Dock = DockStyle.Bottom;
            this.bar1.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new BaseItem[]
            {
                this.btnOk,
                this.btnLog
            });
            this.bar1.Location = new System.Drawing.Point(0, 280);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new Size(560, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 10;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon)rm.GetObject("btnOk.Icon");
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnLog.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnLog.Icon = (Icon)rm.GetObject("btnExcel.Icon");
            this.btnLog.Name = "btnPDF";
            this.btnLog.Text = "Exporter";
            this.ClientSize = new Size(560, 324);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)rm.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormLog";
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    public class FormLogManager : FormManager<FormLog>
    {
        #region Fields
        /// <summary>
        /// The full path is built once in the constructor and reused on every export click.
        /// </summary>
        private string filename;
        #endregion

        #region Constructors
        public FormLogManager(string message, string caption, string filename)
        {
            this.Form.Text = caption;
            this.Form.rtbCompteRendu.Text = message;
            // The name is joined with a backslash rather than Path.Combine, so it must be a bare
            // file name.
            this.filename = Variables.TempDirectory + @"\" + filename;
        }
        #endregion
        #region Methods
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnLog.Click += this.btnLog_Click;
            this.Form.btnOk.Click += this.btnOk_Click;
            this.Form.KeyDown += this.FormLog_KeyDown;
        }
        /// <summary>
        /// Mirrors HandleEvents, so each handler attached there is removed again.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnLog.Click -= this.btnLog_Click;
            this.Form.btnOk.Click -= this.btnOk_Click;
            this.Form.KeyDown -= this.FormLog_KeyDown;
        }
        #endregion

        #region Event Handling
        private void FormLog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Enter or Ctrl+Enter does not close the dialog.
            // This catches Enter only because the form sets KeyPreview.
            if (e.KeyData == Keys.Return)
            {
                // Going through RaiseClick sends Enter into the same btnOk_Click handler that a
                // mouse click uses.
                this.Form.btnOk.RaiseClick();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnLog_Click(object sender, EventArgs e)
        {
            // Overwrites any existing file of the same name in the temporary folder; an unwritable
            // path or locked file throws here.
            File.WriteAllText(this.filename, this.Form.rtbCompteRendu.Text);

            // The shell is asked to open the file only when it is actually on disk.
            if (File.Exists(this.filename))
            {
                // Starting with just a file name, and shell execute being on by default in .NET
                // Framework, opens the report in whatever viewer is registered for its extension.
                Process.Start(new ProcessStartInfo
                {
                    FileName = this.filename
                });
            }
        }
        #endregion
    }
}
