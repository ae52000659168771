/*
 * Builds a profile-browsing window inside the pnlPrincipal panel inherited from FormStandard. A
 * profile tree fills the panel, a white panel on the right shows an image, and a toolbar across
 * the top holds expand, collapse, filter, new and delete buttons plus a progress item. A context
 * menu bar has one menu for profile nodes and one for category nodes. Only layout and appearance
 * are set here. Most controls are internal fields, so other code in the assembly can reach them.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Présente la liste des profiles.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormProfileManagement : FormStandard
    {
        #region Designer
        /// <summary>
        /// Container owning the components created with it; here only imageListProfiles is
        /// registered, so disposing it releases the image list.
        /// </summary>
        private IContainer components;
        private Bar barEditProfile;
        internal ButtonItem btnExpand;
        internal ButtonItem btnCollapse;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyleTitle;
        /// <summary>
        /// The order in which controls are added to pnlPrincipal matters. WinForms docks the
        /// last-added control first, so barEditProfile takes the top 27 pixels, BarPropManager
        /// takes the right 280, and this fill-docked tree gets the remaining 518 by 378. Its
        /// PathSeparator is ";".
        /// </summary>
        internal SpTreeView tvEditProfile;
        internal ButtonItem btnRemoveProfil;
        /// <summary>
        /// Hosted inside the tree's own controls. The profile menu offers edit, remove, cleaning,
        /// automatic replacement and replace. The category menu offers create profile and delete
        /// unused profiles.
        /// </summary>
        internal ContextMenuBar cmbEditProfileList;
        internal ButtonItem cmEditProfileListProfileNode;
        internal ButtonItem btnEditProfileListOpenProfile;
        internal ButtonItem btnEditProfileListRemoveProfile;
        internal ButtonItem cmCreateProfileListCategoryNode;
        internal ButtonItem btnEditCategoryListAddProfile;
        internal ImageList imageListProfiles;
        /// <summary>
        /// Docked right with 20 pixels of padding, so pcbImage, docked top, gets 280 minus 20 on
        /// each side, which is 240 pixels of width.
        /// </summary>
        private System.Windows.Forms.Panel BarPropManager;
        internal PictureBox pcbImage;
        internal ButtonItem btnNew;
        internal ButtonItem btnDel;
        internal ButtonItem btnFilter;
        internal ButtonItem buttonItem1;
        internal ButtonItem btnCleaning;
        internal ElnoRa.ProgressBarItem pgbClean;
        internal ButtonItem btnEditCategoryListDelInused;
        internal ButtonItem btnEditProfileListPrfAuto;
        internal ButtonItem btnReplace;
        #endregion

        public FormProfileManagement()
        {
            // Adds controls into pnlPrincipal and resizes tsButtonBar, both inherited from
            // FormStandard; the base constructor has already created them by the time this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, and managed objects must
            // not be touched then; the null check covers a form whose InitializeComponent never
            // ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs last so FormStandard disposes its own controls and the child controls added
            // here after this class's container is released.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProfileManagement));
            barEditProfile = new Bar();
            btnExpand = new ButtonItem();
            btnCollapse = new ButtonItem();
            btnFilter = new ButtonItem();
            btnNew = new ButtonItem();
            btnDel = new ButtonItem();
            pgbClean = new ElnoRa.ProgressBarItem();
            btnRemoveProfil = new ButtonItem();
            tvEditProfile = new SpTreeView();
            cmbEditProfileList = new ContextMenuBar();
            cmEditProfileListProfileNode = new ButtonItem();
            btnEditProfileListOpenProfile = new ButtonItem();
            btnEditProfileListRemoveProfile = new ButtonItem();
            btnCleaning = new ButtonItem();
            btnEditProfileListPrfAuto = new ButtonItem();
            btnReplace = new ButtonItem();
            cmCreateProfileListCategoryNode = new ButtonItem();
            btnEditCategoryListAddProfile = new ButtonItem();
            btnEditCategoryListDelInused = new ButtonItem();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            elementStyleTitle = new DevComponents.DotNetBar.ElementStyle();
            BarPropManager = new System.Windows.Forms.Panel();
            pcbImage = new PictureBox();
            imageListProfiles = new ImageList(components);
            buttonItem1 = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barEditProfile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tvEditProfile).BeginInit();
            tvEditProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbEditProfileList).BeginInit();
            BarPropManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pcbImage).BeginInit();
            SuspendLayout();
            //
            // tsButtonBar
            //
            tsButtonBar.Size = new System.Drawing.Size(800, 43);
            //
            // pnlRecherche
            //
            pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(tvEditProfile);
            pnlPrincipal.Controls.Add(BarPropManager);
            pnlPrincipal.Controls.Add(barEditProfile);
            pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            pnlPrincipal.Size = new System.Drawing.Size(800, 407);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            //
            // lblCle0
            //
            lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            //
            // lblCle1
            //
            lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            //
            // dock sites
            //
            dockSiteTop.Size = new System.Drawing.Size(800, 0);
            dockSiteBottom.Location = new System.Drawing.Point(0, 450);
            dockSiteBottom.Size = new System.Drawing.Size(800, 0);
            dockSiteLeft.Size = new System.Drawing.Size(0, 450);
            dockSiteRight.Location = new System.Drawing.Point(800, 0);
            dockSiteRight.Size = new System.Drawing.Size(0, 450);
            toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 450);
            toolBarDockSiteRight.Location = new System.Drawing.Point(800, 0);
            toolBarDockSiteRight.Size = new System.Drawing.Size(0, 450);
            toolBarDockSiteTop.Size = new System.Drawing.Size(800, 0);
            toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 450);
            toolBarDockSiteBottom.Size = new System.Drawing.Size(800, 0);
            //
            // btnNew
            //
            btnNew.Icon = (Icon)resources.GetObject("btnNew.Icon");
            btnNew.Name = "btnNew";
            btnNew.Text = "Nouvelle liste des profiles";
            btnNew.Tooltip = "Nouvelle liste des profiles";
            //
            // btnDel
            //
            btnDel.Icon = (Icon)resources.GetObject("btnDel.Icon");
            btnDel.Name = "btnDel";
            btnDel.Text = "Supprimer";
            btnDel.Tooltip = "Supprimer";
            //
            // pgbClean
            //
            pgbClean.BackStyle.CornerType = eCornerType.Square;
            pgbClean.BackStyle.TextAlignment = eStyleTextAlignment.Center;
            pgbClean.BackStyle.TextColor = Color.Gold;
            pgbClean.ChunkGradientAngle = 0F;
            pgbClean.MenuVisibility = eMenuVisibility.VisibleAlways;
            pgbClean.Name = "pgbClean";
            pgbClean.RecentlyUsed = false;
            pgbClean.TextVisible = true;
            pgbClean.Width = -1;
            //
            // btnRemoveProfil
            //
            btnRemoveProfil.Icon = (Icon)resources.GetObject("btnRemoveProfil.Icon");
            btnRemoveProfil.Name = "btnRemoveProfil";
            btnRemoveProfil.Tooltip = "Supprimer le liste des profiles";
            //
            // tvEditProfile
            //
            tvEditProfile.AccessibleRole = AccessibleRole.Outline;
            tvEditProfile.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            tvEditProfile.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            tvEditProfile.BackgroundStyle.Class = "";
            tvEditProfile.BackgroundStyle.CornerType = eCornerType.Square;
            tvEditProfile.Controls.Add(cmbEditProfileList);
            tvEditProfile.Dock = DockStyle.Fill;
            tvEditProfile.DragDropEnabled = false;
            tvEditProfile.DragDropNodeCopyEnabled = false;
            tvEditProfile.EnableMassageOverlay = false;
            tvEditProfile.EnableWaitAnim = false;
            tvEditProfile.ExpandLineColor = System.Drawing.Color.Black;
            tvEditProfile.ExpandNodeOnDoubleClick = true;
            tvEditProfile.LicenseKey = "YOUR-LICENSE-KEY";
            tvEditProfile.Location = new System.Drawing.Point(1, 28);
            tvEditProfile.Menu = null;
            tvEditProfile.MessageOverlay = "";
            tvEditProfile.Name = "tvEditProfile";
            tvEditProfile.NodesConnector = nodeConnector1;
            tvEditProfile.NodeStyle = elementStyleTitle;
            tvEditProfile.PathSeparator = ";";
            tvEditProfile.Size = new System.Drawing.Size(518, 378);
            tvEditProfile.Styles.Add(elementStyleTitle);
            tvEditProfile.SuspendExpandChanging = false;
            tvEditProfile.TabIndex = 9;
            tvEditProfile.Text = "Liste de profiles";
            tvEditProfile.UnfocusedSelectedNodeTextcolor = null;
            // 
            // cmbEditProfileList
            // 
            cmbEditProfileList.AntiAlias = true;
            cmbEditProfileList.DockSide = eDockSide.Document;
            cmbEditProfileList.Font = new System.Drawing.Font("Segoe UI", 9F);
            cmbEditProfileList.IsMaximized = false;
            cmbEditProfileList.Items.AddRange(new BaseItem[] {
            cmEditProfileListProfileNode,
            cmCreateProfileListCategoryNode});
            cmbEditProfileList.Location = new System.Drawing.Point(231, 352);
            cmbEditProfileList.Name = "cmbEditProfileList";
            cmbEditProfileList.Size = new System.Drawing.Size(165, 27);
            cmbEditProfileList.Stretch = true;
            cmbEditProfileList.Style = eDotNetBarStyle.StyleManagerControlled;
            cmbEditProfileList.TabIndex = 0;
            cmbEditProfileList.TabStop = false;
            //
            // cmEditProfileListProfileNode
            //
            cmEditProfileListProfileNode.AutoExpandOnClick = true;
            cmEditProfileListProfileNode.Name = "cmEditProfileListProfileNode";
            cmEditProfileListProfileNode.SubItems.AddRange(new BaseItem[] {
            btnEditProfileListOpenProfile,
            btnEditProfileListRemoveProfile,
            btnCleaning,
            btnEditProfileListPrfAuto,
            btnReplace});
            cmEditProfileListProfileNode.Text = "Profil";
            //
            // btnEditProfileListRemoveProfile
            //
            btnEditProfileListRemoveProfile.Icon = (Icon)resources.GetObject("btnEditProfileListRemoveProfile.Icon");
            btnEditProfileListRemoveProfile.Name = "btnEditProfileListRemoveProfile";
            btnEditProfileListRemoveProfile.Shortcuts.Add(eShortcut.Del);
            btnEditProfileListRemoveProfile.Text = "Supprimer";
            //
            // btnCleaning
            //
            btnCleaning.Icon = (Icon)resources.GetObject("btnCleaning.Icon");
            btnCleaning.Name = "btnCleaning";
            btnCleaning.Text = "Nettoyage";
            //
            // btnEditProfileListOpenProfile
            //
            btnEditProfileListOpenProfile.Name = "btnEditProfileListOpenProfile";
            btnEditProfileListOpenProfile.Text = "Edition";
            //
            // btnEditProfileListPrfAuto
            //
            btnEditProfileListPrfAuto.Name = "btnEditProfileListPrfAuto";
            btnEditProfileListPrfAuto.Text = "Replacement automatique des profiles";
            //
            // btnReplace
            //
            btnReplace.Icon = (Icon)resources.GetObject("btnReplace.Icon");
            btnReplace.Name = "btnReplace";
            btnReplace.Text = "Replacer";
            //
            // cmCreateProfileListCategoryNode
            //
            cmCreateProfileListCategoryNode.AutoExpandOnClick = true;
            cmCreateProfileListCategoryNode.Name = "cmCreateProfileListCategoryNode";
            cmCreateProfileListCategoryNode.SubItems.AddRange(new BaseItem[] {
            btnEditCategoryListAddProfile,btnEditCategoryListDelInused});
            cmCreateProfileListCategoryNode.Text = "Catégorie";
            // 
            // btnEditCategoryListAddProfile
            // 
            btnEditCategoryListAddProfile.Icon = (Icon)resources.GetObject("btnEditCategoryListAddProfile.Icon");
            btnEditCategoryListAddProfile.Name = "btnEditCategoryListAddProfile";
            btnEditCategoryListAddProfile.Shortcuts.Add(eShortcut.Ins);
            btnEditCategoryListAddProfile.Text = "Créer profil";
            // 
            // btnEditCategoryListDelInused
            // 
            btnEditCategoryListDelInused.Icon = (Icon)resources.GetObject("BtnEditCategoryListDelInused.Icon");
            btnEditCategoryListDelInused.Name = "BtnEditCategoryListDelInused";
            btnEditCategoryListDelInused.Shortcuts.Add(eShortcut.Del);
            btnEditCategoryListDelInused.Text = "Supprimer profil(s) non utlisé(s)";
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleTitle
            // 
            elementStyleTitle.CornerType = eCornerType.Square;
            elementStyleTitle.Name = "elementStyleTitle";
            elementStyleTitle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // BarPropManager
            // 
            BarPropManager.BackColor = System.Drawing.Color.White;
            BarPropManager.Controls.Add(pcbImage);
            BarPropManager.Dock = DockStyle.Right;
            BarPropManager.Location = new System.Drawing.Point(519, 28);
            BarPropManager.Name = "BarPropManager";
            BarPropManager.Padding = new System.Windows.Forms.Padding(20);
            BarPropManager.Size = new System.Drawing.Size(280, 378);
            BarPropManager.TabIndex = 1;
            // 
            // pcbImage
            // 
            pcbImage.Dock = DockStyle.Top;
            pcbImage.Location = new System.Drawing.Point(20, 20);
            pcbImage.Name = "pcbImage";
            pcbImage.Size = new System.Drawing.Size(240, 280);
            pcbImage.TabIndex = 0;
            pcbImage.TabStop = false;
            // 
            // imageListProfiles
            // 
            imageListProfiles.ImageStream = (ImageListStreamer)resources.GetObject("imageListProfiles.ImageStream");
            imageListProfiles.TransparentColor = System.Drawing.Color.Transparent;
            imageListProfiles.Images.SetKeyName(0, "Profile1.png");
            imageListProfiles.Images.SetKeyName(1, "ru.ico");
            // 
            // btnFilter
            // 
            btnFilter.ButtonStyle = eButtonStyle.ImageAndText;
            btnFilter.Icon = (Icon)resources.GetObject("btnFilter.Icon");
            btnFilter.Name = "btnFilter";
            btnFilter.Tooltip = "Recherche/Filtre";
            // 
            // btnExpand
            // 
            btnExpand.ButtonStyle = eButtonStyle.ImageAndText;
            btnExpand.Icon = (Icon)resources.GetObject("btnExpand.Icon");
            btnExpand.Name = "btnExpand";
            btnExpand.Text = "Développer";
            btnExpand.Tooltip = "Développer";
            // 
            // btnCollapse
            // 
            btnCollapse.ButtonStyle = eButtonStyle.ImageAndText;
            btnCollapse.Icon = (Icon)resources.GetObject("btnCollapse.Icon");
            btnCollapse.Name = "btnCollapse";
            btnCollapse.Text = "Compact";
            btnCollapse.Tooltip = "Compact";
            // 
            // barEditProfile
            // 
            barEditProfile.Items.AddRange(new BaseItem[] {
            btnExpand,
            btnCollapse,
            btnFilter,
            btnNew,
            btnDel,
            pgbClean});
            barEditProfile.AntiAlias = true;
            barEditProfile.Dock = DockStyle.Top;
            barEditProfile.DockSide = eDockSide.Document;
            barEditProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
            barEditProfile.IsMaximized = false;
            barEditProfile.Location = new System.Drawing.Point(1, 1);
            barEditProfile.Name = "barEditProfile";
            barEditProfile.RoundCorners = false;
            barEditProfile.Size = new System.Drawing.Size(798, 27);
            barEditProfile.Stretch = true;
            barEditProfile.Style = eDotNetBarStyle.StyleManagerControlled;
            barEditProfile.TabIndex = 8;
            barEditProfile.TabStop = false;
            barEditProfile.Text = "bar1";
            // 
            // FormProfileManagement
            // 
            Controls.SetChildIndex(toolBarDockSiteBottom, 0);
            Controls.SetChildIndex(toolBarDockSiteTop, 0);
            Controls.SetChildIndex(toolBarDockSiteRight, 0);
            Controls.SetChildIndex(toolBarDockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteRight, 0);
            Controls.SetChildIndex(dockSiteLeft, 0);
            Controls.SetChildIndex(dockSiteBottom, 0);
            Controls.SetChildIndex(dockSiteTop, 0);
            Controls.SetChildIndex(tsButtonBar, 0);
            Controls.SetChildIndex(pnlRecherche, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            Name = "FormProfileManagement";
            PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            Size = new System.Drawing.Size(800, 450);
            // 
            // buttonItem1
            // 
            buttonItem1.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem1.Icon = (Icon)resources.GetObject("buttonItem1.Icon");
            buttonItem1.Name = "buttonItem1";
            buttonItem1.Text = "Compact";
            buttonItem1.Tooltip = "Compact";
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            ((System.ComponentModel.ISupportInitialize)barEditProfile).EndInit();
            ((System.ComponentModel.ISupportInitialize)tvEditProfile).EndInit();
            tvEditProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cmbEditProfileList).EndInit();
            BarPropManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pcbImage).EndInit();
            ResumeLayout(false);

        }
        #endregion
    }
}
