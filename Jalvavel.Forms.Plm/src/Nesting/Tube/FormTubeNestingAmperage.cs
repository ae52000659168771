/*
 * Dialog form that shows a TvTubeNestingAmperage view filling its inherited main panel, with Ok
 * and Cancel buttons added to the inherited state bar. The constructor builds all controls through
 * the designer method, and the close box is turned off only after the form appears. The image list
 * and error provider belong to a shared container that Dispose releases.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Edition;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Forms.Properties;
using ZalneBex.Enums;

#endregion

namespace Jalvavel.Forms.Plm.Nesting.Tube
{
    public class FormTubeNestingAmperage : FormBaseDialog
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set up in the designer method to report progress and accept cancellation.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bgwProcess;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        protected internal ElnoRa.ErrorProvider errorProviderForm;
        internal System.Windows.Forms.ImageList ilNodes;
        /// <summary>
        /// Docked to fill pnlPrincipal, so it resizes with the dialog.
        /// </summary>
        internal TvTubeNestingAmperage tvAmperages;

        #endregion

        public FormTubeNestingAmperage()
        {
            // Must run first so every designer field exists before anything uses it.
            InitializeComponent();
        }

        /// <summary>
        /// Disables the close box only once the form is shown, so the dialog has to be left through
        /// its own buttons.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CloseEnabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // Releases the image list and error provider, both created on this container.
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTubeNestingAmperage));
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.ilNodes = new System.Windows.Forms.ImageList(this.components);
            this.bgwProcess = new System.ComponentModel.BackgroundWorker();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.tvAmperages = new Jalvavel.Forms.Plm.Nesting.Tube.TvTubeNestingAmperage();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(510, 406);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TitleText;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TitleText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "A&nnuler";
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodes.ImageStream")));
            this.ilNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, "");
            this.ilNodes.Images.SetKeyName(1, "ok.bmp");
            this.ilNodes.Images.SetKeyName(2, "unknown.png");
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.WorkerSupportsCancellation = true;
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // tvAmperages
            // 
            this.tvAmperages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvAmperages.Location = new System.Drawing.Point(0, 0);
            this.tvAmperages.Name = "tvAmperages";
            this.tvAmperages.Size = new System.Drawing.Size(510, 406);
            this.tvAmperages.TabIndex = 0;
            // 
            // FormTubeNestingAmperage
            // 
            this.ClientSize = new System.Drawing.Size(510, 448);
            this.DoubleBuffered = true;
            this.HelpId = 189;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTubeNested";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration des ampérages  interne";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.stateBar.Location = new System.Drawing.Point(0, 406);
            this.stateBar.Size = new System.Drawing.Size(510, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.pnlPrincipal.Controls.Add(this.tvAmperages);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
