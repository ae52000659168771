/*
 * Wraps one dashboard gadget in a panel that fills this control. The constructor keeps the item's
 * comment, takes dgaId and a title from the given row, then builds a GadgetControl from cpyId and
 * dgaId. Only when that control has both its rows does it deserialize settings, dock the control
 * into the panel and load or refresh its chart.
 */
using ElnoRa.Data.Alridex.Dashboard;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Analysis.DashboardGadget;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using System.Windows.Forms;

namespace Jalvavel.WorkshopDisplay.Controls
{
	public class GadgetItemControl : UserControl
	{
		public int DgaId => dgaId;

		public int CpyId => cpyId;

		public string Title => title;

		public GadgetControl GadgetControl => gadgetControl;

		public string Comment => comment;

		private int dgaId;

		private int cpyId;

		private string title = string.Empty;

		private string comment = string.Empty;

		private GadgetControl gadgetControl;

		private DashboardGadget_Row dashBoardGadgetRow;

		private System.ComponentModel.IContainer components;

		internal Panel pnlGraphic;

		public GadgetItemControl()
		{
			InitializeComponent();
		}

		public GadgetItemControl(GadgetDisplayItem gadgetItem, int cpyId, DashboardGadget_Row dashBoardGadgetRow)
		{
			InitializeComponent();
			this.dashBoardGadgetRow = dashBoardGadgetRow;
			comment = gadgetItem.Comment;
			// Without a row, dgaId stays 0.
			if (!this.dashBoardGadgetRow.IsNullOrDbNull())
			{
				dgaId = dashBoardGadgetRow.DGA_ID.ToInt32();
				// The title joins DASH_CODE and DGA_NAME with an underscore, so "D1" and "Load"
				// give "D1_Load"; with no row it stays empty.
				title = ((Row)this.dashBoardGadgetRow)["DASH_CODE"].ToString() + "_" + ((Row)this.dashBoardGadgetRow)["DGA_NAME"].ToString();
			}
			this.cpyId = cpyId;
			gadgetControl = new GadgetControl(this.cpyId, dgaId);
			// Settings from DGA_CONFIG are read before the chart loads; if either row is missing,
			// the panel stays empty.
			if (!gadgetControl.DashboardGadgetRow.IsNullOrDbNull() && !gadgetControl.GadgetRow.IsNullOrDbNull())
			{
				LoadGadgetSettings();
				pnlGraphic.Controls.Add(gadgetControl);
				gadgetControl.Dock = DockStyle.Fill;
				LoadGadgetControl();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs even when disposing is false; nulling it makes a repeated Dispose skip it.
			gadgetControl?.Dispose();
			gadgetControl = null;
			base.Dispose(disposing);
		}

		private void LoadGadgetSettings()
		{
			gadgetControl.GetSetting.Deserialize(gadgetControl.DashboardGadgetRow.DGA_CONFIG.ToString());
		}

		private void LoadGadgetControl()
		{
			if (gadgetControl.ChartLoaded)
			{
				gadgetControl.UpdateGadget();
			}
			else
			{
				gadgetControl.LoadGadget();
			}
		}

		private void InitializeComponent()
		{
			pnlGraphic = new global::System.Windows.Forms.Panel();
			base.SuspendLayout();
			pnlGraphic.Location = new global::System.Drawing.Point(0, 0);
			pnlGraphic.Name = "pnlGraphic";
			pnlGraphic.Size = new global::System.Drawing.Size(378, 236);
			pnlGraphic.TabIndex = 12;
			pnlGraphic.Dock = global::System.Windows.Forms.DockStyle.Fill;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			BackColor = global::System.Drawing.Color.White;
			Controls.Add(pnlGraphic);
			Name = "GadgetItemControl";
			base.Size = new global::System.Drawing.Size(378, 236);
			ResumeLayout(false);
		}
	}
}
