/*
 * A WinForms options dialog built on FormBaseImportOptions, with one "Options" tab holding three
 * check boxes and a hidden export button. The check boxes are bound through bsOptions to
 * properties of PsrWebApiOptions. The designer sets only the type as data source, so the bindings
 * resolve against whatever instance FormOptionsManager assigns later.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jalvavel.Psr;
using NormeLin.Base;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Metro;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    public class FormOptions : FormBaseImportOptions
    {
        public FormOptions()
        {
            InitializeComponent();
        }

        #region Designer

        /// <summary>
        /// Owns tiOptions and bsOptions, which are created with it, and is disposed with the form.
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



        #region Windows Form Designer generated code

        /// <summary>
        /// Internal so that FormOptionsManager can replace the type-only data source with a live
        /// PsrWebApiOptions instance.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        private PanelEx pnlDstv;
        private ElementStyle elementStyle1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        /// <summary>
        /// Internal so that FormOptionsManager can select tiOptions after construction.
        /// </summary>
        internal TabStrip ts;
        internal TabItem tiOptions;
        /// <summary>
        /// Created with Visible set to false, so its Click handler in FormOptionsManager only runs
        /// if something shows the button.
        /// </summary>
        internal ButtonX btnExportOptions;
        /// <summary>
        /// Its binding and chEnableLotExport's use OnPropertyChanged, so the bound option changes
        /// on each toggle; chCreateWebLog keeps the default validation-time update.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.CheckBoxX chLoadAllBar;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chEnableLotExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCreateWebLog;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chCreateWebLog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlDstv = new DevComponents.DotNetBar.PanelEx();
            this.chEnableLotExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chLoadAllBar = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnExportOptions = new DevComponents.DotNetBar.ButtonX();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlDstv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Controls.Add(this.pnlDstv);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Size = new System.Drawing.Size(334, 119);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 119);
            this.stateBar.Size = new System.Drawing.Size(334, 42);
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
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.ts.TabIndex = 4;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Text = "tabStrip1";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlDstv;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(PsrWebApiOptions);
            // 
            // chCreateWebLog
            // 
            this.chCreateWebLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCreateWebLog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CreateLog", true));
            this.chCreateWebLog.Location = new System.Drawing.Point(12, 63);
            this.chCreateWebLog.Name = "chCreateWebLog";
            this.chCreateWebLog.Size = new System.Drawing.Size(169, 23);
            this.chCreateWebLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chCreateWebLog.TabIndex = 6;
            this.chCreateWebLog.Text = "Create WebAPI Log";
            // 
            // pnlDstv
            // 
            this.pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlDstv.Controls.Add(this.chCreateWebLog);
            this.pnlDstv.Controls.Add(this.chEnableLotExport);
            this.pnlDstv.Controls.Add(this.chLoadAllBar);
            this.pnlDstv.Controls.Add(this.btnExportOptions);
            this.pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDstv.Location = new System.Drawing.Point(0, 27);
            this.pnlDstv.Name = "pnlDstv";
            this.pnlDstv.Size = new System.Drawing.Size(334, 92);
            this.pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDstv.Style.GradientAngle = 90;
            this.pnlDstv.TabIndex = 0;
            // 
            // chEnableLotExport
            // 
            this.chEnableLotExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chEnableLotExport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "EnableLotExport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chEnableLotExport.Location = new System.Drawing.Point(12, 35);
            this.chEnableLotExport.Name = "chEnableLotExport";
            this.chEnableLotExport.Size = new System.Drawing.Size(169, 23);
            this.chEnableLotExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chEnableLotExport.TabIndex = 5;
            this.chEnableLotExport.Text = "Habilitar Envio de Lots";
            // 
            // chLoadAllBar
            // 
            this.chLoadAllBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chLoadAllBar.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "LoadAllBarCodeReadings", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chLoadAllBar.Location = new System.Drawing.Point(12, 6);
            this.chLoadAllBar.Name = "chLoadAllBar";
            this.chLoadAllBar.Size = new System.Drawing.Size(169, 23);
            this.chLoadAllBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chLoadAllBar.TabIndex = 4;
            this.chLoadAllBar.Text = "Carregar Todas as leituras";
            // 
            // btnExportOptions
            // 
            this.btnExportOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnExportOptions.Location = new System.Drawing.Point(256, 69);
            this.btnExportOptions.Name = "btnExportOptions";
            this.btnExportOptions.Size = new System.Drawing.Size(75, 23);
            this.btnExportOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnExportOptions.TabIndex = 1;
            this.btnExportOptions.Text = "Exportar";
            this.btnExportOptions.Visible = false;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // FormOptions
            // 
            this.ClientSize = new System.Drawing.Size(334, 161);
            this.HelpId = 201;
            this.Name = "FormOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlDstv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
