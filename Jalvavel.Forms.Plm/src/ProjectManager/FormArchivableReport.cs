/*
 * Shows the outcome of an archiving attempt in a fixed-size dialog: a wrapping message label, a
 * read-only scrollable text box for error text, a 32-pixel picture box, and Archiver and Abort
 * buttons on the state bar. FormArchivableReportManager fills these controls and handles the
 * buttons.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using ValvoNia.Single;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormArchivableReport : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;

        public FormArchivableReport()
        {
            InitializeComponent();
        }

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

        internal ButtonItem btnOk;
        internal ButtonItem btnAbort;
        internal SPTextBox textBoxX1;
        internal LabelX labelX1;
        /// <summary>
        /// The manager picks the dialog image by index, so entries 0, 1 and 2 must stay in this
        /// order.
        /// </summary>
        internal System.Windows.Forms.ImageList iconImageList;
        internal System.Windows.Forms.PictureBox pictureBox1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormArchivableReport));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnAbort = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX1 = new ElnoRa.SPTextBox();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnAbort});
            this.stateBar.Location = new System.Drawing.Point(0, 226);
            this.stateBar.Size = new System.Drawing.Size(455, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pictureBox1);
            this.pnlPrincipal.Controls.Add(this.textBoxX1);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Size = new System.Drawing.Size(455, 226);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Archiver";
            // 
            // btnAbort
            // 
            this.btnAbort.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAbort.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAbort.Icon")));
            this.btnAbort.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Text = "Abort";
            // 
            // textBoxX1
            // 
            // 
            // 
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(12, 70);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.ReadOnly = true;
            this.textBoxX1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxX1.TabIndex = 1;
            this.textBoxX1.Size = new System.Drawing.Size(431, 144);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(81, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(346, 52);
            this.labelX1.TabIndex = 0;
            this.labelX1.WordWrap = true;
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "information_icon&32.png");
            this.iconImageList.Images.SetKeyName(1, "alert_icon&32.png");
            this.iconImageList.Images.SetKeyName(2, "archive_box_32.png");
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::Jalvavel.Forms.Plm.Properties.Resources.archive_box_32;
            this.pictureBox1.InitialImage = global::Jalvavel.Forms.Plm.Properties.Resources.archive_box_32;
            this.pictureBox1.Location = new System.Drawing.Point(27, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // FormArchivableReport
            // 
            this.ClientSize = new System.Drawing.Size(455, 268);
            this.Name = "FormArchivableReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archivage";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
