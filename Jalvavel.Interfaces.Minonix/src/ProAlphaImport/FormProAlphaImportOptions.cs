/*
 * Provides an options dialog whose two integer inputs edit the Interval and LastId of a
 * ProAlphaImportOptions through a BindingSource, plus a manager that attaches that dialog to one
 * options instance and can run an import on demand. The manager's constructor replaces the
 * designer's type-only data source with the passed instance, so edits write straight into it.
 * HandleEvents and UnhandleEvents attach and detach the import button's click handler as a pair. A
 * click clears LastRun, then starts ProAlphaImportObject in a FormProcess with arguments built
 * from those same options, and any exception is shown in a message box.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using MessageBox = System.Windows.Forms.MessageBox;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Minonix.ProAlphaImport;
using VelviLor;

namespace Jalvavel.Interfaces.Minonix.ProAlphaImport
{
    public class FormProAlphaImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.LabelX lblOdbc;
        internal DevComponents.DotNetBar.LabelX lblOdbcQuery;
        internal BindingSource bsOptions;
        public DevComponents.DotNetBar.ButtonX btnImport;
        /// <summary>
        /// Like iiLastId, its MinValue is set to -1, so -1 is the lowest value the input accepts.
        /// </summary>
        internal SpIntegerInput iiInterval;
        internal SpIntegerInput iiLastId;

        public FormProAlphaImportOptions()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The components container owns bsOptions, because bsOptions was created with it, so
        /// disposing the container releases the binding source too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Both inputs bind Value with OnPropertyChanged, so each change reaches the options object
        /// at once instead of only when focus leaves the input.
        /// </summary>
        private void InitializeComponent()
        {
	        this.components = new System.ComponentModel.Container();
	        this.lblOdbc = new DevComponents.DotNetBar.LabelX();
	        this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
	        this.lblOdbcQuery = new DevComponents.DotNetBar.LabelX();
	        this.btnImport = new DevComponents.DotNetBar.ButtonX();
	        this.iiInterval = new ElnoRa.SpIntegerInput();
	        this.iiLastId = new ElnoRa.SpIntegerInput();
	        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
	        this.pnlPrincipal.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.iiInterval)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // FormBase
	        // 
	        this.ClientSize = new System.Drawing.Size(505, 140);
	        this.Name = "FormBase";
	        this.Controls.SetChildIndex(this.stateBar, 0);
	        this.Controls.SetChildIndex(this.pnlPrincipal, 0);
	        // 
	        // lblOdbc
	        // 
	        this.lblOdbc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.lblOdbc.Location = new System.Drawing.Point(12, 24);
	        this.lblOdbc.Name = "lblOdbc";
	        this.lblOdbc.Size = new System.Drawing.Size(75, 23);
	        this.lblOdbc.TabIndex = 0;
	        this.lblOdbc.Text = "Protocollo:";
	        // 
	        // bsOptions
	        // 
	        this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Minonix.ProAlphaImport.ProAlphaImportOptions);
	        // 
	        // lblOdbcQuery
	        // 
	        this.lblOdbcQuery.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.lblOdbcQuery.Location = new System.Drawing.Point(12, 53);
	        this.lblOdbcQuery.Name = "lblOdbcQuery";
	        this.lblOdbcQuery.Size = new System.Drawing.Size(75, 23);
	        this.lblOdbcQuery.TabIndex = 2;
	        this.lblOdbcQuery.Text = "Stringa ODBC:";
	        // 
	        // btnImport
	        // 
	        this.btnImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
	        this.btnImport.AutoCheckOnClick = true;
	        this.btnImport.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
	        this.btnImport.Location = new System.Drawing.Point(309, 54);
	        this.btnImport.Name = "btnImport";
	        this.btnImport.Size = new System.Drawing.Size(75, 22);
	        this.btnImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
	        this.btnImport.TabIndex = 4;
	        this.btnImport.Text = "Importa";
	        // 
	        // iiInterval
	        // 
	        this.iiInterval.BackgroundStyle.Class = "DateTimeInputBackground";
	        this.iiInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.iiInterval.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
	        this.iiInterval.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Interval", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
	        this.iiInterval.Location = new System.Drawing.Point(132, 27);
	        this.iiInterval.LockUpdateCheckedObject = true;
	        this.iiInterval.MinValue = -1;
	        this.iiInterval.Name = "iiInterval";
	        this.iiInterval.ShowUpDown = true;
	        this.iiInterval.Size = new System.Drawing.Size(56, 20);
	        this.iiInterval.TabIndex = 1;
	        // 
	        // iiLastId
	        // 
	        this.iiLastId.BackgroundStyle.Class = "DateTimeInputBackground";
	        this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
	        this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
	        this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LastId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
	        this.iiLastId.Location = new System.Drawing.Point(93, 56);
	        this.iiLastId.LockUpdateCheckedObject = true;
	        this.iiLastId.MinValue = -1;
	        this.iiLastId.Name = "iiLastId";
	        this.iiLastId.ShowUpDown = true;
	        this.iiLastId.Size = new System.Drawing.Size(95, 20);
	        this.iiLastId.TabIndex = 3;
	        // 
	        // FormProAlphaImport
	        // 
	        this.pnlPrincipal.Controls.Add(this.iiLastId);
	        this.pnlPrincipal.Controls.Add(this.iiInterval);
	        this.pnlPrincipal.Controls.Add(this.btnImport);
	        this.pnlPrincipal.Controls.Add(this.lblOdbcQuery);
	        this.pnlPrincipal.Controls.Add(this.lblOdbc);
	        this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
	        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
	        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
	        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
	        this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
	        this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
	        this.pnlPrincipal.Style.GradientAngle = 90;
	        this.pnlPrincipal.Size = new System.Drawing.Size(505, 98);
	        this.pnlPrincipal.TabIndex = 0;
	        // 
	        // stateBar
	        // 
	        this.stateBar.Location = new System.Drawing.Point(0, 98);
	        this.stateBar.Size = new System.Drawing.Size(505, 42);
	        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
	        this.pnlPrincipal.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.iiInterval)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
	        this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Binds the options dialog to the live options instance, so edits apply to it directly.
    /// </summary>
    public sealed class FormProAlphaImportOptionsManager : FormBaseOptionsManager<FormProAlphaImportOptions>
    {
        /// <summary>
        /// This is the same instance the BindingSource edits, so an import uses the values just
        /// typed in.
        /// </summary>
        private ProAlphaImportOptions importOptions;

        public FormProAlphaImportOptionsManager(ProAlphaImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            importOptions = options;
            // The designer bound bsOptions to the type only; this swaps in the real instance so
            // two-way bindings write into it.
            Form.bsOptions.DataSource = importOptions;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Must stay paired with the removal in UnhandleEvents, or repeated dialog loads would
            // fire the import more than once per click.
            this.Form.btnImport.Click += new EventHandler(BtnImportClick);
        }
        protected override void UnhandleEvents()
		{
            base.UnhandleEvents();
            this.Form.btnImport.Click -= new EventHandler(BtnImportClick);
        }
        protected override void Trad()
        { 
        }
        void BtnResetClick(object p, EventArgs e)
        {
        }
        void BtnImportClick(object p, EventArgs e)
        {
            try
            {
                // Clearing LastRun makes the next scheduled Run import regardless of Interval, as
                // if it had never run.
                importOptions.LastRun = DateTime.MinValue;

                new ProAlphaImportArgs(importOptions);

                // The process form is disposed as soon as RunWorkerAsync returns.
                using (Jalvavel.Forms.FormProcess process = new Jalvavel.Forms.FormProcess(new ProAlphaImportObject(), false, true, false, false))
                    process.RunWorkerAsync(new ProAlphaImportArgs(importOptions));
            }
            catch (Exception ex)
			{
                // Failures are only shown to the user; LastRun stays cleared.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
