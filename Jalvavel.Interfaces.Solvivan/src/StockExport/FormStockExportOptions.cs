/*
 * Builds an options dialog whose controls edit a stock import options object rather than holding
 * their own values. InitializeComponent creates the controls, places them on the inherited main
 * panel and binds each field control to a property under the options object's impUserVars member
 * through one binding source. The inherited state bar and main panel are only resized and filled
 * here.
 */
using Jalvavel.Interfaces.Solvivan.StockImport;
using System;

namespace Jalvavel.Interfaces.Solvivan.StockExport
{
    // ----------------------------------------------------------------
    public class FormStockExportOptions
        : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        #region Variaveis & Propriedades
        /// <summary>
        /// Owns the binding source, so disposing this container in Dispose also releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Typed to StockImportOptions, with no object attached here. The text, combo and port
        /// bindings write back on every property change, while the checkbox uses the default update
        /// mode.
        /// </summary>
        internal System.Windows.Forms.BindingSource stockImportOptionsBindingSource;
        internal ValvoNia.UI.SpComboBox cbComType;
        internal DevComponents.DotNetBar.LabelX lblComType;
        internal DevComponents.DotNetBar.LabelX lblEntryPointInp;
        internal DevComponents.DotNetBar.LabelX lblPortNum;
        internal DevComponents.DotNetBar.LabelX lblPcName;
        internal DevComponents.DotNetBar.ButtonX btnSelPath;
        internal DevComponents.DotNetBar.LabelX lblPath;
        internal ValvoNia.UI.SpTextBox tbPath;
        internal ValvoNia.UI.SpTextBox tbEntryPointInp;
        /// <summary>
        /// Bounded to 1 through 65535 and starts at 1.
        /// </summary>
        internal ElnoRa.SpIntegerInput iiPortNum;
        internal ValvoNia.UI.SpTextBox tbPcName;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkUsePrjName;
        internal DevComponents.DotNetBar.ButtonX btnValidate;
        #endregion //  Variaveis & Propriedades

        // ================================================================
        public FormStockExportOptions()
        {
            // Every control field stays null until this runs.
            InitializeComponent();
        }// ctor
        
