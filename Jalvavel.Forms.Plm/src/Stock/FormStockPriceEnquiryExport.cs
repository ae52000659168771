/*
 * Declares the layout of a small dialog with a folder-path box and its label on the main panel,
 * plus OK and Cancel buttons on the inherited state bar. The separate manager class attaches the
 * button behavior.
 */
namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockPriceEnquiryExport : Jalvavel.Forms.FormBaseDialog
	{
		private global::System.ComponentModel.IContainer components;

		internal global::ElnoRa.PathTextBox tbDirectory;

		internal global::DevComponents.DotNetBar.LabelX lblDirectory;

		internal global::DevComponents.DotNetBar.ButtonItem btnOk;

		internal global::DevComponents.DotNetBar.ButtonItem btnCancel;

		public FormStockPriceEnquiryExport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Jalvavel.Forms.Plm.Stock.FormStockPriceEnquiryExport));
			this.tbDirectory = new global::ElnoRa.PathTextBox();
			this.lblDirectory = new global::DevComponents.DotNetBar.LabelX();
			this.btnOk = new global::DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
			((global::System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[2] { this.btnOk, this.btnCancel });
			this.stateBar.Location = new global::System.Drawing.Point(0, 115);
			this.stateBar.Size = new global::System.Drawing.Size(530, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.tbDirectory);
			this.pnlPrincipal.Controls.Add(this.lblDirectory);
			this.pnlPrincipal.Size = new global::System.Drawing.Size(530, 115);
			this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// tbDirectory
			// 
			this.tbDirectory.BackgroundStyle.Class = global::aps.aicm(217200);
			this.tbDirectory.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbDirectory.ForeColor = global::System.Drawing.SystemColors.ControlText;
			this.tbDirectory.Location = new global::System.Drawing.Point(161, 21);
			this.tbDirectory.MandatoryField = false;
			this.tbDirectory.Name = global::aps.aicm(217250);
			this.tbDirectory.RootFolder = global::System.Environment.SpecialFolder.Personal;
			this.tbDirectory.ShowNewFolderButton = false;
			this.tbDirectory.Size = new global::System.Drawing.Size(292, 20);
			this.tbDirectory.TabIndex = 21;
			this.tbDirectory.Text = "";
			this.tbDirectory.ValidateOnValidPath = true;
			// 
			// lblDirectory
			// 
			this.lblDirectory.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lblDirectory.Location = new global::System.Drawing.Point(39, 20);
			this.lblDirectory.Name = global::aps.aicm(217216);
			this.lblDirectory.Size = new global::System.Drawing.Size(116, 23);
			this.lblDirectory.TabIndex = 20;
			this.lblDirectory.Text = global::aps.aicm(217262);
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = (global::System.Drawing.Icon)resources.GetObject(global::aps.aicm(217113));
			this.btnOk.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = global::aps.aicm(217194);
			this.btnOk.Text = global::aps.aicm(217214);
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (global::System.Drawing.Icon)resources.GetObject(global::aps.aicm(217153));
			this.btnCancel.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = global::aps.aicm(217168);
			this.btnCancel.Text = global::aps.aicm(217178);
			// 
			// FormStockPriceEnquiryExport
			// 
			this.ClientSize = new global::System.Drawing.Size(530, 157);
			this.DoubleBuffered = true;
			this.MinimumSize = new global::System.Drawing.Size(550, 200);
			this.Name = global::aps.aicm(217229);
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((global::System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
