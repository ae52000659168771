/*
 * A dialog whose whole layout is built in InitializeComponent: a chart fills a panel with 3-pixel
 * padding, above a status bar that holds a right-aligned close button.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using DevComponents.DotNetBar;
	using ValvoNia.Base;
	using ValvoNia.UI;
	using System.ComponentModel.Design;
	using NormeLin.Base;
	using ElnoRa;
	using System.Windows.Forms.DataVisualization.Charting;

	/// <summary>
	/// Shows one chart filling a padded panel above a status bar holding the close button.
	/// </summary>
	public class FormWsWeekTimes : FormBase
	{
		/// <summary>
		/// Holds only bgwUpdate, so the Dispose override releases that worker through this
		/// container.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.Bar barStatus;
		internal DevComponents.DotNetBar.ButtonItem btnClose;
		internal DevComponents.DotNetBar.PanelEx pnlPrincipal;
		internal ValvoNia.UI.SpBackgroundWorker bgwUpdate;
		/// <summary>
		/// Not added to components; it is released as a child control of pnlPrincipal.
		/// </summary>
		internal ElnoRa.BackgroundWorkerChart bgwChart1;

		public FormWsWeekTimes()
		{
			// The fields stay null until this call assigns them.
			this.InitializeComponent();


		}

		/// <summary>
		/// Releases designer components only on explicit disposal, never from the finalizer path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The panel is added before the bar, so the bottom-docked bar is laid out first and the
		/// fill-docked panel takes the remaining 690 by 478 area.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWsWeekTimes));
			this.barStatus = new DevComponents.DotNetBar.Bar();
			this.btnClose = new DevComponents.DotNetBar.ButtonItem();
			this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
			this.bgwChart1 = new ElnoRa.BackgroundWorkerChart();
			this.components = new System.ComponentModel.Container();
			this.bgwUpdate = new ValvoNia.UI.SpBackgroundWorker(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
			this.barStatus.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// barStatus
			// 
			this.barStatus.AntiAlias = true;
			this.barStatus.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barStatus.Font = new System.Drawing.Font(global::aps.aicm(492804), 9F);
			this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
			this.barStatus.Location = new System.Drawing.Point(0, 478);
			this.barStatus.Name = global::aps.aicm(492848);
			this.barStatus.RoundCorners = false;
			this.barStatus.Size = new System.Drawing.Size(690, 42);
			this.barStatus.Stretch = true;
			this.barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.barStatus.TabIndex = 12;
			this.barStatus.TabStop = false;
			this.barStatus.Text = global::aps.aicm(493110);
			// 
			// btnClose
			// 
			this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(493067))));
			this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnClose.Name = global::aps.aicm(492876);
			this.btnClose.Text = global::aps.aicm(493025);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlPrincipal.Controls.Add(this.bgwChart1);
			this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
			this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
			this.pnlPrincipal.Name = global::aps.aicm(524020);
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(3);
			this.pnlPrincipal.Size = new System.Drawing.Size(690, 478);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.TabIndex = 13;
			// 
			// bgwChart1
			// 
			this.bgwChart1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bgwChart1.Location = new System.Drawing.Point(3, 3);
			this.bgwChart1.MinimumSize = new System.Drawing.Size(200, 150);
			this.bgwChart1.Name = global::aps.aicm(522653);
			this.bgwChart1.ShowLabelOption = false;
			this.bgwChart1.ShowSeriesButton = false;
			this.bgwChart1.Size = new System.Drawing.Size(684, 472);
			this.bgwChart1.TabIndex = 1;
			// 
			// bgwUpdate
			// 
			this.bgwUpdate.WorkerSupportsCancellation = false;
			// 
			// FormWsWeekTimes
			// 
			this.ClientSize = new System.Drawing.Size(690, 520);
			this.Controls.Add(this.pnlPrincipal);
			this.Controls.Add(this.barStatus);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::aps.aicm(491534))));
			this.KeyPreview = true;
			this.Name = global::aps.aicm(492912);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = global::aps.aicm(492998);
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
			this.barStatus.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
