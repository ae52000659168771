using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.UI;
using NormeLin;
using ElnoRa;
using ElnoRa.ToolPath;
using NormeLin.Plm;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
	[DesignTimeVisible(false)]
	public class FormToolPath : FormStandard
	{

		internal ToolPathFilePreviewControl toolPathFilePreviewControl;

		private System.ComponentModel.IContainer components;

		internal ToolPathFileControl toolPathFileControl;

		internal ButtonItem btnOptions;

		internal ButtonItem btnRelativCenter;

		private PanelEx pnlFileExplorer;

		private ImageList imageListHeader;

		internal ButtonItem btnCenter;

		internal PanelEx pnlFilePreview;

		internal SpDockingExtender spDockingExtender;

        public FormToolPath() : base()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormToolPath));
			this.toolPathFileControl = new ToolPathFileControl();
			this.toolPathFilePreviewControl = new ToolPathFilePreviewControl();
			this.spDockingExtender = new SpDockingExtender();
			this.pnlFileExplorer = new PanelEx();
			this.pnlFilePreview = new PanelEx();
			this.btnRelativCenter = new ButtonItem();
			this.btnOptions = new ButtonItem();
			this.imageListHeader = new ImageList(this.components);
			this.btnCenter = new ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolPathFilePreviewControl)).BeginInit();
			this.pnlFileExplorer.SuspendLayout();
			this.pnlFilePreview.SuspendLayout();
			base.SuspendLayout();
			//
			// tsButtonBar
			//
			this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
			//
			// pnlRecherche
			//
			this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
			this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			//
			// pnlPrincipal
			//
			this.pnlPrincipal.Controls.Add(this.pnlFilePreview);
			this.pnlPrincipal.Controls.Add(this.pnlFileExplorer);
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
			this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
			this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			//
			// lblCle0
			//
			this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
			//
			// tsBtnTools
			//
			this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnOptions,
			this.btnCenter,
			this.btnRelativCenter});
			//
			// lblCle1
			//
			this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
			//
			// ecCle1
			//
			this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
			//
			// dockSites
			//
			this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
			//
			// barManager
			//
			this.barManager.Images = this.imageListHeader;
			//
			// toolBarDockSites
			//
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
			//
			// ecCle0
			//
			this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
			//
			// toolPathFileControl
			//
			this.toolPathFileControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolPathFileControl.Location = new System.Drawing.Point(0, 0);
			this.toolPathFileControl.Name = "toolPathFileControl";
			this.toolPathFileControl.Size = new System.Drawing.Size(255, 294);
			this.spDockingExtender.GetSpDockProperties(this.toolPathFileControl).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolPathFileControl).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolPathFileControl).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolPathFileControl).StateButton = null;
			this.toolPathFileControl.TabIndex = 0;
			//
			// toolPathFilePreviewControl
			//
			this.toolPathFilePreviewControl.BackColor = Color.FromArgb(((int)(((byte)0))), ((int)(((byte)0))), ((int)(((byte)0))), ((int)(((byte)0))));
			this.toolPathFilePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolPathFilePreviewControl.Location = new System.Drawing.Point(0, 0);
			this.toolPathFilePreviewControl.Name = "toolPathFilePreviewControl";
			this.toolPathFilePreviewControl.Size = new System.Drawing.Size(830, 294);
			this.spDockingExtender.GetSpDockProperties(this.toolPathFilePreviewControl).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.toolPathFilePreviewControl).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.toolPathFilePreviewControl).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this.toolPathFilePreviewControl).StateButton = null;
			this.toolPathFilePreviewControl.TabIndex = 1;
			this.toolPathFilePreviewControl.TabStop = false;
			this.toolPathFilePreviewControl.ToolPathFileControl = toolPathFileControl;
			//
			// spDockingExtender
			//
			this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.Free;
			//
			// pnlFileExplorer
			//
			this.pnlFileExplorer.CanvasColor = SystemColors.Control;
			this.pnlFileExplorer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlFileExplorer.Controls.Add(this.toolPathFileControl);
			this.pnlFileExplorer.DisabledBackColor = Color.Empty;
			this.pnlFileExplorer.Location = new System.Drawing.Point(22, 20);
			this.pnlFileExplorer.Name = "pnlFileExplorer";
			this.pnlFileExplorer.Size = new System.Drawing.Size(255, 294);
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).DockSite = System.Windows.Forms.DockStyle.Left;
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).ImageIndex = 0;
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlFileExplorer).Title = "Liste des modifications";
			this.pnlFileExplorer.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFileExplorer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlFileExplorer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFileExplorer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFileExplorer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFileExplorer.Style.GradientAngle = 90;
			this.pnlFileExplorer.TabIndex = 3;
			//
			// pnlFilePreview
			//
			this.pnlFilePreview.CanvasColor = SystemColors.Control;
			this.pnlFilePreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlFilePreview.Controls.Add(this.toolPathFilePreviewControl);
			this.pnlFilePreview.DisabledBackColor = Color.Empty;
			this.pnlFilePreview.Location = new System.Drawing.Point(293, 20);
			this.pnlFilePreview.Name = "pnlFilePreview";
			this.pnlFilePreview.Size = new System.Drawing.Size(830, 294);
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).DockSite = System.Windows.Forms.DockStyle.Fill;
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).ImageIndex = 1;
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).StateButton = null;
			this.spDockingExtender.GetSpDockProperties(this.pnlFilePreview).Title = "Aperçu rapide";
			this.pnlFilePreview.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFilePreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlFilePreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFilePreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFilePreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFilePreview.Style.GradientAngle = 90;
			this.pnlFilePreview.TabIndex = 7;
			//
			// btnRelativCenter
			//
			this.btnRelativCenter.AutoCheckOnClick = true;
			this.btnRelativCenter.Icon = (Icon)componentResourceManager.GetObject("btnRelativCenter.Icon");
			this.btnRelativCenter.Name = "btnRelativCenter";
			this.btnRelativCenter.Text = "Redéfinir le centre";
			//
			// btnOptions
			//
			this.btnOptions.Icon = (Icon)componentResourceManager.GetObject("btnOption.Icon");
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Text = "Options d'affichage";
			//
			// imageListHeader
			//
			this.imageListHeader.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageListHeader.ImageStream");
			this.imageListHeader.TransparentColor = Color.Transparent;
			this.imageListHeader.Images.SetKeyName(0, "xTreeView16.ico");
			this.imageListHeader.Images.SetKeyName(1, "xImageBrowser16.png");
			//
			// btnCenter
			//
			this.btnCenter.Icon = (Icon)componentResourceManager.GetObject("toolStripButton1.Icon");
			this.btnCenter.Name = "toolStripButton1";
			this.btnCenter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlB);
			this.btnCenter.Text = "Définir l\'axe de révolution";
			//
			// FormToolPath
			//
			this.DockingExtender = this.spDockingExtender;
			this.Name = "FormGenerique";
			this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Hide;
			this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
			this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
			this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
			this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
			this.Titre = "Reformulation des chemins d\'usinage";
			//
			// FormToolPath.Controls
			//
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
            ((System.ComponentModel.ISupportInitialize)(this.toolPathFilePreviewControl)).EndInit();
            this.pnlFileExplorer.ResumeLayout(false);
            this.pnlFilePreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}

}
