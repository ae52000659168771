/*
 * Lays out the import options dialog. A top panel holds two check boxes, and a DSTV options
 * control fills the rest of the main panel below it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Properties;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is typed to ImportOptions at design time so the bindings can resolve property
        /// names. The manager later replaces it with the live options object.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl1;
        private DevComponents.DotNetBar.PanelEx pnlTop;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbUseLot;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbKeepStock;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each check box's Checked value is bound to a bsOptions property and written back on
        /// every change, so the options object updates without an explicit save.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.dstvOptionsControl1 = new ElnoRa.Data.Cad.DstvOptionsControl();
            this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.cbUseLot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbKeepStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 443);
            this.stateBar.Size = new System.Drawing.Size(440, 42);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // dstvOptionsControl1
            // 
            this.dstvOptionsControl1.Location = new System.Drawing.Point(0, 58);
            this.dstvOptionsControl1.MinimumSize = new System.Drawing.Size(270, 70);
            this.dstvOptionsControl1.Name = "dstvOptionsControl1";
            this.dstvOptionsControl1.Size = new System.Drawing.Size(440, 385);
            this.dstvOptionsControl1.TabIndex = 0;
            this.dstvOptionsControl1.Dock = DockStyle.Fill;
            this.dstvOptionsControl1.IsTransparent = true;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dstvOptionsControl1);
            this.pnlPrincipal.Controls.Add(this.pnlTop);
            this.pnlPrincipal.Size = new System.Drawing.Size(440, 443);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlTop
            // 
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Controls.Add(this.cbKeepStock);
            this.pnlTop.Controls.Add(this.cbUseLot);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(440, 58);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 1;
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbUseLot
            // 
            // 
            // 
            // 
            this.cbUseLot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUseLot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "UseLotInsteadOfMainMark", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbUseLot.Location = new System.Drawing.Point(14, 4);
            this.cbUseLot.Name = "cbUseLot";
            this.cbUseLot.Size = new System.Drawing.Size(368, 23);
            this.cbUseLot.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbUseLot.TabIndex = 0;
            this.cbUseLot.Text = "Use lot number (instead of main mark) for assembly";
            // 
            // cbKeepStock
            // 
            // 
            // 
            // 
            this.cbKeepStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbKeepStock.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "KeepImportedStock", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbKeepStock.Location = new System.Drawing.Point(14, 29);
            this.cbKeepStock.Name = "cbKeepStock";
            this.cbKeepStock.Size = new System.Drawing.Size(368, 23);
            this.cbKeepStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbKeepStock.TabIndex = 1;
            this.cbKeepStock.Text = "Ne pas rafraichir le stock importé";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(440, 485);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
