namespace Jalvavel.Forms.Plm.ProjectManager.Xls
{
	public class FormSelectBar : FormBaseDialog
	{
		private System.ComponentModel.IContainer components = null;

		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		private DevComponents.DotNetBar.LabelX lblBar;
		private DevComponents.DotNetBar.LabelX lblNesting;
		private DevComponents.DotNetBar.LabelX lblFabjob;
		internal ElnoRa.Data.DBSearchTextBox dbstbNesting;
		internal ElnoRa.Data.DBSearchTextBox dbstbBar;
		internal ElnoRa.Data.DBSearchTextBox dbstbFabjob;
		internal System.Windows.Forms.BindingSource bsSelectedBarBinder;

		public FormSelectBar()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectBar));
			this.components = new System.ComponentModel.Container();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.dbstbFabjob = new ElnoRa.Data.DBSearchTextBox();
			this.bsSelectedBarBinder = new System.Windows.Forms.BindingSource(this.components);
			this.dbstbBar = new ElnoRa.Data.DBSearchTextBox();
			this.dbstbNesting = new ElnoRa.Data.DBSearchTextBox();
			this.lblFabjob = new DevComponents.DotNetBar.LabelX();
			this.lblNesting = new DevComponents.DotNetBar.LabelX();
			this.lblBar = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsSelectedBarBinder)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 245);
			this.stateBar.Size = new System.Drawing.Size(418, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.dbstbBar);
			this.pnlPrincipal.Controls.Add(this.dbstbFabjob);
			this.pnlPrincipal.Controls.Add(this.dbstbNesting);
			this.pnlPrincipal.Controls.Add(this.lblFabjob);
			this.pnlPrincipal.Controls.Add(this.lblNesting);
			this.pnlPrincipal.Controls.Add(this.lblBar);
			this.pnlPrincipal.Size = new System.Drawing.Size(418, 245);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "_Ok";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "_Cancel";
			// 
			// dbstbFabjob
			// 
			this.dbstbFabjob.AffichageIcone = true;
			this.dbstbFabjob.AllowDBNull = true;
			this.dbstbFabjob.AllowManualBackColor = false;
			this.dbstbFabjob.AutoCreation = false;
			this.dbstbFabjob.bConfirmeCreation = true;
			this.dbstbFabjob.Champ = "FJB_Ident";
			this.dbstbFabjob.ChampCle = "FJB_Id";
			this.dbstbFabjob.ChampDefaultSort = null;
			this.dbstbFabjob.DataBindings.Add(new System.Windows.Forms.Binding("Val", this.bsSelectedBarBinder, "FjbId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbFabjob.ForbiddenChar = null;
			this.dbstbFabjob.GetValRequete = false;
			this.dbstbFabjob.HasEmptyRow = false;
			this.dbstbFabjob.Location = new System.Drawing.Point(143, 23);
			this.dbstbFabjob.MandatoryField = false;
			this.dbstbFabjob.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbFabjob.MaxLength = 32767;
			this.dbstbFabjob.ModeRequete = true;
			this.dbstbFabjob.Name = "dbstbFabjob";
			this.dbstbFabjob.ReadOnly = false;
			this.dbstbFabjob.Requete = null;
			this.dbstbFabjob.SelectionLength = 0;
			this.dbstbFabjob.SelectionStart = 0;
			this.dbstbFabjob.SelectProfileAuto = false;
			this.dbstbFabjob.Size = new System.Drawing.Size(249, 20);
			this.dbstbFabjob.TabIndex = 0;
			this.dbstbFabjob.Table = "pro.FabJob";
			this.dbstbFabjob.Titre = "_Fabjob";
			// 
			// bsSelectedBarBinder
			// 
			this.bsSelectedBarBinder.DataSource = typeof(Jalvavel.Forms.Plm.ProjectManager.Xls.SelectedBarBinder);
			// 
			// dbstbBar
			// 
			this.dbstbBar.AffichageIcone = true;
			this.dbstbBar.AllowDBNull = true;
			this.dbstbBar.AllowManualBackColor = false;
			this.dbstbBar.AutoCreation = false;
			this.dbstbBar.bConfirmeCreation = true;
			this.dbstbBar.Champ = "BAR_Ref";
			this.dbstbBar.ChampCle = "BAR_Id";
			this.dbstbBar.ChampDefaultSort = null;
			this.dbstbBar.DataBindings.Add(new System.Windows.Forms.Binding("Val", this.bsSelectedBarBinder, "BarId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbBar.ForbiddenChar = null;
			this.dbstbBar.GetValRequete = false;
			this.dbstbBar.HasEmptyRow = false;
			this.dbstbBar.Location = new System.Drawing.Point(143, 87);
			this.dbstbBar.MandatoryField = false;
			this.dbstbBar.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbBar.MaxLength = 32767;
			this.dbstbBar.ModeRequete = true;
			this.dbstbBar.Name = "dbstbBar";
			this.dbstbBar.ReadOnly = false;
			this.dbstbBar.Requete = null;
			this.dbstbBar.SelectionLength = 0;
			this.dbstbBar.SelectionStart = 0;
			this.dbstbBar.SelectProfileAuto = false;
			this.dbstbBar.Size = new System.Drawing.Size(249, 20);
			this.dbstbBar.TabIndex = 2;
			this.dbstbBar.Table = "ppr.vuBar";
			this.dbstbBar.Titre = "_BarRef";
			// 
			// dbstbNesting
			// 
			this.dbstbNesting.AffichageIcone = true;
			this.dbstbNesting.AllowDBNull = true;
			this.dbstbNesting.AllowManualBackColor = false;
			this.dbstbNesting.AutoCreation = false;
			this.dbstbNesting.bConfirmeCreation = true;
			this.dbstbNesting.Champ = "NES_Ident";
			this.dbstbNesting.ChampCle = "NES_Id";
			this.dbstbNesting.ChampDefaultSort = null;
			this.dbstbNesting.DataBindings.Add(new System.Windows.Forms.Binding("Val", this.bsSelectedBarBinder, "NesId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.dbstbNesting.ForbiddenChar = null;
			this.dbstbNesting.GetValRequete = false;
			this.dbstbNesting.HasEmptyRow = false;
			this.dbstbNesting.Location = new System.Drawing.Point(143, 55);
			this.dbstbNesting.MandatoryField = false;
			this.dbstbNesting.Margin = new System.Windows.Forms.Padding(0);
			this.dbstbNesting.MaxLength = 32767;
			this.dbstbNesting.ModeRequete = true;
			this.dbstbNesting.Name = "dbstbNesting";
			this.dbstbNesting.ReadOnly = false;
			this.dbstbNesting.Requete = null;
			this.dbstbNesting.SelectionLength = 0;
			this.dbstbNesting.SelectionStart = 0;
			this.dbstbNesting.SelectProfileAuto = false;
			this.dbstbNesting.Size = new System.Drawing.Size(249, 20);
			this.dbstbNesting.TabIndex = 1;
			this.dbstbNesting.Table = "Plm.vuNesting";
			this.dbstbNesting.Titre = "_Nesting";
			// 
			// lblFabjob
			// 
			this.lblFabjob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFabjob.Location = new System.Drawing.Point(22, 23);
			this.lblFabjob.Name = "lblFabjob";
			this.lblFabjob.Size = new System.Drawing.Size(104, 23);
			this.lblFabjob.TabIndex = 4;
			this.lblFabjob.Text = "_Fabjob";
			// 
			// lblNesting
			// 
			this.lblNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNesting.Location = new System.Drawing.Point(22, 55);
			this.lblNesting.Name = "lblNesting";
			this.lblNesting.Size = new System.Drawing.Size(104, 23);
			this.lblNesting.TabIndex = 5;
			this.lblNesting.Text = "_Nesting";
			// 
			// lblBar
			// 
			this.lblBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBar.Location = new System.Drawing.Point(22, 84);
			this.lblBar.Name = "lblBar";
			this.lblBar.Size = new System.Drawing.Size(104, 23);
			this.lblBar.TabIndex = 6;
			this.lblBar.Text = "_BarRef";
			// 
			// FormSelectBar
			// 
			this.ClientSize = new System.Drawing.Size(418, 287);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormSelectBar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "_BarRef";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsSelectedBarBinder)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
