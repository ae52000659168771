using DevComponents.DotNetBar;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using Jalvavel.Forms.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
	public sealed class FormProductionWorkflow : FormWorkflowBase
	{
		public FormProductionWorkflow()
		{
			InitializeComponent();
		}
		#region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProductionWorkflow));
            this.btnConfigImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnDoImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddGrpFabToConnection = new DevComponents.DotNetBar.ButtonItem();
            this.btnRemoveGrpFabToConnection = new DevComponents.DotNetBar.ButtonItem();
            this.btnGrid = new DevComponents.DotNetBar.ButtonItem();
            this.dxeMain = new ElnoRa.SpDockingExtender();
            this.imlIcones = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stcLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSide
            // 
            this.pnlSide.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlSide.Location = new System.Drawing.Point(4, 6);
            this.pnlSide.Size = new System.Drawing.Size(156, 202);
            this.dxeMain.GetSpDockProperties(this.pnlSide).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.pnlSide).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.pnlSide).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dxeMain.GetSpDockProperties(this.pnlSide).ImageIndex = 1;
            this.dxeMain.GetSpDockProperties(this.pnlSide).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dxeMain.GetSpDockProperties(this.pnlSide).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.dxeMain.GetSpDockProperties(this.pnlSide).StateButton = null;
            this.pnlSide.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSide.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSide.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSide.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSide.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSide.Style.GradientAngle = 90;
            // 
            // stcLayout
            // 
            this.stcLayout.ControlBox.CloseBox.Name = "";
            this.stcLayout.ControlBox.MenuBox.Name = "";
            this.stcLayout.ControlBox.Name = "";
            this.stcLayout.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcLayout.ControlBox.MenuBox,
            this.stcLayout.ControlBox.CloseBox});
            this.stcLayout.Dock = System.Windows.Forms.DockStyle.None;
            this.stcLayout.Location = new System.Drawing.Point(166, 6);
            this.stcLayout.Size = new System.Drawing.Size(712, 399);
            this.dxeMain.GetSpDockProperties(this.stcLayout).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.stcLayout).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.stcLayout).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.dxeMain.GetSpDockProperties(this.stcLayout).ImageIndex = 0;
            this.dxeMain.GetSpDockProperties(this.stcLayout).StateButton = null;
            // 
            // tvProductionWorkflow
            // 
            this.tvProductionWorkflow.Dock = System.Windows.Forms.DockStyle.None;
            this.tvProductionWorkflow.Location = new System.Drawing.Point(4, 214);
            this.tvProductionWorkflow.Size = new System.Drawing.Size(156, 191);
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).ImageIndex = 2;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).Order = 1;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.dxeMain.GetSpDockProperties(this.tvProductionWorkflow).StateButton = null;
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(881, 43);
            this.dxeMain.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Location = new System.Drawing.Point(0, 43);
            this.dxeMain.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 406);
            this.dxeMain.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.SetChildIndex(this.pnlSide, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.tvProductionWorkflow, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.stcLayout, 0);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dxeMain.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGrid,
            this.btnAddGrpFabToConnection,
            this.btnRemoveGrpFabToConnection,
            this.btnConfigImport,
            this.btnDoImport});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dxeMain.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.dxeMain.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dxeMain.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dxeMain.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dxeMain.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dxeMain.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.imlIcones;
            // 
            // toolBarDockSiteLeft
            // 
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.dxeMain.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // btnConfigImport
            // 
            this.btnConfigImport.BeginGroup = true;
            this.btnConfigImport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            // 
            // btnGrid
            // 
            this.btnGrid.AutoCheckOnClick = true;
            // 
            // dxeMain
            // 
            this.dxeMain.FormDockingMode = ElnoRa.DockingMode.Internal;
            // 
            // imlIcones
            // 
            this.imlIcones.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FormProductionWorkflow
            // 
            this.DockingExtender = this.dxeMain;
            this.HelpId = 55;
            this.dxeMain.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dxeMain.GetSpDockProperties(this).DockPanel = null;
            this.dxeMain.GetSpDockProperties(this).ImageIndex = -1;
            this.dxeMain.GetSpDockProperties(this).StateButton = null;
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
            ((System.ComponentModel.ISupportInitialize)(this.stcLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
        internal DevComponents.DotNetBar.ButtonItem btnConfigImport;
        internal DevComponents.DotNetBar.ButtonItem btnDoImport;
        internal DevComponents.DotNetBar.ButtonItem btnGrid;
        internal DevComponents.DotNetBar.ButtonItem btnAddGrpFabToConnection;
        internal DevComponents.DotNetBar.ButtonItem btnRemoveGrpFabToConnection;
        private ElnoRa.SpDockingExtender dxeMain;
        private System.Windows.Forms.ImageList imlIcones;
        #endregion
    }
}
