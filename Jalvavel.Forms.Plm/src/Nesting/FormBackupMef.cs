/*
 * Builds a dialog on FormBaseDialog with a folder path box, a file name box, a progress bar docked
 * at the bottom of the main panel, and OK and Cancel buttons placed on the inherited state bar;
 * the title bar close button is turned off.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel;

using NormeLin;
using Jalvavel.Logic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormBackupMef : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        protected internal ElnoRa.ErrorProvider errorProviderForm;
        internal ElnoRa.PathTextBox tbBackupFolder;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.SPTextBox tbBackupFilename;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbAction;

        public FormBackupMef()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container, and with it the error provider registered in it, before
        /// base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// stateBar and pnlPrincipal are inherited, so they are only repositioned here; their
        /// BeginInit and SuspendLayout calls are paired with EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackupMef));
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.tbBackupFolder = new ElnoRa.PathTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbBackupFilename = new ElnoRa.SPTextBox();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pbAction = new DevComponents.DotNetBar.Controls.ProgressBarX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 168);
            this.stateBar.Size = new System.Drawing.Size(355, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pbAction);
            this.pnlPrincipal.Controls.Add(this.tbBackupFolder);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.tbBackupFilename);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(355, 168);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // tbBackupFolder
            // 
            this.tbBackupFolder.BackgroundStyle.Class = "TextBoxBorder";
            this.tbBackupFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupFolder.Location = new System.Drawing.Point(20, 35);
            this.tbBackupFolder.Name = "tbBackupFolder";
            this.tbBackupFolder.Size = new System.Drawing.Size(310, 20);
            this.tbBackupFolder.TabIndex = 1;
            this.tbBackupFolder.Text = "";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(20, 10);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(124, 20);
            this.labelX1.TabIndex = 0;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(20, 60);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(200, 20);
            this.labelX2.TabIndex = 2;
            // 
            // tbBackupFilename
            // 
            this.tbBackupFilename.BackColor = System.Drawing.SystemColors.Window;
            this.tbBackupFilename.Border.Class = "TextBoxBorder";
            this.tbBackupFilename.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBackupFilename.Location = new System.Drawing.Point(20, 85);
            this.tbBackupFilename.Name = "tbBackupFilename";
            this.tbBackupFilename.Size = new System.Drawing.Size(310, 20);
            this.tbBackupFilename.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            // 
            // pbAction
            // 
            this.pbAction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbAction.FocusCuesEnabled = false;
            this.pbAction.Location = new System.Drawing.Point(10, 136);
            this.pbAction.Margin = new System.Windows.Forms.Padding(0);
            this.pbAction.Name = "pbAction";
            this.pbAction.Size = new System.Drawing.Size(335, 22);
            this.pbAction.TabIndex = 13;
            this.pbAction.TabStop = false;
            this.pbAction.TextVisible = true;
            // 
            // FormBackupMef
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(355, 210);
            this.DoubleBuffered = true;
            this.HelpId = 216;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBackupMef";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
