/*
 * Builds a small modal dialog from one designer layout, set up by one of two constructors: a
 * translated message with OK and Cancel, or a read-only multi-line log with a single close button.
 * Escape and Enter are sent through the buttons' RaiseClick, so keyboard and mouse reach the same
 * click handlers. Each handler sets DialogResult and closes the form.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using Jalvavel.Forms.Base.WA;

    /// <summary>
    /// Dialog that either shows a titled short message with OK/Cancel, or a read-only import log
    /// with only a close button; the result is returned through DialogResult.
    /// </summary>
    public class FormLogImport : WaSpOffice2007Form
    {
        private IContainer components;
        public Bar barBtnAction;
        private PictureBox picTypeValidation;
        /// <summary>
        /// Public, so code outside the form can reach the buttons, the bar and the text box.
        /// </summary>
        public ButtonItem btnOk;
        public ButtonItem btnCancel;
        private PanelEx mainPanel;
        private LabelX lblText1;
        public SPTextBox textBoxX1;

        public FormLogImport(string message, string title, bool trad = true)
        {
            // InitializeComponent must run first because it creates the controls; setting their
            // text before it would dereference null fields.
            this.InitializeComponent();
            // trad only governs the title and message; the button labels are always translated.
            this.Text = trad ? Traduction.TradWord(title) : title;
            this.lblText1.Text = trad ? Traduction.TradWord(message) : message;
            this.btnCancel.Text = Traduction.TradWord("Annuler");
            this.btnOk.Text = Traduction.TradWord("Ok");
            this.KeyDown += new KeyEventHandler(this.FormLogImport_KeyDown);
        }

        /// <summary>
        /// Log mode: OK is hidden, so closing always yields Cancel; the larger 1000x600 size and
        /// smaller font leave room for many lines.
        /// </summary>
        public FormLogImport(string[] message)
        {
            this.InitializeComponent();
            FormLogImport formLogImport = this;
            // The title is blanked so the designer's default caption, the class name, is not
            // shown.
            formLogImport.Text = string.Empty;
            formLogImport.btnOk.Visible = false;
            formLogImport.btnCancel.Text = Traduction.TradWord("Fermer sans intégrer");
            formLogImport.KeyDown += new KeyEventHandler(this.FormLogImport_KeyDown);
            // These sizes replace the designer's 502x418 client size; the text box is anchored on
            // all sides, so it grows with the form while the bar stays docked at the bottom.
            formLogImport.Height = 600;
            formLogImport.Width = 1000;
            formLogImport.MaximizeBox = true;
            formLogImport.StartPosition = FormStartPosition.CenterScreen;
            formLogImport.textBoxX1.Font = new Font("arial", 9f, FontStyle.Regular);
            // Each array element becomes one line of the multiline box; the log text is not
            // translated.
            formLogImport.textBoxX1.Lines = message;
        }

        private void FormLogImport_KeyDown(object sender, KeyEventArgs e)
        {
            // btnCancel is visible in both modes, so Escape always closes with Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key stops the focused text box from also receiving Escape or
                // Enter.
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.btnCancel.RaiseClick();
            }
            else
            {
                // Enter calls btnOk.RaiseClick only when the button is shown (not in log mode).
                if (e.KeyCode != Keys.Return || !this.btnOk.Visible)
                    return;
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.btnOk.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check stops Dispose from failing when components was never created, as
            // InitializeComponent here does not assign it.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is false, so the window has no title-bar close button. The bar is added last,
        /// so it docks at the bottom before mainPanel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormLogImport));
            this.barBtnAction = new Bar();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.picTypeValidation = new PictureBox();
            this.mainPanel = new PanelEx();
            this.textBoxX1 = new SPTextBox();
            this.lblText1 = new LabelX();
            ((ISupportInitialize) this.barBtnAction).BeginInit();
            ((ISupportInitialize) this.picTypeValidation).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.barBtnAction.BarType = eBarType.StatusBar;
            this.barBtnAction.ItemSpacing = 15;
            this.barBtnAction.Location = new Point(0, 374);
            this.barBtnAction.Margin = new Padding(4, 5, 4, 5);
            this.barBtnAction.Name = "barBtnAction";
            this.barBtnAction.Size = new Size(502, 44);
            this.barBtnAction.Stretch = true;
            this.barBtnAction.Style = eDotNetBarStyle.StyleManagerControlled;
            this.barBtnAction.TabIndex = 12;
            this.barBtnAction.Dock = DockStyle.Bottom;
            this.barBtnAction.Font = new Font("Verdana", 9f);
            this.barBtnAction.IsMaximized = false;
            this.barBtnAction.Items.AddRange(new BaseItem[2]
            {
                this.btnOk,
                this.btnCancel
            });
            this.barBtnAction.TabStop = false;
            this.barBtnAction.Text = "barBtnAction";
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = (Icon) resources.GetObject("btnOk.Icon");
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk_WasEnTetePourIntegrerUneListeEnCopieur";
            this.btnOk.Text = "Intégrer";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (Icon) resources.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.picTypeValidation.BackgroundImage = (Image) resources.GetObject("picTypeValidation.BackgroundImage");
            this.picTypeValidation.BackgroundImageLayout = ImageLayout.Stretch;
            this.picTypeValidation.Location = new Point(25, 17);
            this.picTypeValidation.Name = "picTypeValidation";
            this.picTypeValidation.Size = new Size(48, 48);
            this.picTypeValidation.TabIndex = 14;
            this.picTypeValidation.TabStop = false;
            this.mainPanel.CanvasColor = SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.textBoxX1);
            this.mainPanel.Controls.Add(this.picTypeValidation);
            this.mainPanel.Controls.Add(this.lblText1);
            this.mainPanel.DisabledBackColor = Color.Empty;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(502, 374);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 15;
            this.textBoxX1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = eCornerType.Square;
            this.textBoxX1.DisabledBackColor = Color.White;
            this.textBoxX1.Font = new Font("calibri", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.textBoxX1.FocusHighlightColor = SystemColors.Control;
            this.textBoxX1.FocusHighlightEnabled = true;
            this.textBoxX1.Location = new Point(12, 71);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.ReadOnly = true;
            this.textBoxX1.ScrollBars = ScrollBars.Vertical;
            this.textBoxX1.Size = new Size(478, 284);
            this.textBoxX1.TabIndex = 15;
            this.lblText1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblText1.Location = new Point(98, 17);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new Size(369, 48);
            this.lblText1.TabIndex = 13;
            this.lblText1.WordWrap = true;
            this.ClientSize = new Size(502, 418);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.barBtnAction);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = nameof (FormLogImport);
            this.Text = nameof (FormLogImport);
            ((ISupportInitialize) this.barBtnAction).EndInit();
            ((ISupportInitialize) this.picTypeValidation).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
