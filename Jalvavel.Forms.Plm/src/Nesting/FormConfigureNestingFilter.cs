/*
 * Builds a dialog with four checkable list views (workstations, profiles, materials, treatments)
 * arranged in a two-by-two grid: one horizontal split container holds two vertical ones. Each list
 * has its own toolbar of three icon-only buttons. A status bar at the bottom carries reset, apply
 * and quit buttons. No event handlers are attached here. The lists and buttons are internal
 * fields, so any code in the same assembly can fill the lists and respond to the buttons.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using NormeLin;
using Jalvavel.Logic;
using System.Drawing.Printing;
using ValvoNia.UI;
using NormeLin.Plm;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Base;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;

namespace Jalvavel.Forms.Plm.Nesting
    {
    /// <summary>
    /// Choix de l'affichage des programmes premiers suivant les filtres
    /// </summary>
    public class FormConfigureNestingFilter : FormBase
        {

        #region Constructeur(s)

        /// <summary>Constructeur</summary>
        public FormConfigureNestingFilter()
            : base()
            {
            // All controls are created here, so no member may touch a control before this call
            // returns.
            InitializeComponent();

            }
        #endregion

        /// <summary>
        /// Holds the components created with a container, such as the image list, so that Dispose
        /// releases them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true, that is, on an explicit
            // Dispose call rather than during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur Windows Form

        /// <summary>Méthode nécessaire au support du concepteur - ne modifiez pas le contenu de cette méthode avec l'éditeur de code.</summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureNestingFilter));
            this.bottomBar = new DevComponents.DotNetBar.Bar();
            this.btnApply = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuit = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.lstvWorkstation = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colWsNam = new System.Windows.Forms.ColumnHeader();
            this.colWsId = new System.Windows.Forms.ColumnHeader();
            this.imagListEtat = new System.Windows.Forms.ImageList(this.components);
            this.barWorkstation = new DevComponents.DotNetBar.Bar();
            this.btnNoneWs = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllWs = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversWs = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.lstvProfile = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colPrfNam = new System.Windows.Forms.ColumnHeader();
            this.colPrfId = new System.Windows.Forms.ColumnHeader();
            this.barProfile = new DevComponents.DotNetBar.Bar();
            this.btnNoneProfile = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllProfile = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversProfile = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.lstvMaterial = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colMatNam = new System.Windows.Forms.ColumnHeader();
            this.colMatId = new System.Windows.Forms.ColumnHeader();
            this.barMaterial = new DevComponents.DotNetBar.Bar();
            this.btnNoneMaterial = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllMaterial = new DevComponents.DotNetBar.ButtonItem();
            this.btnInverMaterial = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.lstvTreatment = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colTrtNam = new System.Windows.Forms.ColumnHeader();
            this.colTrtId = new System.Windows.Forms.ColumnHeader();
            this.barTreatment = new DevComponents.DotNetBar.Bar();
            this.btnNoneTreatment = new DevComponents.DotNetBar.ButtonItem();
            this.btnAllTreatment = new DevComponents.DotNetBar.ButtonItem();
            this.btnInversTreatment = new DevComponents.DotNetBar.ButtonItem();
            this.btnRAZ = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.bottomBar)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barWorkstation)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barMaterial)).BeginInit();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barTreatment)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomBar
            // 
            this.bottomBar.AntiAlias = true;
            this.bottomBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bottomBar.IsMaximized = false;
            this.bottomBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnRAZ,
            this.btnApply,
            this.btnQuit});
            this.bottomBar.ItemSpacing = 15;
            this.bottomBar.Location = new System.Drawing.Point(0, 466);
            this.bottomBar.Name = "bottomBar";
            this.bottomBar.RoundCorners = false;
            this.bottomBar.Size = new System.Drawing.Size(781, 42);
            this.bottomBar.Stretch = true;
            this.bottomBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomBar.TabIndex = 0;
            this.bottomBar.TabStop = false;
            this.bottomBar.Text = "bar1";
            // 
            // btnApply
            // 
            this.btnApply.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnApply.Icon = ((System.Drawing.Icon)(resources.GetObject("btnApply.Icon")));
            this.btnApply.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = "Appliquer";
            // 
            // btnQuit
            // 
            this.btnQuit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnQuit.Icon")));
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Text = "Quitter";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.splitContainer1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(3);
            this.panelEx1.Size = new System.Drawing.Size(781, 466);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(775, 460);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panelEx3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelEx4);
            this.splitContainer2.Size = new System.Drawing.Size(775, 230);
            this.splitContainer2.SplitterDistance = 377;
            this.splitContainer2.TabIndex = 0;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.lstvWorkstation);
            this.panelEx3.Controls.Add(this.barWorkstation);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(377, 230);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 0;
            // 
            // lstvWorkstation
            // 
            this.lstvWorkstation.Border.Class = "ListViewBorder";
            this.lstvWorkstation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvWorkstation.CheckBoxes = true;
            this.lstvWorkstation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWsNam,
            this.colWsId});
            this.lstvWorkstation.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvWorkstation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvWorkstation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvWorkstation.Location = new System.Drawing.Point(0, 25);
            this.lstvWorkstation.Name = "lstvWorkstation";
            this.lstvWorkstation.ShowGroups = false;
            this.lstvWorkstation.Size = new System.Drawing.Size(377, 205);
            this.lstvWorkstation.StateImageList = this.imagListEtat;
            this.lstvWorkstation.TabIndex = 5;
            this.lstvWorkstation.UseCompatibleStateImageBehavior = false;
            this.lstvWorkstation.View = System.Windows.Forms.View.Details;
            // 
            // colWsNam
            // 
            this.colWsNam.Text = "Poste";
            this.colWsNam.Width = 268;
            // 
            // colWsId
            // 
            this.colWsId.Text = "";
            this.colWsId.Width = 0;
            // 
            // imagListEtat
            // 
            this.imagListEtat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagListEtat.ImageStream")));
            this.imagListEtat.TransparentColor = System.Drawing.Color.Transparent;
            this.imagListEtat.Images.SetKeyName(0, "Pas coche");
            this.imagListEtat.Images.SetKeyName(1, "coche.bmp");
            // 
            // barWorkstation
            // 
            this.barWorkstation.CanAutoHide = false;
            this.barWorkstation.CanReorderTabs = false;
            this.barWorkstation.Dock = System.Windows.Forms.DockStyle.Top;
            this.barWorkstation.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barWorkstation.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barWorkstation.IsMaximized = false;
            this.barWorkstation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoneWs,
            this.btnAllWs,
            this.btnInversWs});
            this.barWorkstation.Location = new System.Drawing.Point(0, 0);
            this.barWorkstation.Margin = new System.Windows.Forms.Padding(10);
            this.barWorkstation.Name = "barWorkstation";
            this.barWorkstation.RoundCorners = false;
            this.barWorkstation.Size = new System.Drawing.Size(377, 25);
            this.barWorkstation.Stretch = true;
            this.barWorkstation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barWorkstation.TabIndex = 4;
            this.barWorkstation.TabStop = false;
            // 
            // btnNoneWs
            // 
            this.btnNoneWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoneWs.Icon")));
            this.btnNoneWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneWs.Name = "btnNoneWs";
            // 
            // btnAllWs
            // 
            this.btnAllWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllWs.Icon")));
            this.btnAllWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllWs.Name = "btnAllWs";
            // 
            // btnInversWs
            // 
            this.btnInversWs.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInversWs.Icon")));
            this.btnInversWs.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversWs.Name = "btnInversWs";
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.lstvProfile);
            this.panelEx4.Controls.Add(this.barProfile);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(0, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(394, 230);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 0;
            // 
            // lstvProfile
            // 
            this.lstvProfile.Border.Class = "ListViewBorder";
            this.lstvProfile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvProfile.CheckBoxes = true;
            this.lstvProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPrfNam,
            this.colPrfId});
            this.lstvProfile.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvProfile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvProfile.Location = new System.Drawing.Point(0, 25);
            this.lstvProfile.Name = "lstvProfile";
            this.lstvProfile.ShowGroups = false;
            this.lstvProfile.Size = new System.Drawing.Size(394, 205);
            this.lstvProfile.StateImageList = this.imagListEtat;
            this.lstvProfile.TabIndex = 6;
            this.lstvProfile.UseCompatibleStateImageBehavior = false;
            this.lstvProfile.View = System.Windows.Forms.View.Details;
            // 
            // colPrfNam
            // 
            this.colPrfNam.Text = "Profile";
            this.colPrfNam.Width = 268;
            // 
            // colPrfId
            // 
            this.colPrfId.Text = "";
            this.colPrfId.Width = 0;
            // 
            // barProfile
            // 
            this.barProfile.CanAutoHide = false;
            this.barProfile.CanReorderTabs = false;
            this.barProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.barProfile.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barProfile.IsMaximized = false;
            this.barProfile.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoneProfile,
            this.btnAllProfile,
            this.btnInversProfile});
            this.barProfile.Location = new System.Drawing.Point(0, 0);
            this.barProfile.Margin = new System.Windows.Forms.Padding(10);
            this.barProfile.Name = "barProfile";
            this.barProfile.RoundCorners = false;
            this.barProfile.Size = new System.Drawing.Size(394, 25);
            this.barProfile.Stretch = true;
            this.barProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barProfile.TabIndex = 5;
            this.barProfile.TabStop = false;
            // 
            // btnNoneProfile
            // 
            this.btnNoneProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoneProfile.Icon")));
            this.btnNoneProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneProfile.Name = "btnNoneProfile";
            // 
            // btnAllProfile
            // 
            this.btnAllProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllProfile.Icon")));
            this.btnAllProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllProfile.Name = "btnAllProfile";
            // 
            // btnInversProfile
            // 
            this.btnInversProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInversProfile.Icon")));
            this.btnInversProfile.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversProfile.Name = "btnInversProfile";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.panelEx5);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.panelEx6);
            this.splitContainer3.Size = new System.Drawing.Size(775, 226);
            this.splitContainer3.SplitterDistance = 378;
            this.splitContainer3.TabIndex = 0;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.lstvMaterial);
            this.panelEx5.Controls.Add(this.barMaterial);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(378, 226);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 0;
            // 
            // lstvMaterial
            // 
            this.lstvMaterial.Border.Class = "ListViewBorder";
            this.lstvMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvMaterial.CheckBoxes = true;
            this.lstvMaterial.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMatNam,
            this.colMatId});
            this.lstvMaterial.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvMaterial.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvMaterial.Location = new System.Drawing.Point(0, 25);
            this.lstvMaterial.Name = "lstvMaterial";
            this.lstvMaterial.ShowGroups = false;
            this.lstvMaterial.Size = new System.Drawing.Size(378, 201);
            this.lstvMaterial.StateImageList = this.imagListEtat;
            this.lstvMaterial.TabIndex = 6;
            this.lstvMaterial.UseCompatibleStateImageBehavior = false;
            this.lstvMaterial.View = System.Windows.Forms.View.Details;
            // 
            // colMatNam
            // 
            this.colMatNam.Text = "Matière";
            this.colMatNam.Width = 268;
            // 
            // colMatId
            // 
            this.colMatId.Text = "";
            this.colMatId.Width = 0;
            // 
            // barMaterial
            // 
            this.barMaterial.CanAutoHide = false;
            this.barMaterial.CanReorderTabs = false;
            this.barMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.barMaterial.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barMaterial.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barMaterial.IsMaximized = false;
            this.barMaterial.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoneMaterial,
            this.btnAllMaterial,
            this.btnInverMaterial});
            this.barMaterial.Location = new System.Drawing.Point(0, 0);
            this.barMaterial.Margin = new System.Windows.Forms.Padding(10);
            this.barMaterial.Name = "barMaterial";
            this.barMaterial.RoundCorners = false;
            this.barMaterial.Size = new System.Drawing.Size(378, 25);
            this.barMaterial.Stretch = true;
            this.barMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barMaterial.TabIndex = 5;
            this.barMaterial.TabStop = false;
            // 
            // btnNoneMaterial
            // 
            this.btnNoneMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoneMaterial.Icon")));
            this.btnNoneMaterial.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneMaterial.Name = "btnNoneMaterial";
            // 
            // btnAllMaterial
            // 
            this.btnAllMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllMaterial.Icon")));
            this.btnAllMaterial.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllMaterial.Name = "btnAllMaterial";
            // 
            // btnInverMaterial
            // 
            this.btnInverMaterial.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInverMaterial.Icon")));
            this.btnInverMaterial.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInverMaterial.Name = "btnInverMaterial";
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.Controls.Add(this.lstvTreatment);
            this.panelEx6.Controls.Add(this.barTreatment);
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(0, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(393, 226);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 0;
            // 
            // lstvTreatment
            // 
            this.lstvTreatment.Border.Class = "ListViewBorder";
            this.lstvTreatment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstvTreatment.CheckBoxes = true;
            this.lstvTreatment.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTrtNam,
            this.colTrtId});
            this.lstvTreatment.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstvTreatment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstvTreatment.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvTreatment.Location = new System.Drawing.Point(0, 25);
            this.lstvTreatment.Name = "lstvTreatment";
            this.lstvTreatment.ShowGroups = false;
            this.lstvTreatment.Size = new System.Drawing.Size(393, 201);
            this.lstvTreatment.StateImageList = this.imagListEtat;
            this.lstvTreatment.TabIndex = 7;
            this.lstvTreatment.UseCompatibleStateImageBehavior = false;
            this.lstvTreatment.View = System.Windows.Forms.View.Details;
            // 
            // colTrtNam
            // 
            this.colTrtNam.Text = "Traitement";
            this.colTrtNam.Width = 268;
            // 
            // colTrtId
            // 
            this.colTrtId.Text = "";
            this.colTrtId.Width = 0;
            // 
            // barTreatment
            // 
            this.barTreatment.CanAutoHide = false;
            this.barTreatment.CanReorderTabs = false;
            this.barTreatment.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTreatment.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barTreatment.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barTreatment.IsMaximized = false;
            this.barTreatment.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNoneTreatment,
            this.btnAllTreatment,
            this.btnInversTreatment});
            this.barTreatment.Location = new System.Drawing.Point(0, 0);
            this.barTreatment.Margin = new System.Windows.Forms.Padding(10);
            this.barTreatment.Name = "barTreatment";
            this.barTreatment.RoundCorners = false;
            this.barTreatment.Size = new System.Drawing.Size(393, 25);
            this.barTreatment.Stretch = true;
            this.barTreatment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barTreatment.TabIndex = 6;
            this.barTreatment.TabStop = false;
            // 
            // btnNoneTreatment
            // 
            this.btnNoneTreatment.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNoneTreatment.Icon")));
            this.btnNoneTreatment.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnNoneTreatment.Name = "btnNoneTreatment";
            // 
            // btnAllTreatment
            // 
            this.btnAllTreatment.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAllTreatment.Icon")));
            this.btnAllTreatment.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAllTreatment.Name = "btnAllTreatment";
            // 
            // btnInversTreatment
            // 
            this.btnInversTreatment.Icon = ((System.Drawing.Icon)(resources.GetObject("btnInversTreatment.Icon")));
            this.btnInversTreatment.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnInversTreatment.Name = "btnInversTreatment";
            // 
            // btnRAZ
            // 
            this.btnRAZ.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRAZ.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRAZ.Icon")));
            this.btnRAZ.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnRAZ.Name = "btnRAZ";
            this.btnRAZ.Text = "Configuration Initiale";
            // 
            // FormConfigureNestingFilter
            // 
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(781, 508);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bottomBar);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormConfigureNestingFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filtre Nesting";
            ((System.ComponentModel.ISupportInitialize)(this.bottomBar)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barWorkstation)).EndInit();
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProfile)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barMaterial)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barTreatment)).EndInit();
            this.ResumeLayout(false);

            }

        #endregion


        private DevComponents.DotNetBar.Bar bottomBar;
        internal DevComponents.DotNetBar.ButtonItem btnApply;
        internal DevComponents.DotNetBar.ButtonItem btnQuit;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal DevComponents.DotNetBar.Bar barWorkstation;
        internal DevComponents.DotNetBar.ButtonItem btnNoneWs;
        internal DevComponents.DotNetBar.ButtonItem btnAllWs;
        internal DevComponents.DotNetBar.ButtonItem btnInversWs;
        /// <summary>
        /// Each of the four list views shows check boxes and has a second column set to width 0, so
        /// only the name column is visible to the user.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvWorkstation;
        internal System.Windows.Forms.ColumnHeader colWsNam;
        internal System.Windows.Forms.ColumnHeader colWsId;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvProfile;
        internal System.Windows.Forms.ColumnHeader colPrfNam;
        internal System.Windows.Forms.ColumnHeader colPrfId;
        internal DevComponents.DotNetBar.Bar barProfile;
        internal DevComponents.DotNetBar.ButtonItem btnNoneProfile;
        internal DevComponents.DotNetBar.ButtonItem btnAllProfile;
        internal DevComponents.DotNetBar.ButtonItem btnInversProfile;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvMaterial;
        internal System.Windows.Forms.ColumnHeader colMatNam;
        internal System.Windows.Forms.ColumnHeader colMatId;
        internal DevComponents.DotNetBar.Bar barMaterial;
        internal DevComponents.DotNetBar.ButtonItem btnNoneMaterial;
        internal DevComponents.DotNetBar.ButtonItem btnAllMaterial;
        internal DevComponents.DotNetBar.ButtonItem btnInverMaterial;
        internal DevComponents.DotNetBar.Controls.ListViewEx lstvTreatment;
        internal System.Windows.Forms.ColumnHeader colTrtNam;
        internal System.Windows.Forms.ColumnHeader colTrtId;
        internal DevComponents.DotNetBar.Bar barTreatment;
        internal DevComponents.DotNetBar.ButtonItem btnNoneTreatment;
        internal DevComponents.DotNetBar.ButtonItem btnAllTreatment;
        internal DevComponents.DotNetBar.ButtonItem btnInversTreatment;
        private System.Windows.Forms.SplitContainer splitContainer3;
        /// <summary>
        /// All four list views use this as their state image list; it holds two images, at indexes
        /// 0 and 1.
        /// </summary>
        internal System.Windows.Forms.ImageList imagListEtat;
        /// <summary>
        /// Added first to the bottom bar, ahead of btnApply and btnQuit.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnRAZ;
        }
    }
