/*
 * A multi-row assembly edit screen built on FormStandard: a two-tab strip sits at the top of
 * pnlPrincipal and an assembly grid is docked at the bottom. The constructor builds every control
 * through InitializeComponent and then caps the text lengths. The first tab holds the description,
 * the desired delivery date and three database search boxes. The second tab holds three multiline
 * comments, each with a clear button beside it. The inherited search panel is hidden.
 */
using ElnoRa;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Formulaire de saisie des modifications d'assemblage.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormAssemblyMultiModif : FormStandard
    {
        #region Variables locales

        /// <summary>
        /// Ensemble des composants.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tab strip whose two tabs are each linked to a panel through AttachedControl; tiGeneral
        /// is selected at start.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        /// <summary>
        /// Tab titled "Commentaires", linked to pnlComment.
        /// </summary>
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.PanelEx pnlComment;
        /// <summary>
        /// TextBox de saisie du commentaire 3 relatif à l'assemblage.
        /// </summary>
        internal ElnoRa.SPTextBox tbCom3;
        /// <summary>
        /// Each clear button is placed just to the right of the field it sits beside.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonX btnClearCmt3;
        /// <summary>
        /// TextBox de saisie du commentaire 1 relatif à l'assemblage.
        /// </summary>
        internal ElnoRa.SPTextBox tbCom1;
        internal DevComponents.DotNetBar.ButtonX btnClearCmt2;
        internal DevComponents.DotNetBar.ButtonX btnClearCmt1;
        /// <summary>
        /// TextBox de saisie du commentaire 2 relatif à l'assemblage.
        /// </summary>
        internal ElnoRa.SPTextBox tbCom2;
        private DevComponents.DotNetBar.LabelX lbCmt1;
        private DevComponents.DotNetBar.LabelX lbCmt2;
        private DevComponents.DotNetBar.LabelX lbCmt3;

        /// <summary>
        /// Shares location and size (810x206) with pnlComment; both use Dock Fill, and the tab
        /// strip chooses which one is shown.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.ButtonX btnClearDescription;
        /// <summary>
        /// TextBox de saisie de la description de l'assemblage.
        /// </summary>
        internal ElnoRa.SPTextBox tbDescription;
        private DevComponents.DotNetBar.LabelX lblDescription;
        /// <summary>
        /// DataGridView d'affichage des assemblages de produits relatifs à la commande.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvAssembly;

        private DevComponents.DotNetBar.LabelX labelX7;
        /// <summary>
        /// DateTimePicker de saisie ou de sélection de la date de livraison souhaitée.
        /// </summary>
        internal ValvoNia.UI.SpDateTimeInput dtiAssLiv;
        /// <summary>
        /// Each search box inside is set up with a table and a key column, for example CT_PEINTURE
        /// and CLE_PEINTURE, and accepts DBNull.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpAssExtended;
        internal DevComponents.DotNetBar.ButtonX btnClearAssCat;
        /// <summary>
        /// TextBox de recherche de la catégorie d'assemblage relatif au plan.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbAssCat;
        private DevComponents.DotNetBar.LabelX lbCategory;
        internal DevComponents.DotNetBar.ButtonX btnClearPainting;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.ButtonX btnClearTreatment;
        /// <summary>
        /// TextBox de recherche d'un traitement relatif à un assemblage.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbTreatment;
        /// <summary>
        /// TextBox de recherche de peinture relatif à un assemblage.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbPainting;


        #endregion Variables locales

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de FormAssemblyMultiModif.
        /// </summary>
        public FormAssemblyMultiModif()
        {
            // Appel nécessaire pour le Concepteur Windows.Forms
            InitializeComponent();

            // These limits must be set after InitializeComponent, because the text boxes are null
            // until it creates them.
            tbDescription.MaxLength = 31;
            tbCom1.MaxLength = 512;
            tbCom2.MaxLength = 512;
            tbCom3.MaxLength = 512;
        }

        // Remplacement de Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true, but the base class is
            // called in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Layout is suspended at the start and resumed at the end, so layout runs once. The tab
        /// strip is added to pnlPrincipal last, so it docks first at the top, then the grid at the
        /// bottom, and the fill panels take the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAssemblyMultiModif));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gpAssExtended = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnClearPainting = new DevComponents.DotNetBar.ButtonX();
            this.dbstbPainting = new ElnoRa.Data.DBSearchTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.btnClearTreatment = new DevComponents.DotNetBar.ButtonX();
            this.dbstbTreatment = new ElnoRa.Data.DBSearchTextBox();
            this.btnClearAssCat = new DevComponents.DotNetBar.ButtonX();
            this.dbstbAssCat = new ElnoRa.Data.DBSearchTextBox();
            this.lbCategory = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.dtiAssLiv = new ValvoNia.UI.SpDateTimeInput();
            this.btnClearDescription = new DevComponents.DotNetBar.ButtonX();
            this.tbDescription = new ElnoRa.SPTextBox();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlComment = new DevComponents.DotNetBar.PanelEx();
            this.tbCom3 = new ElnoRa.SPTextBox();
            this.btnClearCmt3 = new DevComponents.DotNetBar.ButtonX();
            this.tbCom1 = new ElnoRa.SPTextBox();
            this.btnClearCmt2 = new DevComponents.DotNetBar.ButtonX();
            this.btnClearCmt1 = new DevComponents.DotNetBar.ButtonX();
            this.tbCom2 = new ElnoRa.SPTextBox();
            this.lbCmt1 = new DevComponents.DotNetBar.LabelX();
            this.lbCmt2 = new DevComponents.DotNetBar.LabelX();
            this.lbCmt3 = new DevComponents.DotNetBar.LabelX();
            this.dgvAssembly = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gpAssExtended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtiAssLiv)).BeginInit();
            this.pnlComment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssembly)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(850, 43);
            // 
            // pnlRecherche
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
            this.pnlPrincipal.Controls.Add(this.pnlComment);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.dgvAssembly);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(850, 457);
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
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(850, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.dockSiteBottom.Size = new System.Drawing.Size(850, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(850, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(850, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 500);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(850, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 500);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(850, 0);
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(810, 27);
            this.tsGeneral.Style = ((DevComponents.DotNetBar.eTabStripStyle)(11));
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 2;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tabItem1);
            this.tsGeneral.Text = "tsGeneral";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.gpAssExtended);
            this.pnlGeneral.Controls.Add(this.labelX7);
            this.pnlGeneral.Controls.Add(this.dtiAssLiv);
            this.pnlGeneral.Controls.Add(this.btnClearDescription);
            this.pnlGeneral.Controls.Add(this.tbDescription);
            this.pnlGeneral.Controls.Add(this.lblDescription);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(810, 206);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 22;
            // 
            // gpAssExtended
            // 
            this.gpAssExtended.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpAssExtended.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAssExtended.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpAssExtended.Controls.Add(this.btnClearPainting);
            this.gpAssExtended.Controls.Add(this.dbstbPainting);
            this.gpAssExtended.Controls.Add(this.labelX4);
            this.gpAssExtended.Controls.Add(this.labelX3);
            this.gpAssExtended.Controls.Add(this.btnClearTreatment);
            this.gpAssExtended.Controls.Add(this.dbstbTreatment);
            this.gpAssExtended.Controls.Add(this.btnClearAssCat);
            this.gpAssExtended.Controls.Add(this.dbstbAssCat);
            this.gpAssExtended.Controls.Add(this.lbCategory);
            this.gpAssExtended.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpAssExtended.Location = new System.Drawing.Point(8, 91);
            this.gpAssExtended.Name = "gpAssExtended";
            this.gpAssExtended.Size = new System.Drawing.Size(510, 108);
            // 
            // 
            // 
            this.gpAssExtended.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAssExtended.Style.BackColorGradientAngle = 90;
            this.gpAssExtended.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAssExtended.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAssExtended.Style.BorderBottomWidth = 1;
            this.gpAssExtended.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAssExtended.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAssExtended.Style.BorderLeftWidth = 1;
            this.gpAssExtended.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAssExtended.Style.BorderRightWidth = 1;
            this.gpAssExtended.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAssExtended.Style.BorderTopWidth = 1;
            this.gpAssExtended.Style.CornerDiameter = 4;
            this.gpAssExtended.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAssExtended.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAssExtended.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpAssExtended.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpAssExtended.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpAssExtended.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAssExtended.TabIndex = 4;
            // 
            // btnClearPainting
            // 
            this.btnClearPainting.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearPainting.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearPainting.Image = ((System.Drawing.Image)(resources.GetObject("btnClearPainting.Image")));
            this.btnClearPainting.Location = new System.Drawing.Point(346, 75);
            this.btnClearPainting.Name = "btnClearPainting";
            this.btnClearPainting.Size = new System.Drawing.Size(25, 22);
            this.btnClearPainting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearPainting.TabIndex = 10;
            // 
            // dbstbPainting
            // 
            this.dbstbPainting.AffichageIcone = true;
            this.dbstbPainting.AllowDBNull = true;
            this.dbstbPainting.AllowManualBackColor = false;
            this.dbstbPainting.AutoCreation = false;
            this.dbstbPainting.bConfirmeCreation = true;
            this.dbstbPainting.Champ = "CLE_PEINTURE";
            this.dbstbPainting.ChampCle = "CLE_PEINTURE" +
                "";
            this.dbstbPainting.ChampDefaultSort = null;
            this.dbstbPainting.ForbiddenChar = null;
            this.dbstbPainting.GetValRequete = false;
            this.dbstbPainting.HasEmptyRow = false;
            this.dbstbPainting.Location = new System.Drawing.Point(131, 75);
            this.dbstbPainting.MandatoryField = false;
            this.dbstbPainting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbPainting.MaxLength = 32767;
            this.dbstbPainting.ModeRequete = false;
            this.dbstbPainting.Name = "dbstbPainting";
            this.dbstbPainting.ReadOnly = false;
            this.dbstbPainting.Requete = null;
            this.dbstbPainting.SelectionLength = 0;
            this.dbstbPainting.SelectionStart = 0;
            this.dbstbPainting.SelectProfileAuto = false;
            this.dbstbPainting.Size = new System.Drawing.Size(209, 20);
            this.dbstbPainting.TabIndex = 9;
            this.dbstbPainting.Table = "CT_PEINTURE";
            this.dbstbPainting.Titre = "Peintures";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(8, 72);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(120, 23);
            this.labelX4.TabIndex = 8;
            this.labelX4.Text = "Peinture";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(8, 39);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(107, 23);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "Traitement";
            // 
            // btnClearTreatment
            // 
            this.btnClearTreatment.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearTreatment.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearTreatment.Image = ((System.Drawing.Image)(resources.GetObject("btnClearTreatment.Image")));
            this.btnClearTreatment.Location = new System.Drawing.Point(346, 40);
            this.btnClearTreatment.Name = "btnClearTreatment";
            this.btnClearTreatment.Size = new System.Drawing.Size(25, 22);
            this.btnClearTreatment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearTreatment.TabIndex = 6;
            // 
            // dbstbTreatment
            // 
            this.dbstbTreatment.AffichageIcone = true;
            this.dbstbTreatment.AllowDBNull = true;
            this.dbstbTreatment.AllowManualBackColor = false;
            this.dbstbTreatment.AutoCreation = false;
            this.dbstbTreatment.bConfirmeCreation = true;
            this.dbstbTreatment.Champ = "CLE_CATTRAIT";
            this.dbstbTreatment.ChampCle = "CLE_CATTRAIT";
            this.dbstbTreatment.ChampDefaultSort = null;
            this.dbstbTreatment.ForbiddenChar = null;
            this.dbstbTreatment.GetValRequete = false;
            this.dbstbTreatment.HasEmptyRow = false;
            this.dbstbTreatment.Location = new System.Drawing.Point(131, 40);
            this.dbstbTreatment.MandatoryField = false;
            this.dbstbTreatment.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbTreatment.MaxLength = 32767;
            this.dbstbTreatment.ModeRequete = false;
            this.dbstbTreatment.Name = "dbstbTreatment";
            this.dbstbTreatment.ReadOnly = false;
            this.dbstbTreatment.Requete = null;
            this.dbstbTreatment.SelectionLength = 0;
            this.dbstbTreatment.SelectionStart = 0;
            this.dbstbTreatment.SelectProfileAuto = false;
            this.dbstbTreatment.Size = new System.Drawing.Size(209, 20);
            this.dbstbTreatment.TabIndex = 5;
            this.dbstbTreatment.Table = "CT_CATTRAIT";
            this.dbstbTreatment.Titre = "Traitement";
            // 
            // btnClearAssCat
            // 
            this.btnClearAssCat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearAssCat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearAssCat.Image = ((System.Drawing.Image)(resources.GetObject("btnClearAssCat.Image")));
            this.btnClearAssCat.Location = new System.Drawing.Point(346, 5);
            this.btnClearAssCat.Name = "btnClearAssCat";
            this.btnClearAssCat.Size = new System.Drawing.Size(25, 22);
            this.btnClearAssCat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearAssCat.TabIndex = 1;
            // 
            // dbstbAssCat
            // 
            this.dbstbAssCat.AffichageIcone = true;
            this.dbstbAssCat.AllowDBNull = true;
            this.dbstbAssCat.AllowManualBackColor = false;
            this.dbstbAssCat.AutoCreation = false;
            this.dbstbAssCat.bConfirmeCreation = true;
            this.dbstbAssCat.Champ = "CLE_CATEGORIE_ASSEMBLAGE";
            this.dbstbAssCat.ChampCle = "CLE_CATEGORIE_ASSEMBLAGE";
            this.dbstbAssCat.ChampDefaultSort = null;
            this.dbstbAssCat.ForbiddenChar = null;
            this.dbstbAssCat.GetValRequete = false;
            this.dbstbAssCat.HasEmptyRow = false;
            this.dbstbAssCat.Location = new System.Drawing.Point(131, 5);
            this.dbstbAssCat.MandatoryField = false;
            this.dbstbAssCat.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbAssCat.MaxLength = 32767;
            this.dbstbAssCat.ModeRequete = false;
            this.dbstbAssCat.Name = "dbstbAssCat";
            this.dbstbAssCat.ReadOnly = false;
            this.dbstbAssCat.Requete = null;
            this.dbstbAssCat.SelectionLength = 0;
            this.dbstbAssCat.SelectionStart = 0;
            this.dbstbAssCat.SelectProfileAuto = false;
            this.dbstbAssCat.Size = new System.Drawing.Size(209, 20);
            this.dbstbAssCat.TabIndex = 0;
            this.dbstbAssCat.Table = "CT_CATEGORIE_ASSEMBLAGE";
            this.dbstbAssCat.Titre = "Catégories d\'assemblage";
            // 
            // lbCategory
            // 
            // 
            // 
            // 
            this.lbCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCategory.Location = new System.Drawing.Point(8, 4);
            this.lbCategory.Name = "lbCategory";
            this.lbCategory.Size = new System.Drawing.Size(121, 23);
            this.lbCategory.TabIndex = 5;
            this.lbCategory.Text = "Catégories d\'assemblage";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(19, 45);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(121, 23);
            this.labelX7.TabIndex = 3;
            this.labelX7.Text = "Livraison souhaitée";
            // 
            // dtiAssLiv
            // 
            // 
            // 
            // 
            this.dtiAssLiv.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtiAssLiv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiAssLiv.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtiAssLiv.ButtonDropDown.Visible = true;
            this.dtiAssLiv.IsPopupCalendarOpen = false;
            this.dtiAssLiv.Location = new System.Drawing.Point(142, 48);
            // 
            // 
            // 
            // 
            // 
            // 
            this.dtiAssLiv.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dtiAssLiv.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiAssLiv.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtiAssLiv.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtiAssLiv.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiAssLiv.MonthCalendar.DisplayMonth = new System.DateTime(2009, 10, 1, 0, 0, 0, 0);
            this.dtiAssLiv.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtiAssLiv.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtiAssLiv.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtiAssLiv.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtiAssLiv.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtiAssLiv.MonthCalendar.TodayButtonVisible = true;
            this.dtiAssLiv.Name = "dtiAssLiv";
            this.dtiAssLiv.Size = new System.Drawing.Size(209, 20);
            this.dtiAssLiv.TabIndex = 3;
            // 
            // btnClearDescription
            // 
            this.btnClearDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearDescription.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearDescription.Image = ((System.Drawing.Image)(resources.GetObject("btnClearDescription.Image")));
            this.btnClearDescription.Location = new System.Drawing.Point(357, 22);
            this.btnClearDescription.Name = "btnClearDescription";
            this.btnClearDescription.Size = new System.Drawing.Size(25, 22);
            this.btnClearDescription.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearDescription.TabIndex = 2;
            // 
            // tbDescription
            // 
            this.tbDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbDescription.Border.Class = "TextBoxBorder";
            this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDescription.FocusHighlightEnabled = true;
            this.tbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescription.Location = new System.Drawing.Point(142, 22);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(209, 20);
            this.tbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            // 
            // 
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(19, 19);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(108, 23);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.pnlComment;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Commentaires";
            // 
            // pnlComment
            // 
            this.pnlComment.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlComment.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlComment.Controls.Add(this.tbCom3);
            this.pnlComment.Controls.Add(this.btnClearCmt3);
            this.pnlComment.Controls.Add(this.tbCom1);
            this.pnlComment.Controls.Add(this.btnClearCmt2);
            this.pnlComment.Controls.Add(this.btnClearCmt1);
            this.pnlComment.Controls.Add(this.tbCom2);
            this.pnlComment.Controls.Add(this.lbCmt1);
            this.pnlComment.Controls.Add(this.lbCmt2);
            this.pnlComment.Controls.Add(this.lbCmt3);
            this.pnlComment.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComment.Location = new System.Drawing.Point(20, 47);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Size = new System.Drawing.Size(810, 206);
            this.pnlComment.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlComment.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlComment.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlComment.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlComment.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlComment.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlComment.Style.GradientAngle = 90;
            this.pnlComment.TabIndex = 18;
            // 
            // tbCom3
            // 
            this.tbCom3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbCom3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbCom3.Border.Class = "TextBoxBorder";
            this.tbCom3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCom3.DisabledBackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbCom3.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCom3.FocusHighlightEnabled = true;
            this.tbCom3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCom3.Location = new System.Drawing.Point(373, 24);
            this.tbCom3.Multiline = true;
            this.tbCom3.Name = "tbCom3";
            this.tbCom3.Size = new System.Drawing.Size(320, 77);
            this.tbCom3.TabIndex = 4;
            // 
            // btnClearCmt3
            // 
            this.btnClearCmt3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearCmt3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearCmt3.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCmt3.Image")));
            this.btnClearCmt3.Location = new System.Drawing.Point(699, 24);
            this.btnClearCmt3.Name = "btnClearCmt3";
            this.btnClearCmt3.Size = new System.Drawing.Size(25, 22);
            this.btnClearCmt3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearCmt3.TabIndex = 5;
            // 
            // tbCom1
            // 
            this.tbCom1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbCom1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbCom1.Border.Class = "TextBoxBorder";
            this.tbCom1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCom1.DisabledBackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbCom1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCom1.FocusHighlightEnabled = true;
            this.tbCom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCom1.Location = new System.Drawing.Point(9, 24);
            this.tbCom1.Multiline = true;
            this.tbCom1.Name = "tbCom1";
            this.tbCom1.Size = new System.Drawing.Size(320, 77);
            this.tbCom1.TabIndex = 0;
            // 
            // btnClearCmt2
            // 
            this.btnClearCmt2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearCmt2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearCmt2.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCmt2.Image")));
            this.btnClearCmt2.Location = new System.Drawing.Point(335, 122);
            this.btnClearCmt2.Name = "btnClearCmt2";
            this.btnClearCmt2.Size = new System.Drawing.Size(25, 22);
            this.btnClearCmt2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearCmt2.TabIndex = 3;
            // 
            // btnClearCmt1
            // 
            this.btnClearCmt1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearCmt1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearCmt1.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCmt1.Image")));
            this.btnClearCmt1.Location = new System.Drawing.Point(335, 24);
            this.btnClearCmt1.Name = "btnClearCmt1";
            this.btnClearCmt1.Size = new System.Drawing.Size(25, 22);
            this.btnClearCmt1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClearCmt1.TabIndex = 1;
            // 
            // tbCom2
            // 
            this.tbCom2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbCom2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // 
            // 
            // 
            this.tbCom2.Border.Class = "TextBoxBorder";
            this.tbCom2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.tbCom2.DisabledBackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbCom2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCom2.FocusHighlightEnabled = true;
            this.tbCom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCom2.Location = new System.Drawing.Point(9, 122);
            this.tbCom2.Multiline = true;
            this.tbCom2.Name = "tbCom2";
            this.tbCom2.Size = new System.Drawing.Size(320, 77);
            this.tbCom2.TabIndex = 2;
            // 
            // lbCmt1
            // 
            // 
            // 
            // 
            this.lbCmt1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCmt1.Location = new System.Drawing.Point(11, 5);
            this.lbCmt1.Name = "lbCmt1";
            this.lbCmt1.Size = new System.Drawing.Size(320, 23);
            this.lbCmt1.TabIndex = 8;
            this.lbCmt1.Text = "Commentaire 1 de l\'assemblage";
            // 
            // lbCmt2
            // 
            // 
            // 
            // 
            this.lbCmt2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCmt2.Location = new System.Drawing.Point(12, 103);
            this.lbCmt2.Name = "lbCmt2";
            this.lbCmt2.Size = new System.Drawing.Size(320, 23);
            this.lbCmt2.TabIndex = 9;
            this.lbCmt2.Text = "Commentaire 2 de l\'assemblage";
            // 
            // lbCmt3
            // 
            // 
            // 
            // 
            this.lbCmt3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbCmt3.Location = new System.Drawing.Point(375, 5);
            this.lbCmt3.Name = "lbCmt3";
            this.lbCmt3.Size = new System.Drawing.Size(320, 23);
            this.lbCmt3.TabIndex = 10;
            this.lbCmt3.Text = "Commentaire 3 de l\'assemblage";
            // 
            // dgvAssembly
            // 
            this.dgvAssembly.AllowExpandButtons = false;
            this.dgvAssembly.AllowUserToAddRows = true;
            this.dgvAssembly.AllowUserToChangeEditGrid = true;
            this.dgvAssembly.AllowUserToDeleteRows = true;
            this.dgvAssembly.AllowUserToResizeColumns = true;
            this.dgvAssembly.AllowUserToResizeRows = true;
            this.dgvAssembly.AutoGenerateColumns = false;
            this.dgvAssembly.BackgroundColor = System.Drawing.Color.White;
            this.dgvAssembly.CanEditGrid = true;
            this.dgvAssembly.CanShowToolBar = true;
            this.dgvAssembly.ColumnHeaderVisible = true;
            this.dgvAssembly.DataMember = "";
            this.dgvAssembly.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAssembly.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAssembly.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvAssembly.EditGrid = false;
            this.dgvAssembly.EnableButtonNewInBar = true;
            this.dgvAssembly.EnableButtonSupprInBar = true;
            this.dgvAssembly.EnableWaitAnim = false;
            this.dgvAssembly.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvAssembly.Location = new System.Drawing.Point(20, 253);
            this.dgvAssembly.ManualConfigMode = false;
            this.dgvAssembly.Margin = new System.Windows.Forms.Padding(4);
            this.dgvAssembly.MultiSelect = true;
            this.dgvAssembly.Name = "dgvAssembly";
            this.dgvAssembly.OverridedParent = null;
            this.dgvAssembly.RowHeadersVisible = true;
            this.dgvAssembly.SaveConfig = false;
            this.dgvAssembly.ShowColumnContextMenu = true;
            this.dgvAssembly.ShowToolBar = false;
            this.dgvAssembly.Size = new System.Drawing.Size(810, 184);
            this.dgvAssembly.SortString = null;
            this.dgvAssembly.StringAlphaNumeric = true;
            this.dgvAssembly.SupportFiltering = false;
            this.dgvAssembly.SupportMove = false;
            this.dgvAssembly.TabIndex = 23;
            this.dgvAssembly.TradContext = 0;
            this.dgvAssembly.VirtualMode = false;
            // 
            // FormAssemblyMultiModif
            // 
            this.MinimumSize = new System.Drawing.Size(850, 500);
            this.Name = "FormAssemblyMultiModif";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Invisible;
            this.Size = new System.Drawing.Size(850, 500);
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
            this.pnlGeneral.ResumeLayout(false);
            this.gpAssExtended.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtiAssLiv)).EndInit();
            this.pnlComment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssembly)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