        // ----------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after this form's container is released, whether or not disposing is set.
            base.Dispose(disposing);
        }// Dispose
        
        // ----------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnValidate = new DevComponents.DotNetBar.ButtonX();
            this.cbComType = new ValvoNia.UI.SpComboBox();
            this.lblComType = new DevComponents.DotNetBar.LabelX();
            this.lblEntryPointInp = new DevComponents.DotNetBar.LabelX();
            this.lblPortNum = new DevComponents.DotNetBar.LabelX();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.btnSelPath = new DevComponents.DotNetBar.ButtonX();
            this.lblPath = new DevComponents.DotNetBar.LabelX();
            this.tbPath = new ValvoNia.UI.SpTextBox();
            this.tbEntryPointInp = new ValvoNia.UI.SpTextBox();
            this.stockImportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.iiPortNum = new ElnoRa.SpIntegerInput();
            this.tbPcName = new ValvoNia.UI.SpTextBox();
            this.chkUsePrjName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stockImportOptionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 173);
            this.stateBar.Size = new System.Drawing.Size(343, 42);
            // 
            // btnValidate
            // 
            this.btnValidate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnValidate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnValidate.Location = new System.Drawing.Point(244, 65);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(90, 20);
            this.btnValidate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnValidate.TabIndex = 16;
            this.btnValidate.Text = "Validar conexão";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.btnValidate);
            this.pnlPrincipal.Controls.Add(this.chkUsePrjName);
            this.pnlPrincipal.Controls.Add(this.btnSelPath);
            this.pnlPrincipal.Controls.Add(this.lblPath);
            this.pnlPrincipal.Controls.Add(this.tbPath);
            this.pnlPrincipal.Controls.Add(this.lblEntryPointInp);
            this.pnlPrincipal.Controls.Add(this.lblPortNum);
            this.pnlPrincipal.Controls.Add(this.lblPcName);
            this.pnlPrincipal.Controls.Add(this.cbComType);
            this.pnlPrincipal.Controls.Add(this.lblComType);
            this.pnlPrincipal.Controls.Add(this.tbEntryPointInp);
            this.pnlPrincipal.Controls.Add(this.iiPortNum);
            this.pnlPrincipal.Controls.Add(this.tbPcName);
            this.pnlPrincipal.Size = new System.Drawing.Size(343, 173);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // cbComType
            // 
            this.cbComType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.stockImportOptionsBindingSource, "impUserVars.Type", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbComType.DisplayMember = "Description";
            this.cbComType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbComType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComType.ForeColor = System.Drawing.Color.Black;
            this.cbComType.FormattingEnabled = true;
            this.cbComType.ItemHeight = 15;
            this.cbComType.Location = new System.Drawing.Point(124, 12);
            this.cbComType.Name = "cbComType";
            this.cbComType.Size = new System.Drawing.Size(210, 21);
            this.cbComType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbComType.TabIndex = 1;
            // 
            // lblComType
            // 
            this.lblComType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblComType.Location = new System.Drawing.Point(13, 11);
            this.lblComType.Name = "lblComType";
            this.lblComType.Size = new System.Drawing.Size(112, 23);
            this.lblComType.TabIndex = 0;
            this.lblComType.Text = "<b>Comunicação:</b>";
            // 
            // lblEntryPointInp
            // 
            this.lblEntryPointInp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblEntryPointInp.Location = new System.Drawing.Point(14, 88);
            this.lblEntryPointInp.Name = "lblEntryPointInp";
            this.lblEntryPointInp.Size = new System.Drawing.Size(75, 23);
            this.lblEntryPointInp.TabIndex = 6;
            this.lblEntryPointInp.Text = "<b>Espera por:</b>";
            // 
            // lblPortNum
            // 
            this.lblPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblPortNum.Location = new System.Drawing.Point(13, 65);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(75, 23);
            this.lblPortNum.TabIndex = 4;
            this.lblPortNum.Text = "<b>Porta:</b>";
            // 
            // lblPcName
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblPcName.Location = new System.Drawing.Point(14, 36);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(75, 23);
            this.lblPcName.TabIndex = 2;
            this.lblPcName.Text = "<b>Nome:</b>";
            // 
            // btnSelPath
            // 
            this.btnSelPath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelPath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelPath.Location = new System.Drawing.Point(308, 117);
            this.btnSelPath.Name = "btnSelPath";
            this.btnSelPath.Size = new System.Drawing.Size(26, 20);
            this.btnSelPath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnSelPath.TabIndex = 10;
            this.btnSelPath.Text = "...";
            // 
            // lblPath
            // 
            this.lblPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.lblPath.Location = new System.Drawing.Point(14, 114);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(75, 23);
            this.lblPath.TabIndex = 8;
            this.lblPath.Text = "<b>Localização:</b>";
            // 
            // tbPath
            // 
            this.tbPath.Border.Class = "TextBoxBorder";
            this.tbPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbPath.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnlyText", this.stockImportOptionsBindingSource, "impUserVars.Path", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPath.DisabledBackColor = System.Drawing.Color.White;
            this.tbPath.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPath.FocusHighlightEnabled = true;
            this.tbPath.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPath.Location = new System.Drawing.Point(124, 117);
            this.tbPath.Name = "tbPath";
            this.tbPath.PreventEnterBeep = true;
            this.tbPath.Size = new System.Drawing.Size(178, 20);
            this.tbPath.TabIndex = 9;
            // 
            // tbEntryPointInp
            // 
            this.tbEntryPointInp.Border.Class = "TextBoxBorder";
            this.tbEntryPointInp.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbEntryPointInp.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnlyText", this.stockImportOptionsBindingSource, "impUserVars.File", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbEntryPointInp.DisabledBackColor = System.Drawing.Color.White;
            this.tbEntryPointInp.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbEntryPointInp.FocusHighlightEnabled = true;
            this.tbEntryPointInp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEntryPointInp.Location = new System.Drawing.Point(124, 91);
            this.tbEntryPointInp.Name = "tbEntryPointInp";
            this.tbEntryPointInp.PreventEnterBeep = true;
            this.tbEntryPointInp.Size = new System.Drawing.Size(211, 20);
            this.tbEntryPointInp.TabIndex = 7;
            // 
            // stockImportOptionsBindingSource
            // 
            this.stockImportOptionsBindingSource.DataSource = typeof(Jalvavel.Interfaces.Solvivan.StockImport.StockImportOptions);
            // 
            // iiPortNum
            // 
            this.iiPortNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPortNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.iiPortNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPortNum.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.stockImportOptionsBindingSource, "impUserVars.Port", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPortNum.Location = new System.Drawing.Point(124, 65);
            this.iiPortNum.LockUpdateCheckedObject = true;
            this.iiPortNum.MaxValue = 65535;
            this.iiPortNum.MinValue = 1;
            this.iiPortNum.Name = "iiPortNum";
            this.iiPortNum.ShowUpDown = true;
            this.iiPortNum.Size = new System.Drawing.Size(100, 20);
            this.iiPortNum.TabIndex = 5;
            this.iiPortNum.Value = 1;
            // 
            // tbPcName
            // 
            this.tbPcName.Border.Class = "TextBoxBorder";
            this.tbPcName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.tbPcName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnlyText", this.stockImportOptionsBindingSource, "impUserVars.PcName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPcName.DisabledBackColor = System.Drawing.Color.White;
            this.tbPcName.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbPcName.FocusHighlightEnabled = true;
            this.tbPcName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPcName.Location = new System.Drawing.Point(124, 39);
            this.tbPcName.Name = "tbPcName";
            this.tbPcName.PreventEnterBeep = true;
            this.tbPcName.Size = new System.Drawing.Size(100, 20);
            this.tbPcName.TabIndex = 3;
            // 
            // chkUsePrjName
            // 
            this.chkUsePrjName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.chkUsePrjName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.stockImportOptionsBindingSource, "impUserVars.UsePrjName", true));
            this.chkUsePrjName.Location = new System.Drawing.Point(13, 143);
            this.chkUsePrjName.Name = "chkUsePrjName";
            this.chkUsePrjName.Size = new System.Drawing.Size(293, 23);
            this.chkUsePrjName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.chkUsePrjName.TabIndex = 12;
            this.chkUsePrjName.Text = "Carregar produto com o mesmo nome do projeto";
            // 
            // FormStockExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(343, 215);
            this.Name = "FormStockExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stockImportOptionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPortNum)).EndInit();
            this.ResumeLayout(false);

        }// InitializeComponent

    }// FormStockExportOptions class
    // ----------------------------------------------------------------
}// namespace
