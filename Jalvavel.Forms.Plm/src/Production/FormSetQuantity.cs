/*
 * A small borderless dialog that asks for a quantity for one named item, optionally capped by a
 * maximum. The constructor fills the read-only name box, sets the limit and picks the starting
 * value. The caller reads Quantity after OK. Enter and Escape press OK and Cancel, and label texts
 * pass through Traduction.TradWord.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using System.Drawing;

using System.Resources;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
    public class FormSetQuantity : Form
    {
        #region Fields

        /// <summary>
        /// Starts at 1 to match the designer's limit and "(max:1)" label, so passing a maximum of 1
        /// leaves both as designed; it is also the default starting quantity.
        /// </summary>
        private int maxQuantity = 1;

        #endregion Fields

        #region Constructors

        public FormSetQuantity()
        {
            InitializeComponent();
            lblType.Text = Traduction.TradWord(lblType.Text);
            lblQuantity.Text = Traduction.TradWord(lblQuantity.Text);
        }

        /// <summary>
        /// The limit is set before the starting value is assigned. With no current quantity the
        /// value equals the limit, e.g. maximum 5 gives 5, while maximum 0 gives 999999.
        /// </summary>
        public FormSetQuantity(string name, int maxQuantity, int? currentQuantity = null) : this()
        {
            MaxQuantity = maxQuantity;
            ItemName = name;
            iiQuantity.Value = ((currentQuantity == null) ? this.maxQuantity : (int)currentQuantity);
        }

        #endregion Constructors

        #region Setter / Getter

        public int Quantity
        {
            get => iiQuantity.Value;
            set { iiQuantity.Value = value; }
        }

        private string ItemName { set => tbName.Text = value; }

        /// <summary>
        /// Returns early on an unchanged value. A positive value shows the label and caps the input
        /// there. Zero or a negative value hides the label and uses 999999 as the cap.
        /// </summary>
        private int MaxQuantity
        {
            set
            {
                if (maxQuantity != value)
                {
                    if (value > 0)
                    {
                        lblMax.Visible = true;
                        lblMax.Text = string.Format("(max:{0})", value);
                        iiQuantity.MaxValue = value;
                        maxQuantity = value;
                    }
                    else
                    {
                        lblMax.Visible = false;
                        iiQuantity.MaxValue = 999999;
                        maxQuantity = 999999;
                    }              
                }
            }
        }

        public string LblType
        {
            set => lblType.Text = Traduction.TradWord(value);
        }

        #endregion Setter / Getter

        #region buttonEvents

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns that result.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion buttonEvents

        #region keypressevent

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the child controls do. Comparing KeyData
        /// means only Enter and Escape pressed without modifiers are handled.
        /// </summary>
        private void FormSetQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                btnOk.RaiseClick();
            }
            else if (e.KeyData == Keys.Escape)
            {
                btnCancel.RaiseClick();
            }
        }

        #endregion keypressevent

        #region FixForVisibility

        /// <summary>
        /// Puts the caret in the quantity input as soon as the dialog appears, so typing goes
        /// there.
        /// </summary>
        private void FormSetQuantity_Shown(object sender, System.EventArgs e)
        {
            this.iiQuantity.Focus();
            this.Refresh();
        }

        #endregion FixForVisibility

        #region Designer

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar;
        private DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.ButtonItem btnCancel;
        private DevComponents.DotNetBar.PanelEx panelExType;
        private DevComponents.DotNetBar.LabelX lblMax;
        protected ElnoRa.SpIntegerInput iiQuantity;
        private DevComponents.DotNetBar.PanelEx panelExConteneur;
        private DevComponents.DotNetBar.LabelX lblQuantity;
        private ElnoRa.SPTextBox tbName;
        protected DevComponents.DotNetBar.LabelX lblType;

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetQuantity));
            this.bar = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelExType = new DevComponents.DotNetBar.PanelEx();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.tbName = new ElnoRa.SPTextBox();
            this.lblType = new DevComponents.DotNetBar.LabelX();
            this.panelExConteneur = new DevComponents.DotNetBar.PanelEx();
            this.lblMax = new DevComponents.DotNetBar.LabelX();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.bar)).BeginInit();
            this.panelExType.SuspendLayout();
            this.panelExConteneur.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // bar
            // 
            this.bar.AntiAlias = true;
            this.bar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.bar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.bar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar.Location = new System.Drawing.Point(1, 0);
            this.bar.Name = "bar";
            this.bar.Size = new System.Drawing.Size(299, 42);
            this.bar.Stretch = true;
            this.bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.bar.TabIndex = 0;
            this.bar.TabStop = false;
            this.bar.Text = "bar2";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelExType
            // 
            this.panelExType.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.panelExType.Controls.Add(this.lblType);
            this.panelExType.Controls.Add(this.lblQuantity);
            this.panelExType.Controls.Add(this.tbName);
            this.panelExType.Controls.Add(this.panelExConteneur);
            this.panelExType.Controls.Add(this.lblMax);
            this.panelExType.Controls.Add(this.iiQuantity);
            this.panelExType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExType.Location = new System.Drawing.Point(0, 0);
            this.panelExType.Name = "panelExType";
            this.panelExType.Size = new System.Drawing.Size(301, 100);
            this.panelExType.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExType.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExType.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExType.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExType.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExType.Style.CornerDiameter = 5;
            this.panelExType.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExType.Style.GradientAngle = 90;
            this.panelExType.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblType.Location = new System.Drawing.Point(6, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(85, 23);
            this.lblType.TabIndex = 5;
            // 
            // tbName
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.Location = new System.Drawing.Point(97, 7);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(197, 20);
            this.tbName.TabIndex = 6;
            this.tbName.Text = "Doublures";
            this.tbName.ReadOnly = true;
            // 
            // panelExConteneur
            // 
            this.panelExConteneur.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExConteneur.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.panelExConteneur.Controls.Add(this.bar);
            this.panelExConteneur.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExConteneur.Location = new System.Drawing.Point(0, 57);
            this.panelExConteneur.Name = "panelExConteneur";
            this.panelExConteneur.Padding = new System.Windows.Forms.Padding(1);
            this.panelExConteneur.Size = new System.Drawing.Size(301, 43);
            this.panelExConteneur.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExConteneur.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExConteneur.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExConteneur.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExConteneur.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExConteneur.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExConteneur.Style.GradientAngle = 90;
            this.panelExConteneur.TabIndex = 3;
            this.panelExConteneur.Text = "Quantité à produire :";
            // 
            // lblMax
            // 
            this.lblMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax.Location = new System.Drawing.Point(204, 31);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(54, 23);
            this.lblMax.TabIndex = 2;
            this.lblMax.Text = "(max:1)";
            // 
            // iiQuantity
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.Location = new System.Drawing.Point(97, 33);
            this.iiQuantity.MaxValue = 1;
            this.iiQuantity.MinValue = 1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(101, 20);
            this.iiQuantity.TabIndex = 1;
            this.iiQuantity.Value = 1;
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(6, 31);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(85, 23);
            this.lblQuantity.TabIndex = 7;
            this.lblQuantity.Text = "Quantité:";
            // 
            // FormSetQuantity
            // 
            this.ClientSize = new System.Drawing.Size(301, 100);
            this.ControlBox = false;
            this.Controls.Add(this.panelExType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormSetQuantity";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSetQuantity";
            this.Shown += new System.EventHandler(this.FormSetQuantity_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSetQuantity_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bar)).EndInit();
            this.panelExType.ResumeLayout(false);
            this.panelExConteneur.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
