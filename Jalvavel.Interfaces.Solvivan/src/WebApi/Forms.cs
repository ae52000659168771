/*
 * Shows and edits the options of a web API import in a WinForms dialog. FormOptions lays out check
 * boxes, a format combo and a job options button, all bound through one BindingSource to
 * PniWebApiOptions properties. FormOptionsManager wraps the form and points that BindingSource at
 * a live options instance. It also fills the combo with export formats, opens a nested job options
 * dialog from the button and lets acceptance through only when Verify returns true.
 */
using Jalvavel.Interfaces.Solvivan.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    /// <summary>
    /// Opciones de importación.
    /// </summary>
    public class FormOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        /// <summary>
        /// Owns bsOptions and tiOptions, which are created with it, so disposing it in Dispose
        /// releases both.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Internal so the manager can replace its design-time type with the options instance being
        /// edited.
        /// </summary>
        internal BindingSource bsOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkSendToProduction;
        private DevComponents.DotNetBar.PanelEx pnlDstv;        
        private DevComponents.DotNetBar.ElementStyle elementStyle1;        
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.ButtonX btnJobImportOptions;
        internal ElnoRa.SpComboBox cbFormat;
        internal DevComponents.DotNetBar.LabelX lblFormat;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbExpTooling;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCreateWebLog;

        #region Constructor

        /// <summary>
        /// Builds the layout only. The bindings have nothing to show until a manager assigns a
        /// DataSource to bsOptions.
        /// </summary>
        public FormOptions()
        {
            InitializeComponent();           
        }

        #endregion

        #region // Open Infraestructure generated code

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not on the finalizer path.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para la compatibilidad con el Diseñador.
        /// No se puede modificar el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDstv = new DevComponents.DotNetBar.PanelEx();
            this.cbExpTooling = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.btnJobImportOptions = new DevComponents.DotNetBar.ButtonX();
            this.chkSendToProduction = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.chCreateWebLog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlDstv.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlDstv);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(334, 129);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 129);
            this.stateBar.Size = new System.Drawing.Size(334, 42);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(PniWebApiOptions);
            // 
            // pnlDstv
            // 
            this.pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pnlDstv.Controls.Add(this.chCreateWebLog);
            this.pnlDstv.Controls.Add(this.cbExpTooling);
            this.pnlDstv.Controls.Add(this.cbFormat);
            this.pnlDstv.Controls.Add(this.lblFormat);
            this.pnlDstv.Controls.Add(this.btnJobImportOptions);
            this.pnlDstv.Controls.Add(this.chkSendToProduction);
            this.pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDstv.Location = new System.Drawing.Point(0, 27);
            this.pnlDstv.Name = "pnlDstv";
            this.pnlDstv.Size = new System.Drawing.Size(334, 102);
            this.pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDstv.Style.GradientAngle = 90;
            this.pnlDstv.TabIndex = 0;
            // 
            // cbExpTooling
            // 
            this.cbExpTooling.AutoSize = true;
            this.cbExpTooling.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.cbExpTooling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExpTooling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ExportTooling", true));
            this.cbExpTooling.Location = new System.Drawing.Point(184, 49);
            this.cbExpTooling.Name = "cbExpTooling";
            this.cbExpTooling.Size = new System.Drawing.Size(93, 15);
            this.cbExpTooling.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.cbExpTooling.TabIndex = 5;
            this.cbExpTooling.Text = "Dstv+ External";
            // 
            // cbFormat
            // 
            this.cbFormat.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "ExportFormatInt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFormat.DisplayMember = "TradText";
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.ForeColor = System.Drawing.Color.Black;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(67, 46);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(106, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.cbFormat.TabIndex = 4;
            this.cbFormat.ValueMember = "Value";
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(14, 49);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(37, 15);
            this.lblFormat.TabIndex = 3;
            this.lblFormat.Text = "Format:";
            // 
            // btnJobImportOptions
            // 
            this.btnJobImportOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnJobImportOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnJobImportOptions.Location = new System.Drawing.Point(202, 17);
            this.btnJobImportOptions.Name = "btnJobImportOptions";
            this.btnJobImportOptions.Size = new System.Drawing.Size(75, 23);
            this.btnJobImportOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.btnJobImportOptions.TabIndex = 1;
            this.btnJobImportOptions.Text = "Job Options";
            // 
            // chkSendToProduction
            // 
            // 
            // 
            // 
            this.chkSendToProduction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkSendToProduction.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "SendToProduction", true));
            this.chkSendToProduction.Location = new System.Drawing.Point(12, 17);
            this.chkSendToProduction.Name = "chkSendToProduction";
            this.chkSendToProduction.Size = new System.Drawing.Size(171, 23);
            this.chkSendToProduction.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.chkSendToProduction.TabIndex = 0;
            this.chkSendToProduction.Text = "Send Jobs to Production";
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.Size = new System.Drawing.Size(334, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.OfficeMobile2014;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ts.TabIndex = 4;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Text = "";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlDstv;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Import Options";
            this.ts.Tabs.Add(this.tiOptions);
            // 
            // chCreateWebLog
            // 
            // 
            // 
            // 
            this.chCreateWebLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCreateWebLog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CreateWebLog", true));
            this.chCreateWebLog.Location = new System.Drawing.Point(12, 73);
            this.chCreateWebLog.Name = "chCreateWebLog";
            this.chCreateWebLog.Size = new System.Drawing.Size(169, 23);
            this.chCreateWebLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.chCreateWebLog.TabIndex = 7;
            this.chCreateWebLog.Text = "Generar Log de actividad";
            // 
            // FormOptions
            // 
            this.ClientSize = new System.Drawing.Size(334, 171);
            this.HelpId = 201;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlDstv.ResumeLayout(false);
            this.pnlDstv.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Connects a FormOptions to one PniWebApiOptions instance and edits that instance in place.
    /// </summary>
    public class FormOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormOptions>
    {
        /// <summary>
        /// Kept so the nested job options dialog opens with the same read-only state given to the
        /// base.
        /// </summary>
        bool isReadOnly;

        /// <summary>
        /// Must be non-null, because both the binding source and the job options button read from
        /// it.
        /// </summary>
        PniWebApiOptions importOptions = null;
        public FormOptionsManager(PniWebApiOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.isReadOnly = isReadOnly;
            this.importOptions = options;

            // Swaps the design-time type for the live options object, so the check boxes and the
            // format combo read and write this instance directly.
            this.Form.bsOptions.DataSource = this.importOptions;

            // The combo shows each format's TradText and stores its Value in ExportFormatInt.
            // DoTrad is called on the list before it is attached.
            ExportFormatCollection formats = ExportFormatCollection.GetAll();
            formats.DoTrad();
            // The combo's format binding writes back on every change, not on validation, so the
            // bound options follow the selected format at once.
            this.Form.cbFormat.DataSource = formats;
            // Selecting the only tab shows its attached panel, pnlDstv.
            this.Form.ts.SelectedTab = this.Form.tiOptions;
        }

        #region Events

        private void BtnJobImportOptionsClick(object sender, EventArgs e)
        {
            // The nested dialog edits the same JobImportOptions instance and inherits the
            // read-only flag. The manager is disposed once the modal dialog closes.
            using(JobImport.FormImportOptionsManager manager = new JobImport.FormImportOptionsManager(this.importOptions.JobImportOptions, this.isReadOnly))
            {
                // Load runs before ShowDialog, so the nested form is filled when it appears.
                manager.Load();
                manager.ShowDialog();
            }
        }

        #endregion

        #region Handle / Unhandle events

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Must stay paired with the removal in UnhandleEvents. A second subscription would
            // open the job dialog twice per click.
            this.Form.btnJobImportOptions.Click += BtnJobImportOptionsClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removes the handler that HandleEvents added, keeping at most one subscription alive.
            this.Form.btnJobImportOptions.Click -= BtnJobImportOptionsClick;
        }

        #endregion

        #region Accept

        protected override void Accept()
        {
            // base.Accept runs only when Verify passes. Here Verify always returns true, and
            // subclasses may override it to block acceptance.
            if (this.Verify())
            {
                base.Accept();
            }
        }

        protected virtual bool Verify()
        {
            return true;
        }

        #endregion
    }

}
