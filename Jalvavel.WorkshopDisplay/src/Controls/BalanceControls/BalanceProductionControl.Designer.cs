#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ElnoRa;
using ElnoRa.Chart;
using ChartControl = ElnoRa.Chart.ChartControl;

#endregion

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
	public partial class BalanceProductionControl : System.Windows.Forms.UserControl
	{
		#region Fields
		
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Panel pnlGraphic;
		internal ChartControl productionChartControl;
		
		#endregion
		
		#region Constructor
		
		public BalanceProductionControl()
		{
			this.InitializeComponent();
		}
		
		#endregion

		#region Properties
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartControl ProductionChartControl
		{
			get { return productionChartControl; }
		}
		#endregion
		
		#region Methods
		
		/// <summary> 
		/// Clean stuff.
		/// </summary>
		/// <param name="disposing"> True if managed resource is to be disposed; otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			this.BilanProductionReloadRequired -= this.BilanProductionReloadRequired;
			
			base.Dispose(disposing);
				
			if (workerMgr != null) {
				workerMgr.Dispose();
			}
			productionChartControl.Dispose();
		}
		
		#region designer generated code
		/// <summary>
		/// Do not edit method content. It is used by designer!
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlGraphic = new System.Windows.Forms.Panel();
			this.productionChartControl = new ElnoRa.Chart.ChartControl();
			this.pnlGraphic.SuspendLayout();
			this.SuspendLayout();
			// pnlGraphic
			this.pnlGraphic.Controls.Add(this.productionChartControl);
			this.pnlGraphic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGraphic.Location = new System.Drawing.Point(0, 0);
			this.pnlGraphic.Name = "pnlGraphic";
			this.pnlGraphic.Size = new System.Drawing.Size(400, 250);
			this.pnlGraphic.TabIndex = 9;
			// productionChartControl
			this.productionChartControl.BackColor = System.Drawing.Color.White;
			this.productionChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.productionChartControl.Location = new System.Drawing.Point(0, 0);
			this.productionChartControl.Name = "productionChartControl";
			this.productionChartControl.Size = new System.Drawing.Size(400, 250);
			this.productionChartControl.TabIndex = 10;
			this.productionChartControl.EnableWaitAnim = false;
			// BalanceControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlGraphic);
			this.Name = "BalanceControl";
			this.Size = new System.Drawing.Size(400, 250);
			this.pnlGraphic.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		#endregion
	}
}
