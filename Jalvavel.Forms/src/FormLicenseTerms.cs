/*
 * Builds a licence dialog whose read-only text box fills the middle, between a heading label above
 * and, below, the accept and decline radio buttons and the usage-data check box.
 * InitializeComponent creates every control, suspends layout on the form and its panels, sets the
 * properties, and then resumes layout in one pass.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia;
using ElnoRa;
using ValvoNia.Base;
using ZalneBex;
using Jalvavel.Processes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalneBex.Enums;
using VelviLor;

namespace Jalvavel.Forms
{
    /// <summary>
    /// Licence dialog on FormBaseDialog. Decline starts checked and the close box is turned off, so
    /// the user must choose between accepting and declining. The accept, cancel, print and close
    /// buttons sit on the inherited stateBar.
    /// </summary>
    public class FormLicenseTerms : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnPrint;
        /// <summary>
        /// Accept and decline are both RadioButton-style CheckBoxX items in pnlBottom, and both are
        /// docked to the bottom of it.
        /// </summary>
        internal CheckBoxX chbAccept;
        internal CheckBoxX chbDoNotAccept;
        internal ButtonItem btnClose;
        internal PanelEx pnlBottom;
        internal PanelEx pnlTop;
        internal LabelX lblRead;
        /// <summary>
        /// Docked to fill pnlControls with a one-pixel padding. It starts with empty text and the
        /// user cannot edit it.
        /// </summary>
        internal LicenseTermsTextBox tbFile;
        private PanelEx pnlControls;
        internal PanelEx pnlCloud;
        /// <summary>
        /// Starts unchecked because no Checked value is set.
        /// </summary>
        internal CheckBoxX cbSendToCloud;
        public FormLicenseTerms()
        {
            // The accept and decline radio buttons and the send-to-server checkbox exist only
            // after this call.
            this.InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Managed components are touched only when disposing is true, because on the finalizer
            // path they may already be collected.
            if (disposing)
            {
                // Can be null if the designer created no components that need disposing; the check
                // keeps Dispose from throwing in that case.
                if (!(this.components == null))
                {
                    this.components.Dispose();
                }
            }
            // Runs on both the disposing and the finalizer path so the base form releases its own
            // handles.
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicenseTerms));
        this.btnOk = new DevComponents.DotNetBar.ButtonItem();
        this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
        this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
        this.pnlBottom = new DevComponents.DotNetBar.PanelEx();
        this.chbAccept = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.chbDoNotAccept = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.pnlTop = new DevComponents.DotNetBar.PanelEx();
        this.lblRead = new DevComponents.DotNetBar.LabelX();
        this.btnClose = new DevComponents.DotNetBar.ButtonItem();
        this.tbFile = new LicenseTermsTextBox();
        this.pnlControls = new DevComponents.DotNetBar.PanelEx();
        this.pnlCloud = new DevComponents.DotNetBar.PanelEx();
        this.cbSendToCloud = new DevComponents.DotNetBar.Controls.CheckBoxX();
        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
        this.pnlPrincipal.SuspendLayout();
        this.pnlBottom.SuspendLayout();
        this.pnlTop.SuspendLayout();
        this.pnlControls.SuspendLayout();
        this.pnlCloud.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlTop
        // 
        this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.pnlTop.Controls.Add(this.lblRead);
        this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTop.Location = new System.Drawing.Point(20, 20);
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new System.Drawing.Size(547, 30);
        this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlTop.Style.BackColor1.Alpha = ((byte)(0));
        this.pnlTop.Style.BackColor1.Color = System.Drawing.Color.Transparent;
        this.pnlTop.Style.BackColor2.Alpha = ((byte)(0));
        this.pnlTop.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
        this.pnlTop.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
        this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlTop.Style.GradientAngle = 90;
        this.pnlTop.TabIndex = 0;
        // 
        // lblRead
        // 
        // 
        // 
        // 
        this.lblRead.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblRead.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblRead.Location = new System.Drawing.Point(0, 0);
        this.lblRead.Name = "lblRead";
        this.lblRead.Size = new System.Drawing.Size(547, 23);
        this.lblRead.TabIndex = 0;
        this.lblRead.Text = "Please read the license terms below. You must accept the terms to use the software" +
            ".";
        // 
        // pnlPrincipal
        // 
        this.pnlPrincipal.Controls.Add(this.pnlControls);
        this.pnlPrincipal.Controls.Add(this.pnlTop);
        this.pnlPrincipal.Controls.Add(this.pnlBottom);
        this.pnlPrincipal.Controls.Add(this.pnlCloud);
        this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
        this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
        this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                    | DevComponents.DotNetBar.eBorderSide.Top)));
        this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlPrincipal.Style.GradientAngle = 90;
        this.pnlPrincipal.Size = new System.Drawing.Size(587, 378);
        // 
        // stateBar
        // 
        this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnPrint,
            this.btnClose});
        this.stateBar.Location = new System.Drawing.Point(0, 378);
        this.stateBar.Size = new System.Drawing.Size(587, 42);
        // 
        // btnOk
        // 
        this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
        this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
        this.btnOk.Name = "btnOk";
        this.btnOk.Text = "I Accept";
        // 
        // btnCancel
        // 
        this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
        this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Text = "Cancel";

        // 
        // btnPrint
        // 
        this.btnPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrint.Icon")));
        this.btnPrint.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
        this.btnPrint.Name = "btnPrint";
        this.btnPrint.Text = "Print all terms";
        // 
        // pnlBottom
        // 
        this.pnlBottom.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.pnlBottom.Controls.Add(this.chbAccept);
        this.pnlBottom.Controls.Add(this.chbDoNotAccept);
        this.pnlBottom.Style.BackColor1.Color = System.Drawing.Color.Transparent;
        this.pnlBottom.Style.BackColor2.Alpha = ((byte)(0));
        this.pnlBottom.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        this.pnlBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
        this.pnlBottom.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
        this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlBottom.Style.GradientAngle = 90;
        this.pnlBottom.TabIndex = 2;
        // 
        // chbAccept
        // 
        // 
        // 
        // 
        this.chbAccept.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.chbAccept.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.chbAccept.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.chbAccept.Location = new System.Drawing.Point(0, 4);
        this.chbAccept.Name = "chbAccept";
        this.chbAccept.Size = new System.Drawing.Size(547, 23);
        this.chbAccept.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.chbAccept.TabIndex = 0;
        this.chbAccept.Text = "I accept the license terms";
        // 
        // chbDoNotAccept
        // 
        // 
        // 
        // 
        this.chbDoNotAccept.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.chbDoNotAccept.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.chbDoNotAccept.Checked = true;
        this.chbDoNotAccept.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chbDoNotAccept.CheckValue = "Y";
        this.chbDoNotAccept.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.chbDoNotAccept.Location = new System.Drawing.Point(0, 27);
        this.chbDoNotAccept.Name = "chbDoNotAccept";
        this.chbDoNotAccept.Size = new System.Drawing.Size(547, 23);
        this.chbDoNotAccept.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.chbDoNotAccept.TabIndex = 1;
        this.chbDoNotAccept.Text = "I do not accept the license terms";
        // 
        // pnlControls
        // 
        this.pnlControls.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlControls.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
        this.pnlControls.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlControls.Style.GradientAngle = 90;
        this.pnlControls.TabIndex = 2;
        this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlControls.Location = new System.Drawing.Point(20, 50);
        this.pnlControls.Name = "pnlControls";
        this.pnlControls.Padding = new System.Windows.Forms.Padding(1);
        this.pnlControls.Size = new System.Drawing.Size(547, 239);
        this.pnlControls.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlControls.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlControls.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.pnlControls.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlControls.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.pnlControls.Controls.Add(this.tbFile);
        this.pnlControls.DisabledBackColor = System.Drawing.Color.Empty;
        //
        // tbFile
        //
        this.tbFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.tbFile.ReadOnly = true;
        this.tbFile.Size = new System.Drawing.Size(545, 237);
        this.tbFile.TabIndex = 2;
        this.tbFile.Text = "";
        this.tbFile.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tbFile.Location = new System.Drawing.Point(1, 1);
        this.tbFile.Name = "tbFile";
        //
        // btnClose
        //
        this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
        this.btnClose.Name = "btnClose";
        this.btnClose.Text = "Close";
        // 
        // pnlCloud
        // 
        this.pnlCloud.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlCloud.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlCloud.Location = new System.Drawing.Point(20, 339);
        this.pnlCloud.Name = "pnlCloud";
        this.pnlCloud.Size = new System.Drawing.Size(547, 19);
        this.pnlCloud.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlCloud.Style.BackColor1.Alpha = ((byte)(0));
        this.pnlCloud.Style.BackColor1.Color = System.Drawing.Color.Transparent;
        this.pnlCloud.Style.BackColor2.Alpha = ((byte)(0));
        this.pnlCloud.Style.BackColor2.Color = System.Drawing.Color.Transparent;
        this.pnlCloud.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlCloud.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
        this.pnlCloud.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
        this.pnlCloud.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.pnlCloud.Style.GradientAngle = 90;
        this.pnlCloud.TabIndex = 12;
        this.pnlCloud.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlCloud.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.pnlCloud.Controls.Add(this.cbSendToCloud);

        //
        // cbSendToCloud
        //
        // 
        // 
        // 
        this.cbSendToCloud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.cbSendToCloud.Location = new System.Drawing.Point(3, -1);
        this.cbSendToCloud.Name = "cbSendToCloud";
        this.cbSendToCloud.Size = new System.Drawing.Size(541, 23);
        this.cbSendToCloud.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
        this.cbSendToCloud.TabIndex = 0;
        this.cbSendToCloud.Text = "Send usage data to the server";
        this.ButtonCloseEnabled = false;
        // 
        // pnlBottom
        // 
        this.pnlBottom.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBottom.Location = new System.Drawing.Point(20, 289);
        this.pnlBottom.Name = "pnlBottom";
        this.pnlBottom.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
        this.pnlBottom.Size = new System.Drawing.Size(547, 50);
        this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlBottom.Style.BackColor1.Alpha = ((byte)(0));
        this.pnlBottom.Style.BackColor1.Color = System.Drawing.Color.Transparent;
        // 
        // FormLicenseTerms
        // 
        this.ClientSize = new System.Drawing.Size(587, 420);
        this.DoubleBuffered = true;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(450, 250);
        this.Name = "FormLicenseTerms";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "License terms";
        this.Controls.SetChildIndex(this.stateBar, 0);
        this.Controls.SetChildIndex(this.pnlPrincipal, 0);
        ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
        this.pnlPrincipal.ResumeLayout(false);
        this.pnlBottom.ResumeLayout(false);
        this.pnlTop.ResumeLayout(false);
        this.pnlControls.ResumeLayout(false);
        this.pnlCloud.ResumeLayout(false);
        this.ResumeLayout(false);
        }
    }
}
