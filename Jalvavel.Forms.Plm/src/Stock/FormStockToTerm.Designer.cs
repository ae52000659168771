using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Graphics;
using ElnoRa.SelectTextBox;
using NormeLin.Plm;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotNetBar = DevComponents.DotNetBar;
using LabelX = DevComponents.DotNetBar.LabelX;

namespace Jalvavel.Forms.Plm.Stock
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockToTerm : FormStandardForApi
    {
        public FormStockToTerm()
        {
            InitializeComponent();
        }

        // Methods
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
            var componentResourceManager = new ComponentResourceManager(typeof(FormStockToTerm));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            tlvtbDateFilter = new TimeLineViewToolBar();
            lblProfile = new LabelX();
            pnlFilters = new Panel();
            pnlStockArticleFilter = new Panel();
            pnlGrid = new Panel();
            dgvStockToTerm = new SP_DataGridView();
            chkOnlyProducts = new CheckBoxX();
            chkOnlyProfiles = new CheckBoxX();
            stbcProduct = new SelectTextBoxControl();
            lblProduct = new LabelX();
            rbWeight = new RadioButton();
            rbQuantity = new RadioButton();
            stbcTreatment = new SelectTextBoxControl();
            lblTreatment = new LabelX();
            stbcMaterial = new SelectTextBoxControl();
            lblMaterial = new LabelX();
            stbcProfile = new SelectTextBoxControl();
            btnRefresh = new DotNetBar.ButtonItem();
            btnSetUnit = new DotNetBar.ButtonItem();
            btnSetUnitDefault = new DotNetBar.ButtonItem();
            btnSetUnitMetric = new DotNetBar.ButtonItem();
            btnSetUnitImperial = new DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
            pnlFilters.SuspendLayout();
            pnlStockArticleFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tlvtbDateFilter).BeginInit();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvStockToTerm).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new Size(1400, 43);
            // 
            // tlvtbDateFilter
            // 
            tlvtbDateFilter.AntiAlias = true;
            tlvtbDateFilter.CalendarViewSelector = null;
            tlvtbDateFilter.DisplayAllDay = false;
            tlvtbDateFilter.Dock = DockStyle.Bottom;
            tlvtbDateFilter.DockSide = DotNetBar.eDockSide.Bottom;
            tlvtbDateFilter.Font = new Font("Segoe UI", 9F);
            tlvtbDateFilter.IsMaximized = false;
            tlvtbDateFilter.ItemSpacing = 5;
            tlvtbDateFilter.Location = new Point(0, 67);
            tlvtbDateFilter.MaxNbPeriod = 10;
            tlvtbDateFilter.Name = "tlvtbDateFilter";
            tlvtbDateFilter.NbPeriod = 1;
            tlvtbDateFilter.PaddingLeft = 2;
            tlvtbDateFilter.PaddingTop = 2;
            tlvtbDateFilter.RoundCorners = false;
            tlvtbDateFilter.SelectedDate = new DateTime(2001, 1, 1, 0, 0, 0, 0);
            tlvtbDateFilter.Size = new Size(1400, 29);
            tlvtbDateFilter.Stretch = true;
            tlvtbDateFilter.Style = DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tlvtbDateFilter.TabIndex = 5;
            tlvtbDateFilter.TabStop = false;
            tlvtbDateFilter.Text = "timeLineViewToolBar1";
            tlvtbDateFilter.View = CalendarView.Day;
            // 
            // lblProfile
            // 
            // 
            // 
            // 
            lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblProfile.Location = new Point(44, 7);
            lblProfile.Name = "lblProfile";
            lblProfile.Size = new Size(118, 23);
            lblProfile.TabIndex = 0;
            lblProfile.Text = "#langue2521";
            // 
            // pnlFilters
            // 
            pnlFilters.Controls.Add(pnlStockArticleFilter);
            pnlFilters.Controls.Add(tlvtbDateFilter);
            pnlFilters.Dock = DockStyle.Top;
            pnlFilters.Location = new Point(0, 0);
            pnlFilters.Name = "pnlFilters";
            pnlFilters.Size = new Size(1400, 96);
            pnlFilters.TabIndex = 0;
            // 
            // pnlStockArticleFilter
            // 
            pnlStockArticleFilter.Controls.Add(chkOnlyProducts);
            pnlStockArticleFilter.Controls.Add(chkOnlyProfiles);
            pnlStockArticleFilter.Controls.Add(stbcProduct);
            pnlStockArticleFilter.Controls.Add(lblProduct);
            pnlStockArticleFilter.Controls.Add(rbWeight);
            pnlStockArticleFilter.Controls.Add(rbQuantity);
            pnlStockArticleFilter.Controls.Add(stbcTreatment);
            pnlStockArticleFilter.Controls.Add(lblTreatment);
            pnlStockArticleFilter.Controls.Add(stbcMaterial);
            pnlStockArticleFilter.Controls.Add(lblMaterial);
            pnlStockArticleFilter.Controls.Add(stbcProfile);
            pnlStockArticleFilter.Controls.Add(lblProfile);
            pnlStockArticleFilter.Dock = DockStyle.Fill;
            pnlStockArticleFilter.Location = new Point(0, 0);
            pnlStockArticleFilter.Name = "pnlStockArticleFilter";
            pnlStockArticleFilter.Size = new Size(1400, 67);
            pnlStockArticleFilter.TabIndex = 6;
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(dgvStockToTerm);
            pnlGrid.Dock = DockStyle.Fill;
            pnlGrid.Location = new Point(0, 96);
            pnlGrid.Name = "panel1";
            pnlGrid.Size = new Size(1400, 581);
            pnlGrid.TabIndex = 1;
            // 
            // dgvStockToTerm
            // 
            dgvStockToTerm.AllowExpandButtons = false;
            dgvStockToTerm.AllowUserToAddRows = false;
            dgvStockToTerm.AllowUserToChangeEditGrid = false;
            dgvStockToTerm.AllowUserToDeleteRows = false;
            dgvStockToTerm.AllowUserToResizeColumns = true;
            dgvStockToTerm.AllowUserToResizeRows = false;
            dgvStockToTerm.AutoGenerateColumns = false;
            dgvStockToTerm.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvStockToTerm.CanEditGrid = false;
            dgvStockToTerm.CanShowToolBar = true;
            dgvStockToTerm.ColumnHeaderVisible = true;
            dgvStockToTerm.DataMember = "";
            dgvStockToTerm.DataSource = null;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            dgvStockToTerm.DefaultCellStyle = dataGridViewCellStyle1;
            dgvStockToTerm.Dock = DockStyle.Fill;
            dgvStockToTerm.EditGrid = false;
            dgvStockToTerm.EnableButtonNewInBar = false;
            dgvStockToTerm.EnableButtonSupprInBar = false;
            dgvStockToTerm.EnableWaitAnim = false;
            dgvStockToTerm.GridColor = Color.FromArgb(200, 200, 200);
            dgvStockToTerm.Location = new Point(0, 0);
            dgvStockToTerm.ManualConfigMode = false;
            dgvStockToTerm.Margin = new Padding(4);
            dgvStockToTerm.MultiSelect = true;
            dgvStockToTerm.Name = "dgvStockToTerm";
            dgvStockToTerm.OverridedParent = null;
            dgvStockToTerm.RowHeadersVisible = true;
            dgvStockToTerm.SaveConfig = false;
            dgvStockToTerm.ShowColumnContextMenu = true;
            dgvStockToTerm.ShowToolBar = true;
            dgvStockToTerm.Size = new Size(1400, 581);
            dgvStockToTerm.SortString = null;
            dgvStockToTerm.StringAlphaNumeric = true;
            dgvStockToTerm.SupportFiltering = false;
            dgvStockToTerm.SupportMove = false;
            dgvStockToTerm.TabIndex = 3;
            dgvStockToTerm.TradContext = 0;
            dgvStockToTerm.VirtualMode = false;
            // 
            // chkOnlyProducts
            // 
            // 
            // 
            // 
            chkOnlyProducts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkOnlyProducts.Location = new Point(13, 36);
            chkOnlyProducts.Name = "chkOnlyProducts";
            chkOnlyProducts.Size = new Size(18, 23);
            chkOnlyProducts.Style = DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chkOnlyProducts.TabIndex = 131;
            chkOnlyProducts.TextVisible = false;
            // 
            // chkOnlyProfiles
            // 
            // 
            // 
            // 
            chkOnlyProfiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkOnlyProfiles.Location = new Point(13, 7);
            chkOnlyProfiles.Name = "chkOnlyProfiles";
            chkOnlyProfiles.Size = new Size(18, 23);
            chkOnlyProfiles.Style = DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chkOnlyProfiles.TabIndex = 130;
            chkOnlyProfiles.TextVisible = false;
            // 
            // stbcProduct
            // 
            stbcProduct.BackColor = Color.Transparent;
            stbcProduct.DisplayButton = true;
            stbcProduct.EnableButton = true;
            stbcProduct.ForbiddenChars = null;
            stbcProduct.Location = new Point(165, 37);
            stbcProduct.ManageCompany = false;
            stbcProduct.MandatoryField = false;
            stbcProduct.Margin = new Padding(0);
            stbcProduct.MaxLength = 32767;
            stbcProduct.Name = "stbcProduct";
            stbcProduct.ReadOnly = false;
            stbcProduct.Size = new Size(207, 22);
            stbcProduct.TabIndex = 9;
            stbcProduct.TitleTradKey = "#langue17091";
            // 
            // lblProduct
            // 
            // 
            // 
            // 
            lblProduct.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblProduct.Location = new Point(44, 37);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(118, 23);
            lblProduct.TabIndex = 8;
            lblProduct.Text = "#langue17091";
            // 
            // rbWeight
            // 
            rbWeight.AutoSize = true;
            rbWeight.Location = new Point(1215, 10);
            rbWeight.Name = "rbWeight";
            rbWeight.Size = new Size(51, 17);
            rbWeight.TabIndex = 7;
            rbWeight.TabStop = true;
            rbWeight.Text = "#langue3966";
            rbWeight.UseVisualStyleBackColor = true;
            // 
            // rbQuantity
            // 
            rbQuantity.AutoSize = true;
            rbQuantity.Location = new Point(1112, 10);
            rbQuantity.Name = "rbQuantity";
            rbQuantity.Size = new Size(65, 17);
            rbQuantity.TabIndex = 6;
            rbQuantity.TabStop = true;
            rbQuantity.Text = "#langue2671";
            rbQuantity.UseVisualStyleBackColor = true;
            // 
            // stbcTreatment
            // 
            stbcTreatment.BackColor = Color.Transparent;
            stbcTreatment.DisplayButton = true;
            stbcTreatment.EnableButton = true;
            stbcTreatment.ForbiddenChars = null;
            stbcTreatment.Location = new Point(861, 7);
            stbcTreatment.ManageCompany = false;
            stbcTreatment.MandatoryField = false;
            stbcTreatment.Margin = new Padding(0);
            stbcTreatment.MaxLength = 32767;
            stbcTreatment.Name = "stbcTreatment";
            stbcTreatment.ReadOnly = false;
            stbcTreatment.Size = new Size(207, 22);
            stbcTreatment.TabIndex = 5;
            stbcTreatment.TitleTradKey = "#langue21038";
            // 
            // lblTreatment
            // 
            // 
            // 
            // 
            lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblTreatment.Location = new Point(740, 7);
            lblTreatment.Name = "lblTreatment";
            lblTreatment.Size = new Size(118, 23);
            lblTreatment.TabIndex = 4;
            lblTreatment.Text = "#langue21038";
            // 
            // stbcMaterial
            // 
            stbcMaterial.BackColor = Color.Transparent;
            stbcMaterial.DisplayButton = true;
            stbcMaterial.EnableButton = true;
            stbcMaterial.ForbiddenChars = null;
            stbcMaterial.Location = new Point(514, 7);
            stbcMaterial.ManageCompany = false;
            stbcMaterial.MandatoryField = false;
            stbcMaterial.Margin = new Padding(0);
            stbcMaterial.MaxLength = 32767;
            stbcMaterial.Name = "stbcMaterial";
            stbcMaterial.ReadOnly = false;
            stbcMaterial.Size = new Size(207, 22);
            stbcMaterial.TabIndex = 3;
            stbcMaterial.TitleTradKey = "#langue3248";
            // 
            // lblMaterial
            // 
            // 
            // 
            // 
            lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblMaterial.Location = new Point(393, 7);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new Size(118, 23);
            lblMaterial.TabIndex = 2;
            lblMaterial.Text = "#langue3248";
            // 
            // stbcProfile
            // 
            stbcProfile.BackColor = Color.Transparent;
            stbcProfile.DisplayButton = true;
            stbcProfile.EnableButton = true;
            stbcProfile.ForbiddenChars = null;
            stbcProfile.Location = new Point(165, 7);
            stbcProfile.ManageCompany = false;
            stbcProfile.MandatoryField = false;
            stbcProfile.Margin = new Padding(0);
            stbcProfile.MaxLength = 32767;
            stbcProfile.Name = "stbcProfile";
            stbcProfile.ReadOnly = false;
            stbcProfile.Size = new Size(207, 22);
            stbcProfile.TabIndex = 1;
            stbcProfile.TitleTradKey = "#langue2521";
            // 
            // btnRefresh
            // 
            btnRefresh.BeginGroup = true;
            btnRefresh.Category = "#langue1677";
            btnRefresh.GlobalItem = false;
            btnRefresh.Icon = (Icon)componentResourceManager.GetObject("btnRefresh.Icon");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            btnRefresh.Text = "#langue95_18_449";
            btnRefresh.Tooltip = "#langue95_18_449";
            // 
            // btnSetUnit
            // 
            btnSetUnit.AutoExpandOnClick = true;
            btnSetUnit.BeginGroup = true;
            btnSetUnit.Category = "Units";
            btnSetUnit.Icon = (Icon)componentResourceManager.GetObject("btnSetUnit.Icon");
            btnSetUnit.Name = "btnSetUnit";
            btnSetUnit.SubItems.AddRange(new DotNetBar.BaseItem[] {
            btnSetUnitDefault,
            btnSetUnitMetric,
            btnSetUnitImperial});
            btnSetUnit.Text = "Units";
            // 
            // btnSetUnitDefault
            // 
            btnSetUnitDefault.AutoCheckOnClick = true;
            btnSetUnitDefault.Checked = true;
            btnSetUnitDefault.Name = "btnSetUnitDefault";
            btnSetUnitDefault.Text = "Default";
            // 
            // btnSetUnitMetric
            // 
            btnSetUnitMetric.AutoCheckOnClick = true;
            btnSetUnitMetric.Name = "btnSetUnitMetric";
            btnSetUnitMetric.Text = "Metric";
            // 
            // btnSetUnitImperial
            // 
            btnSetUnitImperial.AutoCheckOnClick = true;
            btnSetUnitImperial.Name = "btnSetUnitImperial";
            btnSetUnitImperial.Text = "Imperial";
            // 
            // FormStockToTerm
            // 
            ActiveKey2 = false;
            LabelKey1 = "#langue55_11_132";
            MinimumSize = new Size(1400, 720);
            Name = "FormStockToTerm";
            SearchPanelVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            Size = new Size(1400, 720);
            Title = "#langue2521_11_209";
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblCle0.Text = "#langue55_11_132";
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
            tsBtnTools.SubItems.AddRange(new DotNetBar.BaseItem[] {
            btnRefresh,
            btnSetUnit});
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
            toolBarDockSiteRight.Size = new Size(0, 720);
            toolBarDockSiteTop.Size = new Size(1400, 0);
            dockSiteRight.Location = new Point(1400, 0);
            dockSiteRight.Size = new Size(0, 720);
            toolBarDockSiteBottom.Size = new Size(1400, 0);
            dockSiteLeft.Size = new Size(0, 720);
            toolBarDockSiteRight.Location = new Point(1400, 0);
            dockSiteBottom.Size = new Size(1400, 0);
            toolBarDockSiteLeft.Size = new Size(0, 720);
            toolBarDockSiteBottom.Location = new Point(0, 720);
            dockSiteTop.Size = new Size(1400, 0);
            dockSiteBottom.Location = new Point(0, 720);
            // 
            // pnlRecherche
            // 
            pnlRecherche.Style.Alignment = StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(pnlGrid);
            pnlPrincipal.Controls.Add(pnlFilters);
            pnlPrincipal.Location = new Point(0, 43);
            pnlPrincipal.Padding = new Padding(0);
            pnlPrincipal.Size = new Size(1400, 677);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
            pnlFilters.ResumeLayout(false);
            pnlStockArticleFilter.ResumeLayout(false);
            pnlStockArticleFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tlvtbDateFilter).EndInit();
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvStockToTerm).EndInit();
            ResumeLayout(false);
        }

        // Fields
        private IContainer components;
        internal TimeLineViewToolBar tlvtbDateFilter;
        private LabelX lblProfile;
        internal Panel pnlFilters;
        internal Panel pnlStockArticleFilter;
        private Panel pnlGrid;
        internal SP_DataGridView dgvStockToTerm;
        internal DotNetBar.ButtonItem btnRefresh;
        internal SelectTextBoxControl stbcTreatment;
        private LabelX lblTreatment;
        internal SelectTextBoxControl stbcMaterial;
        private LabelX lblMaterial;
        internal SelectTextBoxControl stbcProfile;
        internal RadioButton rbWeight;
        internal RadioButton rbQuantity;
        internal DotNetBar.ButtonItem btnSetUnit;
        internal DotNetBar.ButtonItem btnSetUnitDefault;
        internal DotNetBar.ButtonItem btnSetUnitMetric;
        internal DotNetBar.ButtonItem btnSetUnitImperial;
        internal SelectTextBoxControl stbcProduct;
        internal LabelX lblProduct;
        internal CheckBoxX chkOnlyProducts;
        internal CheckBoxX chkOnlyProfiles;
    }
}
