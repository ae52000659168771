using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public sealed class FormProfile : FormStandard
    {
        private System.ComponentModel.IContainer components;

        public FormProfile() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources administrées doivent être libérées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfile));
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.lblWeight = new DevComponents.DotNetBar.LabelX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.lblNam = new DevComponents.DotNetBar.LabelX();
            this.tbDes = new ElnoRa.SPTextBox();
            this.bsProfileRow = new System.Windows.Forms.BindingSource(this.components);
            this.tbNam = new ElnoRa.SPTextBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.PnlDim = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmDimR2 = new ElnoRa.TexteBoxMesure();
            this.tbmDimR1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimB = new ElnoRa.TexteBoxMesure();
            this.tbmDimR = new ElnoRa.TexteBoxMesure();
            this.tbmDimA1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimH = new ElnoRa.TexteBoxMesure();
            this.tbmDimE1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimH1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimB1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimE = new ElnoRa.TexteBoxMesure();
            this.tbmDimC = new ElnoRa.TexteBoxMesure();
            this.tbmDimA = new ElnoRa.TexteBoxMesure();
            this.tbmDimC1 = new ElnoRa.TexteBoxMesure();
            this.PnlInfos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmWeight = new ElnoRa.TexteBoxMesure();
            this.tbmArea = new ElnoRa.TexteBoxMesure();
            this.tbma1 = new ElnoRa.TexteBoxMesure();
            this.PnlCplt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmDimPRC1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimTR1 = new ElnoRa.TexteBoxMesure();
            this.tbmDimEX = new ElnoRa.TexteBoxMesure();
            this.tbmDimTR = new ElnoRa.TexteBoxMesure();
            this.tbmDimEY = new ElnoRa.TexteBoxMesure();
            this.tbmDimPRC = new ElnoRa.TexteBoxMesure();
            this.PnlOnglet = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblRiblon = new DevComponents.DotNetBar.LabelX();
            this.tbmRibMax = new ElnoRa.TexteBoxMesure();
            this.unitPicker = new ElnoRa.UnitPicker();
            this.profileCatWatcher = new ElnoRa.ProfileCatWatcher();
            this.profileCatPicker = new ElnoRa.ProfileCatPicker();
            this.pnlBasPage = new DevComponents.DotNetBar.PanelEx();
            this.PnlPacketInput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbmPacketHeight = new ElnoRa.TexteBoxMesure();
            this.lblPacketHeight = new DevComponents.DotNetBar.LabelX();
            this.tbmPacketWidth = new ElnoRa.TexteBoxMesure();
            this.lblPacketWidth = new DevComponents.DotNetBar.LabelX();
            this.grpPnlAuto = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbProfilAuto = new ElnoRa.SPTextBox();
            this.picAuto = new System.Windows.Forms.PictureBox();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProfileUpgrade = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.equivalenceEditor1 = new ElnoRa.Data.EquivalenceEditor();
            this.btnReplace = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileRow)).BeginInit();
            this.PnlDim.SuspendLayout();
            this.PnlInfos.SuspendLayout();
            this.PnlCplt.SuspendLayout();
            this.PnlOnglet.SuspendLayout();
            this.pnlBasPage.SuspendLayout();
            this.PnlPacketInput.SuspendLayout();
            this.grpPnlAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAuto)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Location = new System.Drawing.Point(351, 3);
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnReplace});
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Location = new System.Drawing.Point(4, 3);
            this.lblCle0.Text = "Filet/Gorge";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.panelEx1);
            this.pnlPrincipal.Controls.Add(this.pnlBasPage);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(950, 552);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // ecCle1
            // 
            this.ecCle1.Location = new System.Drawing.Point(457, 4);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 625);
            this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 625);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 625);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 625);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "Nam";
            this.ecCle0.ChampCle = "ID";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Requete = "";
            this.ecCle0.Table = "Profile";
            this.ecCle0.Titre = "Filet/Gorge";
            // 
            // labelX14
            // 
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(9, 52);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(66, 23);
            this.labelX14.TabIndex = 38;
            this.labelX14.Text = "Angle";
            // 
            // labelX15
            // 
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(9, 24);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(66, 23);
            this.labelX15.TabIndex = 37;
            this.labelX15.Text = "Surface";
            // 
            // lblWeight
            // 
            // 
            // 
            // 
            this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWeight.Location = new System.Drawing.Point(9, 0);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(66, 23);
            this.lblWeight.TabIndex = 36;
            this.lblWeight.Text = "Poids";
            // 
            // labelX22
            // 
            // 
            // 
            // 
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(16, 47);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(96, 23);
            this.labelX22.TabIndex = 39;
            this.labelX22.Text = "Désignation";
            // 
            // lblNam
            // 
            // 
            // 
            // 
            this.lblNam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNam.Location = new System.Drawing.Point(16, 12);
            this.lblNam.Name = "lblNam";
            this.lblNam.Size = new System.Drawing.Size(96, 23);
            this.lblNam.TabIndex = 38;
            this.lblNam.Text = "Filet/Gorge";
            // 
            // tbDes
            // 
            // 
            // 
            // 
            this.tbDes.Border.Class = "TextBoxBorder";
            this.tbDes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsProfileRow, "Des", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDes.DisabledBackColor = System.Drawing.Color.White;
            this.tbDes.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDes.FocusHighlightEnabled = true;
            this.tbDes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDes.Location = new System.Drawing.Point(116, 50);
            this.tbDes.MaxLength = 30;
            this.tbDes.Name = "tbDes";
            this.tbDes.Size = new System.Drawing.Size(191, 20);
            this.tbDes.TabIndex = 2;
            // 
            // bsProfileRow
            // 
            this.bsProfileRow.DataSource = typeof(NormeLin.Base.Profile.Profile_Row);
            // 
            // tbNam
            // 
            // 
            // 
            // 
            this.tbNam.Border.Class = "TextBoxBorder";
            this.tbNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNam.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsProfileRow, "Nam", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbNam.FocusHighlightEnabled = true;
            this.tbNam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNam.Location = new System.Drawing.Point(116, 15);
            this.tbNam.Name = "tbNam";
            this.tbNam.Size = new System.Drawing.Size(191, 20);
            this.tbNam.TabIndex = 0;
            // 
            // labelX16
            // 
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(13, 148);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(32, 23);
            this.labelX16.TabIndex = 40;
            this.labelX16.Text = "PRC1";
            // 
            // labelX17
            // 
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(13, 120);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(32, 23);
            this.labelX17.TabIndex = 39;
            this.labelX17.Text = "PRC";
            // 
            // labelX18
            // 
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(13, 92);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(32, 23);
            this.labelX18.TabIndex = 38;
            this.labelX18.Text = "TR1";
            // 
            // labelX19
            // 
            // 
            // 
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(13, 64);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(32, 23);
            this.labelX19.TabIndex = 37;
            this.labelX19.Text = "TR";
            // 
            // labelX20
            // 
            // 
            // 
            // 
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(13, 35);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(32, 23);
            this.labelX20.TabIndex = 36;
            this.labelX20.Text = "EY";
            // 
            // labelX21
            // 
            // 
            // 
            // 
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(13, 6);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(32, 23);
            this.labelX21.TabIndex = 35;
            this.labelX21.Text = "EX";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(126, 175);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(24, 23);
            this.labelX2.TabIndex = 41;
            this.labelX2.Text = "R2";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(126, 146);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(24, 23);
            this.labelX3.TabIndex = 40;
            this.labelX3.Text = "R1";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(126, 118);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(24, 23);
            this.labelX4.TabIndex = 39;
            this.labelX4.Text = "E1";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(126, 90);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(24, 23);
            this.labelX5.TabIndex = 38;
            this.labelX5.Text = "A1";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(126, 62);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(24, 23);
            this.labelX6.TabIndex = 37;
            this.labelX6.Text = "C1";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(126, 33);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(24, 23);
            this.labelX7.TabIndex = 36;
            this.labelX7.Text = "B1";
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(126, 5);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(24, 23);
            this.labelX8.TabIndex = 35;
            this.labelX8.Text = "H1";
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(9, 146);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(24, 23);
            this.labelX9.TabIndex = 33;
            this.labelX9.Text = "R";
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(9, 118);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(24, 23);
            this.labelX10.TabIndex = 32;
            this.labelX10.Text = "E";
            // 
            // labelX11
            // 
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(9, 90);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(24, 23);
            this.labelX11.TabIndex = 31;
            this.labelX11.Text = "A";
            // 
            // labelX12
            // 
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(9, 62);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(24, 23);
            this.labelX12.TabIndex = 30;
            this.labelX12.Text = "C";
            // 
            // labelX13
            // 
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(9, 33);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(24, 23);
            this.labelX13.TabIndex = 29;
            this.labelX13.Text = "B";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(9, 5);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(24, 23);
            this.labelX1.TabIndex = 28;
            this.labelX1.Text = "H";
            // 
            // PnlDim
            // 
            this.PnlDim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.PnlDim.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlDim.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlDim.Controls.Add(this.tbmDimR2);
            this.PnlDim.Controls.Add(this.labelX11);
            this.PnlDim.Controls.Add(this.labelX12);
            this.PnlDim.Controls.Add(this.labelX10);
            this.PnlDim.Controls.Add(this.labelX13);
            this.PnlDim.Controls.Add(this.tbmDimR1);
            this.PnlDim.Controls.Add(this.labelX1);
            this.PnlDim.Controls.Add(this.tbmDimB);
            this.PnlDim.Controls.Add(this.labelX9);
            this.PnlDim.Controls.Add(this.tbmDimR);
            this.PnlDim.Controls.Add(this.tbmDimA1);
            this.PnlDim.Controls.Add(this.labelX8);
            this.PnlDim.Controls.Add(this.tbmDimH);
            this.PnlDim.Controls.Add(this.labelX2);
            this.PnlDim.Controls.Add(this.labelX7);
            this.PnlDim.Controls.Add(this.tbmDimE1);
            this.PnlDim.Controls.Add(this.tbmDimH1);
            this.PnlDim.Controls.Add(this.labelX6);
            this.PnlDim.Controls.Add(this.tbmDimB1);
            this.PnlDim.Controls.Add(this.labelX5);
            this.PnlDim.Controls.Add(this.tbmDimE);
            this.PnlDim.Controls.Add(this.tbmDimC);
            this.PnlDim.Controls.Add(this.labelX4);
            this.PnlDim.Controls.Add(this.tbmDimA);
            this.PnlDim.Controls.Add(this.tbmDimC1);
            this.PnlDim.Controls.Add(this.labelX3);
            this.PnlDim.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlDim.DrawTitleBox = false;
            this.PnlDim.Location = new System.Drawing.Point(13, 106);
            this.PnlDim.Name = "PnlDim";
            this.PnlDim.Size = new System.Drawing.Size(244, 209);
            // 
            // 
            // 
            this.PnlDim.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlDim.Style.BackColorGradientAngle = 90;
            this.PnlDim.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlDim.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlDim.Style.BorderBottomWidth = 1;
            this.PnlDim.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlDim.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlDim.Style.BorderLeftWidth = 1;
            this.PnlDim.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlDim.Style.BorderRightWidth = 1;
            this.PnlDim.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlDim.Style.BorderTopWidth = 1;
            this.PnlDim.Style.CornerDiameter = 4;
            this.PnlDim.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlDim.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlDim.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlDim.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PnlDim.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PnlDim.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PnlDim.TabIndex = 2;
            // 
            // tbmDimR2
            // 
            this.tbmDimR2.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimR2.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true));
            this.tbmDimR2.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimR2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimR2.Location = new System.Drawing.Point(152, 175);
            this.tbmDimR2.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimR2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimR2.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimR2.Name = "tbmDimR2";
            this.tbmDimR2.Size = new System.Drawing.Size(60, 20);
            this.tbmDimR2.SP_Affichage_Unite = false;
            this.tbmDimR2.SP_Nb_Decimale = 3;
            this.tbmDimR2.TabIndex = 16;
            this.tbmDimR2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimR2.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimR1
            // 
            this.tbmDimR1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimR1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true));
            this.tbmDimR1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimR1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimR1.Location = new System.Drawing.Point(152, 146);
            this.tbmDimR1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimR1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimR1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimR1.Name = "tbmDimR1";
            this.tbmDimR1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimR1.SP_Affichage_Unite = false;
            this.tbmDimR1.SP_Nb_Decimale = 3;
            this.tbmDimR1.TabIndex = 15;
            this.tbmDimR1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimR1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimB
            // 
            this.tbmDimB.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimB.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimB.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimB", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimB.Location = new System.Drawing.Point(36, 33);
            this.tbmDimB.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimB.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimB.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimB.Name = "tbmDimB";
            this.tbmDimB.Size = new System.Drawing.Size(60, 20);
            this.tbmDimB.SP_Affichage_Unite = false;
            this.tbmDimB.SP_Nb_Decimale = 3;
            this.tbmDimB.TabIndex = 5;
            this.tbmDimB.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimB.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimR
            // 
            this.tbmDimR.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimR.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimR.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimR.Location = new System.Drawing.Point(36, 146);
            this.tbmDimR.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimR.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimR.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimR.Name = "tbmDimR";
            this.tbmDimR.Size = new System.Drawing.Size(60, 20);
            this.tbmDimR.SP_Affichage_Unite = false;
            this.tbmDimR.SP_Nb_Decimale = 3;
            this.tbmDimR.TabIndex = 9;
            this.tbmDimR.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimR.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimA1
            // 
            this.tbmDimA1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimA1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimA1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimA1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimA1.Location = new System.Drawing.Point(152, 90);
            this.tbmDimA1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimA1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimA1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimA1.Name = "tbmDimA1";
            this.tbmDimA1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimA1.SP_Affichage_Unite = false;
            this.tbmDimA1.SP_Nb_Decimale = 3;
            this.tbmDimA1.TabIndex = 13;
            this.tbmDimA1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimA1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimH
            // 
            this.tbmDimH.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimH.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true));
            this.tbmDimH.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimH", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimH.Location = new System.Drawing.Point(36, 6);
            this.tbmDimH.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimH.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimH.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimH.Name = "tbmDimH";
            this.tbmDimH.Size = new System.Drawing.Size(60, 20);
            this.tbmDimH.SP_Affichage_Unite = false;
            this.tbmDimH.SP_Nb_Decimale = 3;
            this.tbmDimH.TabIndex = 4;
            this.tbmDimH.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimH.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimE1
            // 
            this.tbmDimE1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimE1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimE1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimE1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimE1.Location = new System.Drawing.Point(152, 118);
            this.tbmDimE1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimE1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimE1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimE1.Name = "tbmDimE1";
            this.tbmDimE1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimE1.SP_Affichage_Unite = false;
            this.tbmDimE1.SP_Nb_Decimale = 3;
            this.tbmDimE1.TabIndex = 14;
            this.tbmDimE1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimE1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimH1
            // 
            this.tbmDimH1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimH1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimH1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimH1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimH1.Location = new System.Drawing.Point(152, 6);
            this.tbmDimH1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimH1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimH1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimH1.Name = "tbmDimH1";
            this.tbmDimH1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimH1.SP_Affichage_Unite = false;
            this.tbmDimH1.SP_Nb_Decimale = 3;
            this.tbmDimH1.TabIndex = 10;
            this.tbmDimH1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimH1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimB1
            // 
            this.tbmDimB1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimB1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimB1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimB1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimB1.Location = new System.Drawing.Point(152, 34);
            this.tbmDimB1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimB1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimB1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimB1.Name = "tbmDimB1";
            this.tbmDimB1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimB1.SP_Affichage_Unite = false;
            this.tbmDimB1.SP_Nb_Decimale = 3;
            this.tbmDimB1.TabIndex = 11;
            this.tbmDimB1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimB1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimE
            // 
            this.tbmDimE.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimE.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimE.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimE", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimE.Location = new System.Drawing.Point(36, 118);
            this.tbmDimE.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimE.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimE.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimE.Name = "tbmDimE";
            this.tbmDimE.Size = new System.Drawing.Size(60, 20);
            this.tbmDimE.SP_Affichage_Unite = false;
            this.tbmDimE.SP_Nb_Decimale = 3;
            this.tbmDimE.TabIndex = 8;
            this.tbmDimE.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimE.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimC
            // 
            this.tbmDimC.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimC.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimC.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimC.Location = new System.Drawing.Point(36, 62);
            this.tbmDimC.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimC.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimC.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimC.Name = "tbmDimC";
            this.tbmDimC.Size = new System.Drawing.Size(60, 20);
            this.tbmDimC.SP_Affichage_Unite = false;
            this.tbmDimC.SP_Nb_Decimale = 3;
            this.tbmDimC.TabIndex = 6;
            this.tbmDimC.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimC.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimA
            // 
            this.tbmDimA.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimA.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimA.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimA.Location = new System.Drawing.Point(36, 90);
            this.tbmDimA.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimA.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimA.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimA.Name = "tbmDimA";
            this.tbmDimA.Size = new System.Drawing.Size(60, 20);
            this.tbmDimA.SP_Affichage_Unite = false;
            this.tbmDimA.SP_Nb_Decimale = 3;
            this.tbmDimA.TabIndex = 7;
            this.tbmDimA.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimA.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimC1
            // 
            this.tbmDimC1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimC1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimC1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimC1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimC1.Location = new System.Drawing.Point(152, 62);
            this.tbmDimC1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimC1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimC1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimC1.Name = "tbmDimC1";
            this.tbmDimC1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimC1.SP_Affichage_Unite = false;
            this.tbmDimC1.SP_Nb_Decimale = 3;
            this.tbmDimC1.TabIndex = 12;
            this.tbmDimC1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimC1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // PnlInfos
            // 
            this.PnlInfos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.PnlInfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlInfos.Controls.Add(this.tbmWeight);
            this.PnlInfos.Controls.Add(this.lblWeight);
            this.PnlInfos.Controls.Add(this.tbmArea);
            this.PnlInfos.Controls.Add(this.labelX15);
            this.PnlInfos.Controls.Add(this.labelX14);
            this.PnlInfos.Controls.Add(this.tbma1);
            this.PnlInfos.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlInfos.DrawTitleBox = false;
            this.PnlInfos.Location = new System.Drawing.Point(13, 321);
            this.PnlInfos.Name = "PnlInfos";
            this.PnlInfos.Size = new System.Drawing.Size(244, 81);
            // 
            // 
            // 
            this.PnlInfos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlInfos.Style.BackColorGradientAngle = 90;
            this.PnlInfos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlInfos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlInfos.Style.BorderBottomWidth = 1;
            this.PnlInfos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlInfos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlInfos.Style.BorderLeftWidth = 1;
            this.PnlInfos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlInfos.Style.BorderRightWidth = 1;
            this.PnlInfos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlInfos.Style.BorderTopWidth = 1;
            this.PnlInfos.Style.CornerDiameter = 4;
            this.PnlInfos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlInfos.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlInfos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlInfos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PnlInfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PnlInfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PnlInfos.TabIndex = 4;
            // 
            // tbmWeight
            // 
            this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmWeight.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmWeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "Weight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmWeight.Location = new System.Drawing.Point(78, 3);
            this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmWeight.Name = "tbmWeight";
            this.tbmWeight.Size = new System.Drawing.Size(116, 20);
            this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmWeight.SP_Type_Int = 3;
            this.tbmWeight.TabIndex = 23;
            this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmArea
            // 
            this.tbmArea.BackColor = System.Drawing.Color.Transparent;
            this.tbmArea.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmArea.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "Area", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmArea.Location = new System.Drawing.Point(78, 27);
            this.tbmArea.Margin = new System.Windows.Forms.Padding(0);
            this.tbmArea.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmArea.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmArea.Name = "tbmArea";
            this.tbmArea.Size = new System.Drawing.Size(116, 20);
            this.tbmArea.SP_Nb_Decimale = 4;
            this.tbmArea.SP_Type = ValvoNia.Base.Enums.MeasurementType.Area;
            this.tbmArea.SP_Type_Int = 4;
            this.tbmArea.TabIndex = 24;
            this.tbmArea.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmArea.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbma1
            // 
            this.tbma1.BackColor = System.Drawing.Color.Transparent;
            this.tbma1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbma1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "A1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbma1.Location = new System.Drawing.Point(78, 52);
            this.tbma1.Margin = new System.Windows.Forms.Padding(0);
            this.tbma1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbma1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbma1.Name = "tbma1";
            this.tbma1.Size = new System.Drawing.Size(116, 20);
            this.tbma1.SP_Type = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbma1.SP_Type_Int = 5;
            this.tbma1.TabIndex = 25;
            this.tbma1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbma1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // PnlCplt
            // 
            this.PnlCplt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.PnlCplt.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlCplt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlCplt.Controls.Add(this.labelX16);
            this.PnlCplt.Controls.Add(this.labelX21);
            this.PnlCplt.Controls.Add(this.tbmDimPRC1);
            this.PnlCplt.Controls.Add(this.labelX20);
            this.PnlCplt.Controls.Add(this.tbmDimTR1);
            this.PnlCplt.Controls.Add(this.tbmDimEX);
            this.PnlCplt.Controls.Add(this.labelX19);
            this.PnlCplt.Controls.Add(this.tbmDimTR);
            this.PnlCplt.Controls.Add(this.tbmDimEY);
            this.PnlCplt.Controls.Add(this.labelX17);
            this.PnlCplt.Controls.Add(this.labelX18);
            this.PnlCplt.Controls.Add(this.tbmDimPRC);
            this.PnlCplt.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlCplt.Location = new System.Drawing.Point(517, 106);
            this.PnlCplt.Name = "PnlCplt";
            this.PnlCplt.Size = new System.Drawing.Size(158, 209);
            // 
            // 
            // 
            this.PnlCplt.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlCplt.Style.BackColorGradientAngle = 90;
            this.PnlCplt.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlCplt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlCplt.Style.BorderBottomWidth = 1;
            this.PnlCplt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlCplt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlCplt.Style.BorderLeftWidth = 1;
            this.PnlCplt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlCplt.Style.BorderRightWidth = 1;
            this.PnlCplt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlCplt.Style.BorderTopWidth = 1;
            this.PnlCplt.Style.CornerDiameter = 4;
            this.PnlCplt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlCplt.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlCplt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlCplt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PnlCplt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PnlCplt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PnlCplt.TabIndex = 3;
            // 
            // tbmDimPRC1
            // 
            this.tbmDimPRC1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimPRC1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimPRC1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimPrc1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimPRC1.Location = new System.Drawing.Point(48, 148);
            this.tbmDimPRC1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimPRC1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimPRC1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimPRC1.Name = "tbmDimPRC1";
            this.tbmDimPRC1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimPRC1.SP_Affichage_Unite = false;
            this.tbmDimPRC1.SP_Nb_Decimale = 3;
            this.tbmDimPRC1.TabIndex = 22;
            this.tbmDimPRC1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimPRC1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimTR1
            // 
            this.tbmDimTR1.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimTR1.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimTR1.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimTr1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimTR1.Location = new System.Drawing.Point(48, 92);
            this.tbmDimTR1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimTR1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimTR1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimTR1.Name = "tbmDimTR1";
            this.tbmDimTR1.Size = new System.Drawing.Size(60, 20);
            this.tbmDimTR1.SP_Affichage_Unite = false;
            this.tbmDimTR1.SP_Nb_Decimale = 3;
            this.tbmDimTR1.TabIndex = 20;
            this.tbmDimTR1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimTR1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimEX
            // 
            this.tbmDimEX.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimEX.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimEX.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimEx", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimEX.Location = new System.Drawing.Point(48, 8);
            this.tbmDimEX.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimEX.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimEX.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimEX.Name = "tbmDimEX";
            this.tbmDimEX.Size = new System.Drawing.Size(60, 20);
            this.tbmDimEX.SP_Affichage_Unite = false;
            this.tbmDimEX.SP_Nb_Decimale = 3;
            this.tbmDimEX.TabIndex = 17;
            this.tbmDimEX.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimEX.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimTR
            // 
            this.tbmDimTR.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimTR.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimTR.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimTr", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimTR.Location = new System.Drawing.Point(48, 64);
            this.tbmDimTR.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimTR.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimTR.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimTR.Name = "tbmDimTR";
            this.tbmDimTR.Size = new System.Drawing.Size(60, 20);
            this.tbmDimTR.SP_Affichage_Unite = false;
            this.tbmDimTR.SP_Nb_Decimale = 3;
            this.tbmDimTR.TabIndex = 19;
            this.tbmDimTR.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimTR.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimEY
            // 
            this.tbmDimEY.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimEY.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimEY.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimEy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimEY.Location = new System.Drawing.Point(48, 36);
            this.tbmDimEY.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimEY.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimEY.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimEY.Name = "tbmDimEY";
            this.tbmDimEY.Size = new System.Drawing.Size(60, 20);
            this.tbmDimEY.SP_Affichage_Unite = false;
            this.tbmDimEY.SP_Nb_Decimale = 3;
            this.tbmDimEY.TabIndex = 18;
            this.tbmDimEY.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimEY.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmDimPRC
            // 
            this.tbmDimPRC.BackColor = System.Drawing.Color.Transparent;
            this.tbmDimPRC.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimPRC.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "DimPrc", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmDimPRC.Location = new System.Drawing.Point(48, 120);
            this.tbmDimPRC.Margin = new System.Windows.Forms.Padding(0);
            this.tbmDimPRC.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmDimPRC.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmDimPRC.Name = "tbmDimPRC";
            this.tbmDimPRC.Size = new System.Drawing.Size(60, 20);
            this.tbmDimPRC.SP_Affichage_Unite = false;
            this.tbmDimPRC.SP_Nb_Decimale = 3;
            this.tbmDimPRC.TabIndex = 21;
            this.tbmDimPRC.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmDimPRC.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // PnlOnglet
            // 
            this.PnlOnglet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.PnlOnglet.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlOnglet.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PnlOnglet.Controls.Add(this.lblRiblon);
            this.PnlOnglet.Controls.Add(this.tbmRibMax);
            this.PnlOnglet.Controls.Add(this.tbDes);
            this.PnlOnglet.Controls.Add(this.labelX22);
            this.PnlOnglet.Controls.Add(this.unitPicker);
            this.PnlOnglet.Controls.Add(this.tbNam);
            this.PnlOnglet.Controls.Add(this.lblNam);
            this.PnlOnglet.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlOnglet.DrawTitleBox = false;
            this.PnlOnglet.Location = new System.Drawing.Point(13, 14);
            this.PnlOnglet.Name = "PnlOnglet";
            this.PnlOnglet.Size = new System.Drawing.Size(662, 86);
            // 
            // 
            // 
            this.PnlOnglet.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlOnglet.Style.BackColorGradientAngle = 90;
            this.PnlOnglet.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlOnglet.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlOnglet.Style.BorderBottomWidth = 1;
            this.PnlOnglet.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlOnglet.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlOnglet.Style.BorderLeftWidth = 1;
            this.PnlOnglet.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlOnglet.Style.BorderRightWidth = 1;
            this.PnlOnglet.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlOnglet.Style.BorderTopWidth = 1;
            this.PnlOnglet.Style.CornerDiameter = 4;
            this.PnlOnglet.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlOnglet.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlOnglet.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlOnglet.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PnlOnglet.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PnlOnglet.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PnlOnglet.TabIndex = 1;
            // 
            // lblRiblon
            // 
            // 
            // 
            // 
            this.lblRiblon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRiblon.Location = new System.Drawing.Point(330, 47);
            this.lblRiblon.Name = "lblRiblon";
            this.lblRiblon.Size = new System.Drawing.Size(96, 23);
            this.lblRiblon.TabIndex = 41;
            this.lblRiblon.Text = "Filet Maxi";
            // 
            // tbmRibMax
            // 
            this.tbmRibMax.BackColor = System.Drawing.Color.Transparent;
            this.tbmRibMax.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmRibMax.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "RibMax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmRibMax.Location = new System.Drawing.Point(438, 50);
            this.tbmRibMax.Margin = new System.Windows.Forms.Padding(0);
            this.tbmRibMax.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmRibMax.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmRibMax.Name = "tbmRibMax";
            this.tbmRibMax.Size = new System.Drawing.Size(127, 20);
            this.tbmRibMax.TabIndex = 40;
            this.tbmRibMax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmRibMax.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // unitPicker
            // 
            this.unitPicker.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.unitPicker.Location = new System.Drawing.Point(330, 15);
            this.unitPicker.MaximumSize = new System.Drawing.Size(1000, 20);
            this.unitPicker.MinimumSize = new System.Drawing.Size(150, 20);
            this.unitPicker.Name = "unitPicker";
            this.unitPicker.Size = new System.Drawing.Size(300, 20);
            this.unitPicker.SP_Type = ValvoNia.Base.Enums.MeasurementType.Diameter;
            this.unitPicker.SP_Unite = ValvoNia.Base.Enums.Unite.Mm;
            this.unitPicker.SP_UniteObject = 1;
            this.unitPicker.TabIndex = 1;
            // 
            // profileCatWatcher
            // 
            this.profileCatWatcher.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "CatLink_Row_Def_Pos", true));
            this.profileCatWatcher.Location = new System.Drawing.Point(260, 106);
            this.profileCatWatcher.Margin = new System.Windows.Forms.Padding(0);
            this.profileCatWatcher.MaximumSize = new System.Drawing.Size(300, 350);
            this.profileCatWatcher.MinimumSize = new System.Drawing.Size(20, 25);
            this.profileCatWatcher.Name = "profileCatWatcher";
            this.profileCatWatcher.Size = new System.Drawing.Size(254, 209);
            this.profileCatWatcher.TabIndex = 43;
            this.profileCatWatcher.TabStop = false;
            // 
            // profileCatPicker
            // 
            this.profileCatPicker.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "CatLink_Row_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.profileCatPicker.Location = new System.Drawing.Point(260, 321);
            this.profileCatPicker.Margin = new System.Windows.Forms.Padding(0);
            this.profileCatPicker.MaximumSize = new System.Drawing.Size(254, 157);
            this.profileCatPicker.MinimumSize = new System.Drawing.Size(254, 157);
            this.profileCatPicker.Name = "profileCatPicker";
            this.profileCatPicker.Size = new System.Drawing.Size(254, 157);
            this.profileCatPicker.TabIndex = 5;
            // 
            // pnlBasPage
            // 
            this.pnlBasPage.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBasPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBasPage.Controls.Add(this.PnlPacketInput);
            this.pnlBasPage.Controls.Add(this.grpPnlAuto);
            this.pnlBasPage.Controls.Add(this.PnlOnglet);
            this.pnlBasPage.Controls.Add(this.profileCatPicker);
            this.pnlBasPage.Controls.Add(this.PnlCplt);
            this.pnlBasPage.Controls.Add(this.profileCatWatcher);
            this.pnlBasPage.Controls.Add(this.PnlInfos);
            this.pnlBasPage.Controls.Add(this.PnlDim);
            this.pnlBasPage.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBasPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasPage.Location = new System.Drawing.Point(20, 42);
            this.pnlBasPage.Name = "pnlBasPage";
            this.pnlBasPage.Size = new System.Drawing.Size(910, 490);
            // 
            // 
            // 
            this.pnlBasPage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBasPage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBasPage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBasPage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBasPage.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlBasPage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBasPage.Style.GradientAngle = 90;
            this.pnlBasPage.TabIndex = 44;
            // 
            // PnlPacketInput
            // 
            this.PnlPacketInput.BackColor = System.Drawing.Color.White;
            this.PnlPacketInput.CanvasColor = System.Drawing.SystemColors.Control;
            this.PnlPacketInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PnlPacketInput.Controls.Add(this.tbmPacketHeight);
            this.PnlPacketInput.Controls.Add(this.lblPacketHeight);
            this.PnlPacketInput.Controls.Add(this.tbmPacketWidth);
            this.PnlPacketInput.Controls.Add(this.lblPacketWidth);
            this.PnlPacketInput.DisabledBackColor = System.Drawing.Color.Empty;
            this.PnlPacketInput.Location = new System.Drawing.Point(13, 403);
            this.PnlPacketInput.Name = "PnlPacketInput";
            this.PnlPacketInput.Size = new System.Drawing.Size(244, 75);
            // 
            // 
            // 
            this.PnlPacketInput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PnlPacketInput.Style.BackColorGradientAngle = 90;
            this.PnlPacketInput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PnlPacketInput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlPacketInput.Style.BorderBottomWidth = 1;
            this.PnlPacketInput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PnlPacketInput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlPacketInput.Style.BorderLeftWidth = 1;
            this.PnlPacketInput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlPacketInput.Style.BorderRightWidth = 1;
            this.PnlPacketInput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PnlPacketInput.Style.BorderTopWidth = 1;
            this.PnlPacketInput.Style.CornerDiameter = 4;
            this.PnlPacketInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PnlPacketInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PnlPacketInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PnlPacketInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PnlPacketInput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PnlPacketInput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PnlPacketInput.TabIndex = 44;
            this.PnlPacketInput.Text = "Packet";
            // 
            // tbmPacketHeight
            // 
            this.tbmPacketHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmPacketHeight.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPacketHeight.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "PackHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPacketHeight.Location = new System.Drawing.Point(78, 6);
            this.tbmPacketHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPacketHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPacketHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPacketHeight.Name = "tbmPacketHeight";
            this.tbmPacketHeight.Size = new System.Drawing.Size(116, 20);
            this.tbmPacketHeight.TabIndex = 38;
            this.tbmPacketHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPacketHeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblPacketHeight
            // 
            // 
            // 
            // 
            this.lblPacketHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPacketHeight.Location = new System.Drawing.Point(9, 3);
            this.lblPacketHeight.Name = "lblPacketHeight";
            this.lblPacketHeight.Size = new System.Drawing.Size(66, 23);
            this.lblPacketHeight.TabIndex = 40;
            this.lblPacketHeight.Text = "Hauteur";
            // 
            // tbmPacketWidth
            // 
            this.tbmPacketWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmPacketWidth.DataBindings.Add(new System.Windows.Forms.Binding("DataPropertyName", this.bsProfileRow, "Unit_Def_Pos", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPacketWidth.DataBindings.Add(new System.Windows.Forms.Binding("SP_ValeurDefaut", this.bsProfileRow, "PackWidth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPacketWidth.Location = new System.Drawing.Point(78, 30);
            this.tbmPacketWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPacketWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmPacketWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmPacketWidth.Name = "tbmPacketWidth";
            this.tbmPacketWidth.Size = new System.Drawing.Size(116, 20);
            this.tbmPacketWidth.TabIndex = 39;
            this.tbmPacketWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmPacketWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblPacketWidth
            // 
            // 
            // 
            // 
            this.lblPacketWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPacketWidth.Location = new System.Drawing.Point(9, 27);
            this.lblPacketWidth.Name = "lblPacketWidth";
            this.lblPacketWidth.Size = new System.Drawing.Size(66, 23);
            this.lblPacketWidth.TabIndex = 41;
            this.lblPacketWidth.Text = "Largeur";
            // 
            // grpPnlAuto
            // 
            this.grpPnlAuto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPnlAuto.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnlAuto.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnlAuto.Controls.Add(this.tbProfilAuto);
            this.grpPnlAuto.Controls.Add(this.picAuto);
            this.grpPnlAuto.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnlAuto.Location = new System.Drawing.Point(517, 321);
            this.grpPnlAuto.Name = "grpPnlAuto";
            this.grpPnlAuto.Size = new System.Drawing.Size(158, 157);
            // 
            // 
            // 
            this.grpPnlAuto.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnlAuto.Style.BackColorGradientAngle = 90;
            this.grpPnlAuto.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnlAuto.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlAuto.Style.BorderBottomWidth = 1;
            this.grpPnlAuto.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnlAuto.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlAuto.Style.BorderLeftWidth = 1;
            this.grpPnlAuto.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlAuto.Style.BorderRightWidth = 1;
            this.grpPnlAuto.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnlAuto.Style.BorderTopWidth = 1;
            this.grpPnlAuto.Style.CornerDiameter = 4;
            this.grpPnlAuto.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnlAuto.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnlAuto.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnlAuto.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPnlAuto.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnlAuto.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnlAuto.TabIndex = 42;
            // 
            // tbProfilAuto
            // 
            // 
            // 
            // 
            this.tbProfilAuto.Border.Class = "TextBoxBorder";
            this.tbProfilAuto.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProfilAuto.DisabledBackColor = System.Drawing.Color.White;
            this.tbProfilAuto.Enabled = false;
            this.tbProfilAuto.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbProfilAuto.FocusHighlightEnabled = true;
            this.tbProfilAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbProfilAuto.Location = new System.Drawing.Point(3, 71);
            this.tbProfilAuto.Name = "SPTextBox2";
            this.tbProfilAuto.PreventEnterBeep = true;
            this.tbProfilAuto.Size = new System.Drawing.Size(146, 20);
            this.tbProfilAuto.TabIndex = 42;
            // 
            // picAuto
            // 
            this.picAuto.Image = ((System.Drawing.Image)(resources.GetObject("picAuto.Image")));
            this.picAuto.InitialImage = null;
            this.picAuto.Location = new System.Drawing.Point(48, 10);
            this.picAuto.Name = "picAuto";
            this.picAuto.Size = new System.Drawing.Size(47, 50);
            this.picAuto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAuto.TabIndex = 41;
            this.picAuto.TabStop = false;
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoHideSystemBox = true;
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = false;
            this.tabStrip1.CloseButtonVisible = true;
            // 
            // 
            // 
            this.tabStrip1.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = System.Drawing.Color.Black;
            this.tabStrip1.Location = new System.Drawing.Point(20, 20);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tiGeneral;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.Size = new System.Drawing.Size(910, 22);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStrip1.TabIndex = 45;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tiGeneral);
            this.tabStrip1.Tabs.Add(this.tiProfileUpgrade);
            this.tabStrip1.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlBasPage;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // tiProfileUpgrade
            // 
            this.tiProfileUpgrade.AttachedControl = this.panelEx1;
            this.tiProfileUpgrade.Name = "tiProfileUpgrade";
            this.tiProfileUpgrade.Text = "Passerelle";
            this.tiProfileUpgrade.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.equivalenceEditor1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(20, 42);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(20);
            this.panelEx1.Size = new System.Drawing.Size(910, 490);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 46;
            // 
            // equivalenceEditor1
            // 
            this.equivalenceEditor1.CompanyTable = null;
            this.equivalenceEditor1.Dock = System.Windows.Forms.DockStyle.Left;
            this.equivalenceEditor1.EquivalenceTable = null;
            this.equivalenceEditor1.ID = -1;
            this.equivalenceEditor1.Location = new System.Drawing.Point(20, 20);
            this.equivalenceEditor1.MaterialTable = null;
            this.equivalenceEditor1.MaximumSize = new System.Drawing.Size(400, 10000);
            this.equivalenceEditor1.MinimumSize = new System.Drawing.Size(400, 50);
            this.equivalenceEditor1.Mode = NormeLin.Base.Equivalence.ExplorerModeEquivalence.Element;
            this.equivalenceEditor1.Name = "equivalenceEditor1";
            this.equivalenceEditor1.ProfileTable = null;
            this.equivalenceEditor1.Size = new System.Drawing.Size(400, 450);
            this.equivalenceEditor1.TabIndex = 0;
            this.equivalenceEditor1.Type = NormeLin.Base.Equivalence.EquivalenceType.Profile;
            // 
            // btnReplace
            // 
            this.btnReplace.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReplace.Icon")));
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Text = "Remplacer";
            // 
            // FormProfile
            // 
            this.ActiveKey2 = false;
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.HelpId = 45;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Filet/Gorge";
            this.MinimumSize = new System.Drawing.Size(950, 625);
            this.Name = "FormProfile";
            this.Size = new System.Drawing.Size(950, 625);
            this.Titre = "Filet/Gorge";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsProfileRow)).EndInit();
            this.PnlDim.ResumeLayout(false);
            this.PnlInfos.ResumeLayout(false);
            this.PnlCplt.ResumeLayout(false);
            this.PnlOnglet.ResumeLayout(false);
            this.pnlBasPage.ResumeLayout(false);
            this.PnlPacketInput.ResumeLayout(false);
            this.grpPnlAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAuto)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        internal System.Windows.Forms.BindingSource bsProfileRow;
        internal ElnoRa.TexteBoxMesure tbmDimH;
        internal ElnoRa.TexteBoxMesure tbmDimR;
        internal ElnoRa.TexteBoxMesure tbmDimE;
        internal ElnoRa.TexteBoxMesure tbmDimA;
        internal ElnoRa.TexteBoxMesure tbmDimC;
        internal ElnoRa.TexteBoxMesure tbmDimH1;
        internal ElnoRa.TexteBoxMesure tbmDimB1;
        internal ElnoRa.TexteBoxMesure tbmDimC1;
        internal ElnoRa.TexteBoxMesure tbmDimA1;
        internal ElnoRa.TexteBoxMesure tbmDimE1;
        internal ElnoRa.TexteBoxMesure tbmDimR1;
        internal ElnoRa.TexteBoxMesure tbmDimR2;
        internal ElnoRa.SPTextBox tbNam;
        internal ElnoRa.SPTextBox tbDes;
        internal ElnoRa.TexteBoxMesure tbmDimPRC1;
        internal ElnoRa.TexteBoxMesure tbmDimEX;
        internal ElnoRa.TexteBoxMesure tbmDimEY;
        internal ElnoRa.TexteBoxMesure tbmDimPRC;
        internal ElnoRa.TexteBoxMesure tbmDimTR;
        internal ElnoRa.TexteBoxMesure tbmDimTR1;
        internal ElnoRa.ProfileCatPicker profileCatPicker;
        internal ElnoRa.ProfileCatWatcher profileCatWatcher;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX lblWeight;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX labelX21;
        private DevComponents.DotNetBar.LabelX labelX22;
        private DevComponents.DotNetBar.LabelX lblNam;
        internal ElnoRa.UnitPicker unitPicker;
        internal ElnoRa.TexteBoxMesure tbmDimB;
        internal ElnoRa.TexteBoxMesure tbmWeight;
        private ElnoRa.TexteBoxMesure tbma1;
        internal ElnoRa.TexteBoxMesure tbmArea;
        internal DevComponents.DotNetBar.Controls.GroupPanel PnlCplt;
        internal DevComponents.DotNetBar.Controls.GroupPanel PnlInfos;
        internal DevComponents.DotNetBar.Controls.GroupPanel PnlDim;
        private DevComponents.DotNetBar.Controls.GroupPanel PnlOnglet;
        private DevComponents.DotNetBar.PanelEx pnlBasPage;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        internal DevComponents.DotNetBar.TabStrip tabStrip1;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiProfileUpgrade;
        internal ElnoRa.Data.EquivalenceEditor equivalenceEditor1;
        private DevComponents.DotNetBar.LabelX lblRiblon;
        internal ElnoRa.TexteBoxMesure tbmRibMax;
        internal ButtonItem btnReplace;
        internal ElnoRa.SPTextBox tbProfilAuto;
        private System.Windows.Forms.PictureBox picAuto;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpPnlAuto;
        internal ElnoRa.TexteBoxMesure tbmPacketHeight;
        private DevComponents.DotNetBar.LabelX lblPacketHeight;
        internal ElnoRa.TexteBoxMesure tbmPacketWidth;
        private DevComponents.DotNetBar.LabelX lblPacketWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel PnlPacketInput;
        #endregion
    }
}
