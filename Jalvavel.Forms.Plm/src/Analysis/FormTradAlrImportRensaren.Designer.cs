namespace Jalvavel.Forms.Plm.Analysis
{
	public partial class FormTradAlrImportRensaren : FormBaseDialog
	{
		private System.ComponentModel.IContainer components;

		internal DevComponents.DotNetBar.ButtonItem btnOK;

		internal DevComponents.DotNetBar.ButtonItem btnCancel;

		internal ElnoRa.SpComboBox cbLang;

		private DevComponents.Editors.ComboItem item;

		internal DevComponents.DotNetBar.LabelX lblMachineSummary;

		internal DevComponents.DotNetBar.LabelX lblChooseLang;

		private DevComponents.Editors.ComboItem item1;

		private DevComponents.Editors.ComboItem item2;

		[global::System.Diagnostics.DebuggerNonUserCode]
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

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.Analysis.FormTradAlrImportRensaren));
			btnOK = new DevComponents.DotNetBar.ButtonItem();
			btnCancel = new DevComponents.DotNetBar.ButtonItem();
			cbLang = new ElnoRa.SpComboBox();
			item = new DevComponents.Editors.ComboItem();
			lblMachineSummary = new DevComponents.DotNetBar.LabelX();
			lblChooseLang = new DevComponents.DotNetBar.LabelX();
			item1 = new DevComponents.Editors.ComboItem();
			item2 = new DevComponents.Editors.ComboItem();
			((global::System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
			((global::System.Windows.Forms.Control)pnlPrincipal).SuspendLayout();
			((global::System.Windows.Forms.Control)this).SuspendLayout();
			stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[2] { btnOK, btnCancel });
			stateBar.Location = new global::System.Drawing.Point(0, 155);
			stateBar.Size = new global::System.Drawing.Size(427, 42);
			((global::System.Windows.Forms.Control)this).Controls.SetChildIndex((global::System.Windows.Forms.Control)stateBar, 0);
			((global::System.Windows.Forms.Control)this).Controls.SetChildIndex((global::System.Windows.Forms.Control)pnlPrincipal, 0);
			((global::System.ComponentModel.ISupportInitialize)stateBar).EndInit();
			((global::System.Windows.Forms.Control)pnlPrincipal).Controls.Add((global::System.Windows.Forms.Control)lblMachineSummary);
			((global::System.Windows.Forms.Control)pnlPrincipal).Controls.Add((global::System.Windows.Forms.Control)cbLang);
			((global::System.Windows.Forms.Control)pnlPrincipal).Controls.Add((global::System.Windows.Forms.Control)lblChooseLang);
			((global::System.Windows.Forms.Control)pnlPrincipal).Size = new global::System.Drawing.Size(427, 155);
			pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Left;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			((global::System.Windows.Forms.ComboBox)cbLang).DisplayMember = "Text";
			((global::System.Windows.Forms.ComboBox)cbLang).ItemHeight = 17;
			((DevComponents.DotNetBar.Controls.ComboBoxEx)cbLang).Items.AddRange(new object[3] { item, item1, item2 });
			((global::System.Windows.Forms.Control)cbLang).Location = new global::System.Drawing.Point(271, 118);
			((global::System.Windows.Forms.Control)cbLang).Name = "cbLang";
			((global::System.Windows.Forms.Control)cbLang).Size = new global::System.Drawing.Size(144, 23);
			((global::System.Windows.Forms.ComboBox)cbLang).DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			((global::System.Windows.Forms.ComboBox)cbLang).DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			((global::System.Windows.Forms.Control)cbLang).ForeColor = global::System.Drawing.Color.Black;
			((global::System.Windows.Forms.ComboBox)cbLang).FormattingEnabled = true;
			((DevComponents.DotNetBar.Controls.ComboBoxEx)cbLang).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((global::System.Windows.Forms.Control)cbLang).TabIndex = 1;
			item.Text = "Anglais";
			btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnOK.Icon = (global::System.Drawing.Icon)resources.GetObject("btnOK.Icon");
			((DevComponents.DotNetBar.BaseItem)btnOK).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			((DevComponents.DotNetBar.BaseItem)btnOK).Name = "btnOK";
			((DevComponents.DotNetBar.BaseItem)btnOK).Text = "OK";
			btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			btnCancel.Icon = (global::System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
			((DevComponents.DotNetBar.BaseItem)btnCancel).ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			((DevComponents.DotNetBar.BaseItem)btnCancel).Name = "btnCancel";
			((DevComponents.DotNetBar.BaseItem)btnCancel).Text = "Annuler";

			((DevComponents.DotNetBar.BaseItemControl)lblMachineSummary).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((global::System.Windows.Forms.Control)lblMachineSummary).Location = new global::System.Drawing.Point(31, 24);
			((global::System.Windows.Forms.Control)lblMachineSummary).Name = "lblMachineSummary";
			((global::System.Windows.Forms.Control)lblMachineSummary).Size = new global::System.Drawing.Size(384, 88);
			((global::System.Windows.Forms.Control)lblMachineSummary).TabIndex = 2;
			((global::System.Windows.Forms.Control)lblMachineSummary).Text = "lblMachineSummary";


			((DevComponents.DotNetBar.BaseItemControl)lblChooseLang).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((global::System.Windows.Forms.Control)lblChooseLang).Location = new global::System.Drawing.Point(31, 116);
			((global::System.Windows.Forms.Control)lblChooseLang).Name = "lblChooseLang";
			((global::System.Windows.Forms.Control)lblChooseLang).Size = new global::System.Drawing.Size(234, 23);
			((global::System.Windows.Forms.Control)lblChooseLang).TabIndex = 3;
			((global::System.Windows.Forms.Control)lblChooseLang).Text = "Langue:";
			lblChooseLang.TextAlignment = global::System.Drawing.StringAlignment.Far;

			item1.Text = "V1";
			item2.Text = "Element1";
			((global::System.Windows.Forms.Form)this).ClientSize = new global::System.Drawing.Size(427, 197);
			this.DoubleBuffered = true;
			((global::System.Windows.Forms.Form)this).Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			((global::System.Windows.Forms.Control)this).Name = "FormTradNcImportRensaren";
			((global::System.Windows.Forms.Form)this).StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			((global::System.Windows.Forms.Control)this).Text = "Importer la traduction depuis une machine";
			((global::System.Windows.Forms.Control)pnlPrincipal).ResumeLayout(performLayout: false);
			((global::System.Windows.Forms.Control)this).ResumeLayout(performLayout: false);
		}
	}
}
