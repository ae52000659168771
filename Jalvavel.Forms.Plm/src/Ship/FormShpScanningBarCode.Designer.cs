using ElnoRa;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormShpScanningBarCode : FormBase
    {
        private IContainer components = null;

        public FormShpScanningBarCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.bar1 != null) { this.bar1.Dispose(); this.bar1 = null; }
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            this.CloseEnabled = false;
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShpScanningBarCode));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.rcf = new DevComponents.DotNetBar.PanelEx();
            this.pnlComposition = new DevComponents.DotNetBar.PanelEx();
            this.dgvComposition = new ElnoRa.SP_DataGridView();
            this.rcg = new DevComponents.DotNetBar.LabelX();
            this.tbxBarCode = new ElnoRa.SPTextBox();
            this.bsDetTable = new System.Windows.Forms.BindingSource(this.components);
            this.btnBarCodeInput = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.rcf.SuspendLayout();
            this.pnlComposition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetTable)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "Control Bar";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Calibri", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar1.Location = new System.Drawing.Point(0, 515);
            this.bar1.Name = "Control Bar";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(780, 42);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "Control Bar";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            // 
            // rcf
            // 
            this.rcf.CanvasColor = System.Drawing.SystemColors.Control;
            this.rcf.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rcf.Controls.Add(this.pnlComposition);
            this.rcf.Controls.Add(this.btnBarCodeInput);
            this.rcf.Controls.Add(this.rcg);
            this.rcf.Controls.Add(this.tbxBarCode);
            this.rcf.DisabledBackColor = System.Drawing.Color.Empty;
            this.rcf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcf.Location = new System.Drawing.Point(0, 0);
            this.rcf.Name = "rcf";
            this.rcf.Size = new System.Drawing.Size(780, 515);
            // 
            // 
            // 
            this.rcf.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rcf.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rcf.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.rcf.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.rcf.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rcf.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rcf.Style.GradientAngle = 90;
            this.rcf.TabIndex = 0;
            // 
            // pnlComposition
            // 
            this.pnlComposition.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlComposition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlComposition.Controls.Add(this.dgvComposition);
            this.pnlComposition.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlComposition.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlComposition.Location = new System.Drawing.Point(0, 123);
            this.pnlComposition.Name = "pnlComposition";
            this.pnlComposition.Size = new System.Drawing.Size(780, 392);
            // 
            // 
            // 
            this.pnlComposition.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlComposition.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlComposition.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlComposition.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlComposition.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlComposition.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlComposition.Style.GradientAngle = 90;
            this.pnlComposition.TabIndex = 25;
            // 
            // dgvComposition
            // 
            this.dgvComposition.AllowExpandButtons = false;
            this.dgvComposition.AllowUserToAddRows = false;
            this.dgvComposition.AllowUserToChangeEditGrid = true;
            this.dgvComposition.AllowUserToDeleteRows = false;
            this.dgvComposition.AllowUserToResizeColumns = true;
            this.dgvComposition.AllowUserToResizeRows = false;
            this.dgvComposition.AutoGenerateColumns = false;
            this.dgvComposition.BackgroundColor = System.Drawing.Color.White;
            this.dgvComposition.CanEditGrid = false;
            this.dgvComposition.CanShowToolBar = true;
            this.dgvComposition.ColumnHeaderVisible = true;
            this.dgvComposition.DataMember = "";
            this.dgvComposition.DataSource = this.bsDetTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComposition.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComposition.EditGrid = false;
            this.dgvComposition.EnableButtonNewInBar = true;
            this.dgvComposition.EnableButtonSupprInBar = true;
            this.dgvComposition.EnableWaitAnim = false;
            this.dgvComposition.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvComposition.Location = new System.Drawing.Point(0, 0);
            this.dgvComposition.Margin = new System.Windows.Forms.Padding(4);
            this.dgvComposition.MultiSelect = true;
            this.dgvComposition.Name = "dgvComposition";
            this.dgvComposition.RowHeadersVisible = true;
            this.dgvComposition.SaveConfig = true;
            this.dgvComposition.ShowColumnContextMenu = true;
            this.dgvComposition.ShowToolBar = false;
            this.dgvComposition.Size = new System.Drawing.Size(780, 392);
            this.dgvComposition.SortString = null;
            this.dgvComposition.SupportFiltering = false;
            this.dgvComposition.TabIndex = 0;
            this.dgvComposition.VirtualMode = false;
            // 
            // rcg
            // 
            this.rcg.AutoSize = true;
            // 
            // 
            // 
            this.rcg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rcg.Location = new System.Drawing.Point(52, 44);
            this.rcg.Name = "rcg";
            this.rcg.Size = new System.Drawing.Size(57, 15);
            this.rcg.TabIndex = 0;
            this.rcg.Text = "Code barre :";
            // 
            // tbxBarCode
            // 
            this.tbxBarCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            // 
            // 
            // 
            this.tbxBarCode.Border.Class = "TextBoxBorder";
            this.tbxBarCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxBarCode.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxBarCode.Location = new System.Drawing.Point(158, 37);
            this.tbxBarCode.MaxLength = 38;
            this.tbxBarCode.Name = "tbxBarCode";
            this.tbxBarCode.ReadOnly = true;
            this.tbxBarCode.Size = new System.Drawing.Size(498, 29);
            this.tbxBarCode.TabIndex = 1;
            this.tbxBarCode.Text = "";
            // 
            // bsDetTable
            // 
            this.bsDetTable.AllowNew = false;
            // 
            // btnBarCodeInput
            // 
            this.btnBarCodeInput.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBarCodeInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBarCodeInput.AutoCheckOnClick = true;
            this.btnBarCodeInput.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBarCodeInput.Image = ((System.Drawing.Image)(resources.GetObject("btnBarCodeInput.Image1")));
            this.btnBarCodeInput.Location = new System.Drawing.Point(678, 19);
            this.btnBarCodeInput.Name = "btnBarCodeInput";
            this.btnBarCodeInput.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F12);
            this.btnBarCodeInput.Size = new System.Drawing.Size(80, 64);
            this.btnBarCodeInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnBarCodeInput.TabIndex = 2;
            this.btnBarCodeInput.Tooltip = "Saisie du code barre (F12)";
            this.btnBarCodeInput.TabStop = false;
            // 
            // FormShpScanningBarCode
            // 
            this.ClientSize = new System.Drawing.Size(780, 557);
            this.Controls.Add(this.rcf);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.HelpId = 117;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(1400, 800);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "FormShpScanningBarCode";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colisage par code barres pour packing liste ";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.rcf.ResumeLayout(false);
            this.rcf.PerformLayout();
            this.pnlComposition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelEx rcf;
        private DevComponents.DotNetBar.LabelX rcg;
        internal SPTextBox tbxBarCode;
        internal DevComponents.DotNetBar.ButtonX btnBarCodeInput;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.PanelEx pnlComposition;
        internal SP_DataGridView dgvComposition;
        internal BindingSource bsDetTable;
    }
}
