using Jalvavel.Edition;
using ElnoRa.Graphics;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NormeLin;
using NormeLin.Plm;
using DevComponents.DotNetBar;
using ZalneBex;
using ElnoRa;
using Jalvavel.Processes.Plm;
using DevComponents.AdvTree;
using System.Collections.Generic;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using ElnoRa.Data.Alridex;

namespace Jalvavel.Forms.Plm.Palletizing
{
	[DesignTimeVisible(false)]
	public class FormPalletisingCompareBase : Jalvavel.Forms.Base.FormCompare
	{

        #region Constructeur
        /// <summary>
        /// ''' Constructeur
        /// ''' </summary>
        /// ''' <remarks></remarks>
        public FormPalletisingCompareBase()
		{
			InitializeComponent();
		}
		#endregion
		
		private System.ComponentModel.IContainer components;

        #region Méthodes Protected
        /// <summary>
        /// ''' 
        /// ''' </summary>
        /// ''' <param name="disposing"></param>
        /// ''' <remarks>Surchage de la méthode Dispose pour nettoyer la liste des composants</remarks>
        protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

        #region " InitializeComponent() "
        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        internal System.Windows.Forms.ImageList ilNodes;
		internal DevComponents.DotNetBar.ButtonItem btnBarAdd;
		internal DevComponents.DotNetBar.ButtonItem btnBarUpdate;
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPalletisingCompareBase));
            this.components = new System.ComponentModel.Container();
            this.btnBarAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnBarUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.ilNodes = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).BeginInit();
            this.compareControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBarAdd
            // 
            this.btnBarAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarAdd.Icon")));
            this.btnBarAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarAdd.Name = "btnBarAdd";
            this.btnBarAdd.Text = "Ajouter";
            // 
            // btnBarUpdate
            // 
            this.btnBarUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBarUpdate.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBarUpdate.Icon")));
            this.btnBarUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnBarUpdate.Name = "btnBarUpdate";
            this.btnBarUpdate.Text = "Modifier";
            // 
            // ilNodes
            // 
            this.ilNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodes.ImageStream")));
            this.ilNodes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodes.Images.SetKeyName(0, "finance.png");
            this.ilNodes.Images.SetKeyName(1, "stock.png");
            this.ilNodes.Images.SetKeyName(2, "management.png");
            this.ilNodes.Images.SetKeyName(3, "Plan_Envoyé.png");
            // 
            // compareControl1
            // 
            // 
            // 
            // 
            this.compareControl1.AdvTreeLeft.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeLeft.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.compareControl1.AdvTreeRight.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.compareControl1.AdvTreeRight.BackgroundStyle.Class = "TreeBorderKey";
            this.compareControl1.AdvTreeRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.compareControl1.AdvTreeLeft.Size = new System.Drawing.Size(651, 600);
            // 
            // 
            // 
            this.compareControl1.BarComparaison.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBarAdd,
            this.btnBarUpdate});
            this.compareControl1.BarComparaison.Size = new System.Drawing.Size(1334, 43);
            this.compareControl1.AdvTreeRight.Size = new System.Drawing.Size(651, 600);
            this.compareControl1.Location = new System.Drawing.Point(1, 1);
            this.compareControl1.Size = new System.Drawing.Size(1334, 682);
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1336, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1336, 30);
            // 
            // pnlRecherche.Style
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(1336, 684);
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 757);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1336, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 757);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 757);
            this.dockSiteBottom.Size = new System.Drawing.Size(1336, 0);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1336, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 757);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1336, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 757);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 757);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1336, 0);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1336, 0);
            this.ActiveKey2 = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1100, 757);
            this.Name = "FormPalletisingCompareBase";
            this.Size = new System.Drawing.Size(1336, 757);
            this.Titre = "Projets manuellement associés";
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
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.AdvTreeRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareControl1.BarComparaison)).EndInit();
            this.compareControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
