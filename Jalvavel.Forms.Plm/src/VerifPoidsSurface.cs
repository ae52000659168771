/*
 * Builds a fixed-size, centred dialog whose only contents are a progress bar above a bottom status
 * bar carrying OK and Cancel, plus a cancellable background worker that other code starts and
 * listens to.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Dialog that runs the surface weight check; the manager drives it, so this class only builds
    /// the controls.
    /// </summary>
    public class VerifPoidsSurface : ValvoNia.UI.SpOffice2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx ROOT;
        /// <summary>
        /// Internal rather than private so the manager in this assembly can set the bar's range,
        /// value and text.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ProgressBarX pgbAffectation;
        internal DevComponents.DotNetBar.Bar barBtnAction;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        /// <summary>
        /// Cancellation is switched on below, but progress reporting is not, so it must be enabled
        /// before the worker starts.
        /// </summary>
        internal System.ComponentModel.BackgroundWorker bgwAffectation;

        public VerifPoidsSurface()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Turned off once shown so the window cannot be closed while the background check
            // runs; only OK or Cancel end it.
            this.CloseEnabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifPoidsSurface));
            this.ROOT = new DevComponents.DotNetBar.PanelEx();
            this.barBtnAction = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pgbAffectation = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.bgwAffectation = new System.ComponentModel.BackgroundWorker();
            this.ROOT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).BeginInit();
            this.SuspendLayout();
            // 
            // ROOT
            // 
            this.ROOT.CanvasColor = System.Drawing.SystemColors.Control;
            this.ROOT.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ROOT.Controls.Add(this.barBtnAction);
            this.ROOT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ROOT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ROOT.DisabledBackColor = System.Drawing.Color.Empty;
            this.ROOT.Location = new System.Drawing.Point(0, 0);
            this.ROOT.Name = "ROOT";
            this.ROOT.Size = new System.Drawing.Size(359, 111);
            this.ROOT.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ROOT.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ROOT.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ROOT.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ROOT.Style.GradientAngle = 90;
            this.ROOT.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ROOT.TabIndex = 13;
            this.ROOT.Controls.Add(this.pgbAffectation);
            // 
            // barBtnAction
            // 
            this.barBtnAction.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barBtnAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBtnAction.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barBtnAction.Font = new System.Drawing.Font("Tahoma", 9F);
            this.barBtnAction.IsMaximized = false;
            this.barBtnAction.ItemSpacing = 15;
            this.barBtnAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barBtnAction.Location = new System.Drawing.Point(0, 67);
            this.barBtnAction.Name = "barBtnAction";
            this.barBtnAction.Size = new System.Drawing.Size(359, 44);
            this.barBtnAction.Stretch = true;
            this.barBtnAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barBtnAction.TabIndex = 12;
            this.barBtnAction.TabStop = false;
            this.barBtnAction.Text = "barBtnAction";
            // 
            // btnOK
            // 
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Ok";
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            // 
            // btnCancel
            // 
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "⎋   Cancel";
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            // 
            // pgbAffectation
            // 
            this.pgbAffectation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgbAffectation.Location = new System.Drawing.Point(13, 23);
            this.pgbAffectation.Name = "pgbAffectation";
            this.pgbAffectation.Size = new System.Drawing.Size(335, 22);
            this.pgbAffectation.TabIndex = 0;
            // 
            // bgwAffectation
            // 
            this.bgwAffectation.WorkerSupportsCancellation = true;
            // 
            // VerifPoidsSurface
            // 
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(359, 111);
            this.Controls.Add(this.ROOT);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerifPoidsSurface";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Poids des Surfaces";
            this.ROOT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barBtnAction)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
