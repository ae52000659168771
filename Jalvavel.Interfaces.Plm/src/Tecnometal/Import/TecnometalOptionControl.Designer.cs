using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Plm.Tecnometal.Import
{
    partial class  TecnometalOptionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblQuantityAssembly = new DevComponents.DotNetBar.LabelX();
            this.chbQuantityAssembly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.spTextBox1 = new ElnoRa.SPTextBox();
            this.lblPrefix = new DevComponents.DotNetBar.LabelX();
            this.lblDeleteMark = new DevComponents.DotNetBar.LabelX();
            this.checkBoxDeleteMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);

            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.lblQuantityAssembly);
            this.groupPanel1.Controls.Add(this.chbQuantityAssembly);
            this.groupPanel1.Controls.Add(this.spTextBox1);
            this.groupPanel1.Controls.Add(this.lblPrefix);
            this.groupPanel1.Controls.Add(this.lblDeleteMark);
            this.groupPanel1.Controls.Add(this.checkBoxDeleteMark);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(413, 215);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 4;
            this.groupPanel1.Text = Language.IMPORT_TECNOMETAL;
            // 
            // lblQuantityAssembly
            // 
            this.lblQuantityAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantityAssembly.Location = new System.Drawing.Point(23, 88);
            this.lblQuantityAssembly.Name = "labelX2";
            this.lblQuantityAssembly.Size = new System.Drawing.Size(163, 23);
            this.lblQuantityAssembly.TabIndex = 5;
            this.lblQuantityAssembly.Text = Language.TECNOMETAL_QUANTITY_ASSEMBLY;

            // 
            // chbQuantityAssembly
            // 
            this.chbQuantityAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbQuantityAssembly.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "QuantityAssembly", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbQuantityAssembly.Location = new System.Drawing.Point(228, 88);
            this.chbQuantityAssembly.Name = "checkBoxX1";
            this.chbQuantityAssembly.Size = new System.Drawing.Size(19, 23);
            this.chbQuantityAssembly.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbQuantityAssembly.TabIndex = 4;
            // 
            // spTextBox1
            // 
            this.spTextBox1.Border.Class = "TextBoxBorder";
            this.spTextBox1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Prefix", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spTextBox1.DisabledBackColor = System.Drawing.Color.White;
            this.spTextBox1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.spTextBox1.FocusHighlightEnabled = true;
            this.spTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spTextBox1.Location = new System.Drawing.Point(114, 53);
            this.spTextBox1.MaxLength = 16;
            this.spTextBox1.Name = "spTextBox1";
            this.spTextBox1.PreventEnterBeep = true;
            this.spTextBox1.Size = new System.Drawing.Size(133, 20);
            this.spTextBox1.TabIndex = 3;
            // 
            // lblPrefix
            // 
            this.lblPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrefix.Location = new System.Drawing.Point(23, 50);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(75, 23);
            this.lblPrefix.TabIndex = 2;
            this.lblPrefix.Text = Language.MACHINEIMPORT_PREFIXE;
            // 
            // lblDeleteMark
            // 
            this.lblDeleteMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeleteMark.Location = new System.Drawing.Point(23, 21);
            this.lblDeleteMark.Name = "lblDeleteMark";
            this.lblDeleteMark.Size = new System.Drawing.Size(163, 23);
            this.lblDeleteMark.TabIndex = 0;
            this.lblDeleteMark.Text = Language.TECNOMETAL_SUPPRESSION_MARQUE;
            // 
            // checkBoxDeleteMark
            // 
            checkBoxDeleteMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxDeleteMark.DataBindings.Add(new System.Windows.Forms.Binding("CheckValue", this.bsOptions, "DeleteMark", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxDeleteMark.Location = new System.Drawing.Point(229, 21);
            this.checkBoxDeleteMark.Name = "chkDeleteMark";
            this.checkBoxDeleteMark.Size = new System.Drawing.Size(19, 23);
            this.checkBoxDeleteMark.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxDeleteMark.TabIndex = 1;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Tecnometal.Import.ImportOptions);
            // 
            // TecnometalOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel1);
            this.Name = "TecnometalOptionControl";
            this.Size = new System.Drawing.Size(413, 215);

            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private LabelX lblQuantityAssembly;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbQuantityAssembly;
        private ElnoRa.SPTextBox spTextBox1;
        private LabelX lblPrefix;
        private LabelX lblDeleteMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxDeleteMark;
    }
}
