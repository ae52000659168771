using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
    {
    partial class FormImportPlate
        {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.BindingSource bsPrfMat;


        protected override void Dispose(bool disposing)
            {
            if(disposing)
                {
                if(components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
                        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
                        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
                        this.components = new System.ComponentModel.Container();
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportPlate));
                        this.dgvChoix = new ElnoRa.SP_DataGridViewX();
                        this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
                        this.tbThickness = new ElnoRa.SPTextBox();
                        this.tbShotblast = new ElnoRa.SPTextBox();
                        this.tbProject = new ElnoRa.SPTextBox();
                        this.tbStorage = new ElnoRa.SPTextBox();
                        this.tbMaterial = new ElnoRa.SPTextBox();
                        this.cbShotblast = new DevComponents.DotNetBar.Controls.CheckBoxX();
                        this.cbProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
                        this.cbStorage = new DevComponents.DotNetBar.Controls.CheckBoxX();
                        this.cbMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
                        this.cbThickness = new DevComponents.DotNetBar.Controls.CheckBoxX();
                        this.bsPrfMat = new System.Windows.Forms.BindingSource(this.components);
                        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
                        this.pnlPrincipal.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.dgvChoix)).BeginInit();
                        this.panelEx1.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.bsPrfMat)).BeginInit();
                        this.SuspendLayout();
                        // 
                        // stateBar
                        // 
                        this.stateBar.Location = new System.Drawing.Point(0, 515);
                        this.stateBar.Size = new System.Drawing.Size(780, 42);
                        // 
                        // pnlPrincipal
                        // 
                        this.pnlPrincipal.Controls.Add(this.dgvChoix);
                        this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Bottom;
                        this.pnlPrincipal.Location = new System.Drawing.Point(0, 76);
                        this.pnlPrincipal.Size = new System.Drawing.Size(780, 439);
                        this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
                        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Window;
                        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
                        this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
                        this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                        this.pnlPrincipal.Style.GradientAngle = 90;
                        // 
                        // dgvChoix
                        // 
                        this.dgvChoix.AllowUserToAddRows = false;
                        this.dgvChoix.AllowUserToDeleteRows = false;
                        this.dgvChoix.AllowUserToResizeRows = false;
                        this.dgvChoix.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
                        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                        this.dgvChoix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
                        this.dgvChoix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                        this.dgvChoix.OverSelection = false;
                        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                        dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
                        dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                        this.dgvChoix.DefaultCellStyle = dataGridViewCellStyle1;
                        this.dgvChoix.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.dgvChoix.EnableHeadersVisualStyles = false;
                        this.dgvChoix.EnableWaitAnim = false;
                        this.dgvChoix.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
                        this.dgvChoix.Location = new System.Drawing.Point(0, 0);
                        this.dgvChoix.Name = "dgvChoix";
                        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
                        dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
                        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                        this.dgvChoix.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
                        this.dgvChoix.RowHeadersVisible = false;
                        this.dgvChoix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                        this.dgvChoix.Size = new System.Drawing.Size(780, 439);
                        this.dgvChoix.TabIndex = 0;
                        // 
                        // panelEx1
                        // 
                        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
                        this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.panelEx1.Controls.Add(this.tbShotblast);
                        this.panelEx1.Controls.Add(this.tbProject);
                        this.panelEx1.Controls.Add(this.tbStorage);
                        this.panelEx1.Controls.Add(this.tbThickness);
                        this.panelEx1.Controls.Add(this.tbMaterial);
                        this.panelEx1.Controls.Add(this.cbShotblast);
                        this.panelEx1.Controls.Add(this.cbProject);
                        this.panelEx1.Controls.Add(this.cbStorage);
                        this.panelEx1.Controls.Add(this.cbMaterial);
                        this.panelEx1.Controls.Add(this.cbThickness);
                        this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
                        this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
                        this.panelEx1.Location = new System.Drawing.Point(0, 0);
                        this.panelEx1.Name = "panelEx1";
                        this.panelEx1.Size = new System.Drawing.Size(780, 70);
                        this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
                        this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.Window;
                        this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
                        this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                        this.panelEx1.Style.GradientAngle = 90;
                        this.panelEx1.TabIndex = 0;
                        // 
                        // tbThickness
                        // 
                        this.tbThickness.Border.Class = "TextBoxBorder";
                        this.tbThickness.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.tbThickness.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        this.tbThickness.DisabledBackColor = System.Drawing.Color.White;
                        this.tbThickness.FocusHighlightColor = System.Drawing.SystemColors.Window;
                        this.tbThickness.FocusHighlightEnabled = true;
                        this.tbThickness.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        this.tbThickness.Location = new System.Drawing.Point(12, 44);
                        this.tbThickness.Name = "tbThickness";
                        this.tbThickness.PreventEnterBeep = true;
                        this.tbThickness.Size = new System.Drawing.Size(124, 20);
                        this.tbThickness.TabIndex = 0;
                        // 
                        // tbShotblast
                        // 
                        this.tbShotblast.Border.Class = "TextBoxBorder";
                        this.tbShotblast.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.tbShotblast.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        this.tbShotblast.DisabledBackColor = System.Drawing.Color.White;
                        this.tbShotblast.FocusHighlightColor = System.Drawing.SystemColors.Window;
                        this.tbShotblast.FocusHighlightEnabled = true;
                        this.tbShotblast.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        this.tbShotblast.Location = new System.Drawing.Point(623, 44);
                        this.tbShotblast.Name = "tbShotblast";
                        this.tbShotblast.PreventEnterBeep = true;
                        this.tbShotblast.Size = new System.Drawing.Size(148, 20);
                        this.tbShotblast.TabIndex = 9;
                        // 
                        // tbProject
                        // 
                        this.tbProject.Border.Class = "TextBoxBorder";
                        this.tbProject.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.tbProject.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        this.tbProject.DisabledBackColor = System.Drawing.Color.White;
                        this.tbProject.FocusHighlightColor = System.Drawing.SystemColors.Window;
                        this.tbProject.FocusHighlightEnabled = true;
                        this.tbProject.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        this.tbProject.Location = new System.Drawing.Point(465, 44);
                        this.tbProject.Name = "tbProject";
                        this.tbProject.PreventEnterBeep = true;
                        this.tbProject.Size = new System.Drawing.Size(148, 20);
                        this.tbProject.TabIndex = 7;
                        // 
                        // tbStorage
                        // 
                        this.tbStorage.Border.Class = "TextBoxBorder";
                        this.tbStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.tbStorage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        this.tbStorage.DisabledBackColor = System.Drawing.Color.White;
                        this.tbStorage.FocusHighlightColor = System.Drawing.SystemColors.Window;
                        this.tbStorage.FocusHighlightEnabled = true;
                        this.tbStorage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        this.tbStorage.Location = new System.Drawing.Point(307, 44);
                        this.tbStorage.Name = "tbStorage";
                        this.tbStorage.PreventEnterBeep = true;
                        this.tbStorage.Size = new System.Drawing.Size(148, 20);
                        this.tbStorage.TabIndex = 5;
                        // 
                        // tbMaterial
                        // 
                        this.tbMaterial.Border.Class = "TextBoxBorder";
                        this.tbMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.tbMaterial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        this.tbMaterial.DisabledBackColor = System.Drawing.Color.White;
                        this.tbMaterial.FocusHighlightColor = System.Drawing.SystemColors.Window;
                        this.tbMaterial.FocusHighlightEnabled = true;
                        this.tbMaterial.Font = new System.Drawing.Font("Segoe UI", 8.25F);
                        this.tbMaterial.Location = new System.Drawing.Point(149, 44);
                        this.tbMaterial.Name = "tbMaterial";
                        this.tbMaterial.PreventEnterBeep = true;
                        this.tbMaterial.Size = new System.Drawing.Size(148, 20);
                        this.tbMaterial.TabIndex = 3;
                        // 
                        // cbShotblast
                        // 
                        this.cbShotblast.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.cbShotblast.Location = new System.Drawing.Point(623, 12);
                        this.cbShotblast.Name = "cbShotblast";
                        this.cbShotblast.Size = new System.Drawing.Size(148, 23);
                        this.cbShotblast.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.cbShotblast.TabIndex = 8;
                        this.cbShotblast.Text = "Shotblast";
                        // 
                        // cbProject
                        // 
                        this.cbProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.cbProject.Location = new System.Drawing.Point(465, 12);
                        this.cbProject.Name = "cbProject";
                        this.cbProject.Size = new System.Drawing.Size(148, 23);
                        this.cbProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.cbProject.TabIndex = 6;
                        this.cbProject.Text = "Project";
                        // 
                        // cbStorage
                        // 
                        this.cbStorage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.cbStorage.Location = new System.Drawing.Point(307, 12);
                        this.cbStorage.Name = "cbStorage";
                        this.cbStorage.Size = new System.Drawing.Size(148, 23);
                        this.cbStorage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.cbStorage.TabIndex = 4;
                        this.cbStorage.Text = "Storage";
                        // 
                        // cbMaterial
                        // 
                        this.cbMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.cbMaterial.Location = new System.Drawing.Point(149, 12);
                        this.cbMaterial.Name = "cbMaterial";
                        this.cbMaterial.Size = new System.Drawing.Size(148, 23);
                        this.cbMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.cbMaterial.TabIndex = 2;
                        this.cbMaterial.Text = "Material";
                        // 
                        // cbThickness
                        // 
                        this.cbThickness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                        this.cbThickness.Location = new System.Drawing.Point(12, 12);
                        this.cbThickness.Name = "cbThickness";
                        this.cbThickness.Size = new System.Drawing.Size(124, 23);
                        this.cbThickness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                        this.cbThickness.TabIndex = 1;
                        this.cbThickness.Text = "Thickness";
                        // 
                        // bsPrfMat
                        // 
                        this.bsPrfMat.DataSource = typeof(PrfMatLen);
                        // 
                        // FormImportPlate
                        // 
                        this.ClientSize = new System.Drawing.Size(780, 557);
                        this.Controls.Add(this.panelEx1);
                        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                        this.Name = "FormImportPlate";
                        this.Text = "Choix des prfiles  importer par matire/paisseur";
                        this.Controls.SetChildIndex(this.stateBar, 0);
                        this.Controls.SetChildIndex(this.pnlPrincipal, 0);
                        this.Controls.SetChildIndex(this.panelEx1, 0);
                        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
                        this.pnlPrincipal.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.dgvChoix)).EndInit();
                        this.panelEx1.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.bsPrfMat)).EndInit();
                        this.ResumeLayout(false);

                    }

        public SP_DataGridViewX dgvChoix;
        private PanelEx panelEx1;
        public SPTextBox tbThickness;
        public SPTextBox tbShotblast;
        public SPTextBox tbProject;
        public SPTextBox tbStorage;
        public SPTextBox tbMaterial;
        public CheckBoxX cbShotblast;
        public CheckBoxX cbProject;
        public CheckBoxX cbStorage;
        public CheckBoxX cbMaterial;
        public CheckBoxX cbThickness;
        }
    }
