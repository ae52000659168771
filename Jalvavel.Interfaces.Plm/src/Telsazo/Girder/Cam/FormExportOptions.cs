/*
 * Dialog that edits an ExportOptions through data binding: each setting gets a label and a control
 * in pnlPrincipal, tied by name to a property through bsOptions. At design time bsOptions only
 * knows the ExportOptions type; FormExportOptionsManager later assigns the real instance, which
 * the controls then read and write.
 */
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar.Metro;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public class FormExportOptions : FormBaseExportOptions
    {

        #region Private members

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so FormExportOptionsManager can assign the edited ExportOptions as its data
        /// source.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.LabelX lblPrefix;
        internal ElnoRa.SPTextBox tbxPrefix;
        internal DevComponents.DotNetBar.LabelX lblStepFile;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkStepFile;
        internal CheckBoxX chkAddDeltaX;
        internal LabelX lblDx;


        #endregion
        #region Constructor

        public FormExportOptions()
        {
            InitializeComponent();
        }

        #endregion
        #region Protected override
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // bsOptions was created inside components, so disposing the container also
                // releases the binding source.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbxPrefix = new ElnoRa.SPTextBox();
            this.lblPrefix = new DevComponents.DotNetBar.LabelX();
            this.chkStepFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblStepFile = new DevComponents.DotNetBar.LabelX();
            this.lblDx = new DevComponents.DotNetBar.LabelX();
            this.chkAddDeltaX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // __stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 156);
            this.stateBar.Size = new System.Drawing.Size(337, 42);
            // __pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.chkAddDeltaX);
            this.pnlPrincipal.Controls.Add(this.lblDx);
            this.pnlPrincipal.Controls.Add(this.lblStepFile);
            this.pnlPrincipal.Controls.Add(this.chkStepFile);
            this.pnlPrincipal.Controls.Add(this.tbxPrefix);
            this.pnlPrincipal.Controls.Add(this.lblPrefix);
            this.pnlPrincipal.Size = new System.Drawing.Size(337, 156);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // __tbxPrefix
            this.tbxPrefix.Border.Class = "TextBoxBorder";
            this.tbxPrefix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxPrefix.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "Prefix", true));
            this.tbxPrefix.Location = new System.Drawing.Point(174, 24);
            this.tbxPrefix.Name = "__tbxPrefix";
            this.tbxPrefix.Size = new System.Drawing.Size(130, 20);
            this.tbxPrefix.TabIndex = 8;
            // __lblPrefix
            this.lblPrefix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPrefix.Location = new System.Drawing.Point(12, 24);
            this.lblPrefix.Name = "__lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(156, 23);
            this.lblPrefix.TabIndex = 7;
            this.lblPrefix.Text = "Prefix :";
            // __chkStepFile
            this.chkStepFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkStepFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "WriteStepFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkStepFile.Location = new System.Drawing.Point(174, 54);
            this.chkStepFile.Name = "__chkStepFile";
            this.chkStepFile.Size = new System.Drawing.Size(100, 23);
            this.chkStepFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkStepFile.TabIndex = 9;
            // __lblStepFile
            this.lblStepFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStepFile.Location = new System.Drawing.Point(12, 54);
            this.lblStepFile.Name = "__lblStepFile";
            this.lblStepFile.Size = new System.Drawing.Size(156, 23);
            this.lblStepFile.TabIndex = 10;
            this.lblStepFile.Text = "Step file (.STEP) :";
            // __lblDx
            this.lblDx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDx.Location = new System.Drawing.Point(12, 83);
            this.lblDx.Name = "__lblDx";
            this.lblDx.Size = new System.Drawing.Size(156, 23);
            this.lblDx.TabIndex = 11;
            this.lblDx.Text = "X coordinate shifting";
            // __chkAddDeltaX
            this.chkAddDeltaX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAddDeltaX.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "AddDeltaX", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAddDeltaX.Location = new System.Drawing.Point(174, 83);
            this.chkAddDeltaX.Name = "__chkAddDeltaX";
            this.chkAddDeltaX.Size = new System.Drawing.Size(100, 23);
            this.chkAddDeltaX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chkAddDeltaX.TabIndex = 12;
            // bsOptions
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam.ExportOptions);
            // FormExportOptions
            this.ClientSize = new System.Drawing.Size(337, 198);
            this.HelpId = 161;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
