namespace Jalvavel.Forms.Plm.ProjectManager
{
    using Jalvavel.Forms.Plm.ProjectManager.AssemblyAction.Scribing;
	
	using System.Windows.Forms;
	using System.ComponentModel;
	
	[DesignTimeVisible(false)]
	public class FormScribingCompanyOptions : Jalvavel.Forms.Data.FormStandard
	{	
		private IContainer components;  		
		internal ScribingOptionControl scribingOptionControl;
		internal System.Windows.Forms.BindingSource bsCompanyRow;		
				
		public FormScribingCompanyOptions()
		{
		   InitializeComponent();
					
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
		   this.components = new System.ComponentModel.Container();

		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScribingCompanyOptions));this.scribingOptionControl = new ScribingOptionControl();
			this.bsCompanyRow = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsCompanyRow)).BeginInit();
			this.SuspendLayout();

// 
// pnlRecherche
// 
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
			| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlRecherche.Style.GradientAngle = 90;
			// 
			// pnlPrincipal
			// 
            this.pnlPrincipal.Controls.Add(this.scribingOptionControl);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
		    this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
			| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlPrincipal.Style.GradientAngle = 90;
// 
// lblCle0
// 
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCle0.Text = "Company";
// 
// lblCle1
// 
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
//			
// ecCle0		
//
			this.ecCle0.Champ = "";
			this.ecCle0.ChampCle = @"CPY_Key";
			this.ecCle0.Table = @"Company";
			this.ecCle0.Titre = @"Company";
// 
// bsCompanyRow
// 
			this.bsCompanyRow.DataSource = typeof(NormeLin.Base.Company.Company_Row);
// 
// scribingOptionControl
// 
			this.scribingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scribingOptionControl.DataBindings.Add(new System.Windows.Forms.Binding("ScribingOptions", this.bsCompanyRow, "CPY_SCRIBING_OPT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.scribingOptionControl.Location = new System.Drawing.Point(0, 0);
			this.scribingOptionControl.Name = "scribingOptionControl";
			this.scribingOptionControl.Size = new System.Drawing.Size(881, 317);
			this.scribingOptionControl.TabIndex = 0;		

			this.ActiveKey2 = false;			
			this.LabelKey1 = "Company";
						
            this.Name = "FormScribingCompanyOptions";
			this.Titre = "Options de tracés du Client";
			this.HelpId = 222;
			this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteRight, 0);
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
	}
}
