/*
 * Designer-built project composition form: it places a project tree control filling the inherited
 * main panel, sets both inherited key fields to look up tab_projet by tab_prj_nom with tab_prj_id
 * as key, and adds a checkable button to the tools menu.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormProjectComposer : Jalvavel.Forms.Data.FormStandard 
    {
        /// <summary>
        /// Owns imageList1, so disposing it in Dispose also frees the image list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to fill pnlPrincipal once InitializeComponent runs.
        /// </summary>
        internal ElnoRa.Data.Alridex.DbTvStdProject dbTvStdProject1;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// AutoCheckOnClick makes each click toggle its checked state.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnPrefixWithProjectName;

        public FormProjectComposer()
        {
            // Creates and sets up the tree, button and image list, and adjusts the inherited
            // panels, sizes and key fields.
            this.InitializeComponent();
        }
        #region Code généré par le Concepteur Windows Form

        // Clear the components.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form still does its own cleanup.
            base.Dispose(disposing);
        }
        //NOTE: la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectComposer));
            this.dbTvStdProject1 = new ElnoRa.Data.Alridex.DbTvStdProject();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnPrefixWithProjectName = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.CanCustomize = false;
            this.tsButtonBar.Size = new System.Drawing.Size(866, 43);
            this.tsBtnNew.Enabled = false;
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPrefixWithProjectName});
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Location = new System.Drawing.Point(0, 43);
            this.pnlRecherche.Size = new System.Drawing.Size(866, 30);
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
            this.pnlPrincipal.Controls.Add(this.dbTvStdProject1);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 73);
            this.pnlPrincipal.Size = new System.Drawing.Size(866, 477);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(866, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 550);
            this.dockSiteBottom.Size = new System.Drawing.Size(866, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 550);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(866, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 550);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(866, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 550);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(866, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 550);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(866, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 550);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "tab_prj_nom";
            this.ecCle0.ChampCle = "tab_prj_id";
            // 
            // ecCle1
            // 
            this.ecCle1.Table = "tab_projet";
            this.ecCle1.Champ = "tab_prj_nom";
            this.ecCle1.ChampCle = "tab_prj_id";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbTvStdProject1
            // 
            this.dbTvStdProject1.Location = new System.Drawing.Point(1, 1);
            this.dbTvStdProject1.Name = "dbTvStdProject1";
            this.dbTvStdProject1.Size = new System.Drawing.Size(864, 475);
            this.dbTvStdProject1.TabIndex = 0;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cb_add_prefix_on.png");
            this.imageList1.Images.SetKeyName(1, "cb_add_prefix_off.png");
            this.imageList1.Images.SetKeyName(2, "Command.png");
            this.imageList1.Images.SetKeyName(3, "CommandHS.png");
            // 
            // btnPrefixWithProjectName
            // 
            this.btnPrefixWithProjectName.AutoCheckOnClick = true;
            this.btnPrefixWithProjectName.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrefixWithProjectName.Icon")));
            this.btnPrefixWithProjectName.Name = "btnPrefixWithProjectName";
            this.btnPrefixWithProjectName.Text = "Préfixer avec le nom du projet";
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Composition de projet";
            // 
            // ecCle0
            // 
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Requete = "";
            this.ecCle0.Table = "tab_projet";
            this.ecCle0.Titre = "Rechercher un projet";
            // 
            // FormProjectComposer
            // 
            this.ActiveKey2 = false;
            this.HelpId = 96;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Composition de projet";
            this.MinimumSize = new System.Drawing.Size(730, 550);
            this.Name = "FormProjectComposer";
            this.Size = new System.Drawing.Size(866, 550);
            this.Titre = "Assistant de création de projet";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            dbTvStdProject1.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion         

    }
}
