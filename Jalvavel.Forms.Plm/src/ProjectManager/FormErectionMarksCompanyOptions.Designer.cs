namespace Jalvavel.Forms.Plm.ProjectManager
{
	using Jalvavel.Forms.Data;

	partial class FormErectionMarksCompanyOptions
	{
		#region Designer generated code

		private global::System.ComponentModel.IContainer components;
        internal System.Windows.Forms.BindingSource bsCompanyRow;
		internal Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.ErectionMarksOptionsControl erectionMarksOptionControl;

		[global::System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bsCompanyRow = new System.Windows.Forms.BindingSource(this.components);
            this.erectionMarksOptionControl = new Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.ErectionMarksOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.erectionMarksOptionControl);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "NAME";
            this.ecCle0.ChampCle = "COMPANY_ID";
            this.ecCle0.Table = "COMPANY";
            this.ecCle0.Titre = "Key";
            // 
            // bsCompanyRow
            // 
            this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
            // 
            // erectionMarksOptionControl
            // 
            this.erectionMarksOptionControl.DataBindings.Add(new System.Windows.Forms.Binding("ErectionMarksOptionsBindable", this.bsCompanyRow, "CPY_POSMARK_OPT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.erectionMarksOptionControl.ErectionMarksOptionsBindable = "Default";
            this.erectionMarksOptionControl.Location = new System.Drawing.Point(1, 1);
            this.erectionMarksOptionControl.Name = "erectionMarksOptionControl";
            this.erectionMarksOptionControl.Size = new System.Drawing.Size(1141, 313);
            this.erectionMarksOptionControl.TabIndex = 0;
            this.erectionMarksOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // FormErectionMarksCompanyOptions
            // 
            this.Name = "FormCompanyOptions";
            this.ActiveKey2 = false;
            this.HelpId = 245;
            this.Titre = "Company level options";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);            
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
