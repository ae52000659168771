using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.ProfileBizLength;
using Jalvavel.Processes.Api.Model;
using Core = ValvoNia;

namespace ElnoRa.Data
{
    public class SpDetailsBizLen : SpUserControl, SOLVEVANReadOnly
    {
        public event GetNewRangeEventHandler OnNewRange;
        public event DelRangeEventHandler OnDelRange;

        private bool _isreadonly;

        public DataView SourceDataView { get; private set; }

        public void ChangeSource(DataView pSourceDataView, string pPrfCat, string pPrfPrefix, double pBizlen)
        {
            bool tempcreate = true;
            SourceDataView = pSourceDataView;
            prfCat = pPrfCat;
            prfPrefix = pPrfPrefix;
            bizLen = pBizlen;
            if (pSourceDataView == null)
            {
                bizLenSP_DataBindingSource.Clear();
                bizLenSP_DataBindingSource.ResetBindings(false);
                ResetFields();
            }
            else
            {
                if (pSourceDataView.Count == 0)
                {
                    tempcreate = false;
                    bizLenSP_DataBindingSource.Clear();
                    bizLenSP_DataBindingSource.ResetBindings(false);
                }
            }
            CreateTabs(tempcreate);
        }

        private string prfCat = "";
        private string prfPrefix = "";
        private double bizLen = -1;
        public SpDetailsBizLen()
        {
            InitializeComponent();

            tb_width.SP_Unite = tb_Height.SP_Unite = profileUW.SP_Unite = tb_VW.SP_Unite = tbHole.SP_Unite = tbPitch.SP_Unite = tb_Weight.SP_Unite = tb_Longueur.SP_Unite = Param.Unite;
        }

        private void CreateTabs(bool c = true)
        {
            tsRange.SelectedTabChanged -= TsRangeOnSelectedTabChanged;
            var oldTabs = new System.Collections.Generic.List<TabItem>();
            foreach (TabItem oldTab in tsRange.Tabs) oldTabs.Add(oldTab);
            tsRange.Tabs.Clear();
            foreach (TabItem oldTab in oldTabs)
            {
                Icon oldIcon = oldTab.Icon;
                oldTab.Dispose();
                if (oldIcon != null) oldIcon.Dispose();
            }
            tsRange.TabItemClose -= TsRangeOnTabItemClose;
            if (SourceDataView != null)
            {
                int i = 0;

                foreach (DataRowView row in SourceDataView)
                {
                    TabItem tabItem = new TabItem();
                    tabItem.Tag = row["BIZL_Id"].ToInt32();
                    tabItem.CloseButtonVisible = !_isreadonly;

                    tsRange.Tabs.Add(tabItem);
                    tabItem.Text = string.Format(Core.Base.Traduction.TradWord("Portée n°{0}"), i + 1);
                    i++;
                }

                if (!_isreadonly)
                {
                    TabItem tabItem = new TabItem(components);
                    tabItem.BackColor = Color.FromArgb(234, 240, 226);
                    tabItem.PredefinedColor = eTabItemColor.Green;
                    tabItem.BackColor2 = Color.FromArgb(183, 201, 151);
                    tabItem.TextColor = Color.Black;
                    tabItem.CloseButtonVisible = false;
                    tabItem.Text = "";
                    tabItem.Tag = 0;
                    tabItem.Icon = (Icon)Resources.AddIco.Clone();
                    tabItem.Click += TabItem_Click;
                    tsRange.Tabs.Add(tabItem);
                }

                if (i >= 1)
                {
                    tsRange.SelectedTab = tsRange.Tabs[0];
                    sideNav1.Enabled = true;
                    ShowContent(tsRange.SelectedTab.Tag.ToInt32());
                }
                else
                {
                    if (c) ResetFields();
                    sideNav1.Enabled = false;
                }
                tsRange.SelectedTabChanged += TsRangeOnSelectedTabChanged;
                tsRange.TabItemClose += TsRangeOnTabItemClose;
            }
        }

        private void ShowContent(int BIZL_Id)
        {
            SourceDataView.Sort = "BIZL_Id ASC";
            int row = SourceDataView.Find(BIZL_Id);
            DataRowView rec = SourceDataView[row];
            bizLenSP_DataBindingSource.DataSource = (rec.Row as SP_DataRow).Row as ProfileBizLength_Row;
            bizLenSP_DataBindingSource.ResetBindings(false);
        }

        private void ResetFields()
        {
            tb_width.SP_Val = 0;
            tbHole.SP_Val = 0;
            tbPitch.SP_Val = 0;
            tb_Height.SP_Val = 0;
            profileUW.SP_Val = 0;
            tb_Longueur.SP_Val = 0;
            tb_VW.SP_Val = 0;
            tb_Weight.SP_Val = 0;
        }

        private void GetNewRange()
        {
            if (OnNewRange != null)
            {
                var e = new GetNewRangeEvent();
                e.BizLen = bizLen;

                e.PrfCat = prfCat;
                e.PrfPrefix = prfPrefix;

                this.OnNewRange(this, e);

                this.CreateTabs();
            }
        }

        private void addRange(int pblId)
        {
            if (OnDelRange != null)
            {
                DelRangeEvent e = new DelRangeEvent();
                e.BizLen = bizLen;
                e.PrfCat = prfCat;
                e.PrfPrefix = prfPrefix;
                e.PblId = pblId;

                this.OnDelRange(this, e);

                this.CreateTabs();
            }
        }

        #region Event Handler
        private void TsRangeOnSelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (e.NewTab.Tag.ToInt32() != 0)
            {
                ShowContent(e.NewTab.Tag.ToInt32());
            }
            else
            {
                GetNewRange();
            }
        }

        private void TsRangeOnTabItemClose(object sender, TabStripActionEventArgs e)
        {
            addRange(tsRange.SelectedTab.Tag.ToInt32());
        }
        #endregion

        public void SetReadOnly(bool value)
        {
            _isreadonly = value;

            tb_width.ReadOnly = profileUW.ReadOnly = tbHole.ReadOnly = tb_VW.ReadOnly = tb_Height.ReadOnly = tbPitch.ReadOnly = tb_Weight.ReadOnly = tb_Longueur.ReadOnly = value;
        }

        #region Dispose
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
        #endregion

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sideNav1 = new DevComponents.DotNetBar.PanelEx();
            this.tb_VW = new ElnoRa.TexteBoxMesure();
            this.bizLenSP_DataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tb_width = new ElnoRa.TexteBoxMesure();
            this.tbPitch = new ElnoRa.TexteBoxMesure();
            this.tb_Weight = new ElnoRa.TexteBoxMesure();
            this.tbHole = new ElnoRa.TexteBoxMesure();
            this.tb_Height = new ElnoRa.TexteBoxMesure();
            this.tb_Longueur = new ElnoRa.TexteBoxMesure();
            this.profileUW = new ElnoRa.TexteBoxMesure();
            this.lblHoleSpacing = new DevComponents.DotNetBar.LabelX();
            this.lblVWidth = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tsRange = new DevComponents.DotNetBar.TabStrip();
            this.sideNav1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bizLenSP_DataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // sideNav1
            // 
            this.sideNav1.CanvasColor = System.Drawing.SystemColors.Control;
            this.sideNav1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.sideNav1.Controls.Add(this.tb_VW);
            this.sideNav1.Controls.Add(this.tb_width);
            this.sideNav1.Controls.Add(this.tbPitch);
            this.sideNav1.Controls.Add(this.tb_Weight);
            this.sideNav1.Controls.Add(this.tbHole);
            this.sideNav1.Controls.Add(this.tb_Height);
            this.sideNav1.Controls.Add(this.tb_Longueur);
            this.sideNav1.Controls.Add(this.profileUW);
            this.sideNav1.Controls.Add(this.lblHoleSpacing);
            this.sideNav1.Controls.Add(this.lblVWidth);
            this.sideNav1.Controls.Add(this.labelX4);
            this.sideNav1.Controls.Add(this.labelX3);
            this.sideNav1.Controls.Add(this.labelX2);
            this.sideNav1.Controls.Add(this.labelX1);
            this.sideNav1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideNav1.Location = new System.Drawing.Point(0, 0);
            this.sideNav1.Name = "sideNav1";
            this.sideNav1.Size = new System.Drawing.Size(332, 192);
            this.sideNav1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sideNav1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sideNav1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.sideNav1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sideNav1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sideNav1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sideNav1.Style.GradientAngle = 90;
            this.sideNav1.TabIndex = 1;
            // 
            // tb_width
            // 
            this.tb_width.BackColor = System.Drawing.Color.Transparent;
            this.tb_width.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_width", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_width.isNull = false;
            this.tb_width.Location = new System.Drawing.Point(216, 116);
            this.tb_width.Margin = new System.Windows.Forms.Padding(0);
            this.tb_width.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tb_width.MinimumSize = new System.Drawing.Size(60, 20);
            this.tb_width.Name = "tb_width";
            this.tb_width.ReadOnly = false;
            this.tb_width.Size = new System.Drawing.Size(111, 20);
            this.tb_width.SP_Allow_Negatif = false;
            this.tb_width.SP_Nb_Decimale = 2;
            this.tb_width.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tb_width.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tb_width.SP_UniteObject = 0;
            this.tb_width.SP_Val = 0D;
            this.tb_width.TabIndex = 14;
            this.tb_width.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // bizLenSP_DataBindingSource
            // 
            this.bizLenSP_DataBindingSource.DataSource = typeof(NormeLin.Base.ProfileBizLength.ProfileBizLength_Row);
            // 
            // tbHole
            // 
            this.tbHole.BackColor = System.Drawing.Color.Transparent;
            this.tbHole.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_H", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbHole.isNull = false;
            this.tbHole.Location = new System.Drawing.Point(90, 145);
            this.tbHole.Margin = new System.Windows.Forms.Padding(0);
            this.tbHole.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbHole.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbHole.Name = "tbHole";
            this.tbHole.ReadOnly = false;
            this.tbHole.Size = new System.Drawing.Size(111, 20);
            this.tbHole.SP_Allow_Negatif = false;
            this.tbHole.SP_Nb_Decimale = 2;
            this.tbHole.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tbHole.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tbHole.SP_UniteObject = 0;
            this.tbHole.SP_Val = 0D;
            this.tbHole.TabIndex = 11;
            this.tbHole.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tb_Height
            // 
            this.tb_Height.BackColor = System.Drawing.Color.Transparent;
            this.tb_Height.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_height", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Height.isNull = false;
            this.tb_Height.Location = new System.Drawing.Point(90, 116);
            this.tb_Height.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Height.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tb_Height.MinimumSize = new System.Drawing.Size(60, 20);
            this.tb_Height.Name = "tb_Height";
            this.tb_Height.ReadOnly = false;
            this.tb_Height.Size = new System.Drawing.Size(111, 20);
            this.tb_Height.SP_Allow_Negatif = false;
            this.tb_Height.SP_Nb_Decimale = 2;
            this.tb_Height.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tb_Height.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tb_Height.SP_UniteObject = 0;
            this.tb_Height.SP_Val = 0D;
            this.tb_Height.TabIndex = 10;
            this.tb_Height.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tbPitch
            // 
            this.tbPitch.BackColor = System.Drawing.Color.Transparent;
            this.tbPitch.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_V", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPitch.isNull = false;
            this.tbPitch.Location = new System.Drawing.Point(216, 87);
            this.tbPitch.Margin = new System.Windows.Forms.Padding(0);
            this.tbPitch.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbPitch.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbPitch.Name = "tbPitch";
            this.tbPitch.ReadOnly = false;
            this.tbPitch.Size = new System.Drawing.Size(111, 20);
            this.tbPitch.SP_Allow_Negatif = false;
            this.tbPitch.SP_Nb_Decimale = 2;
            this.tbPitch.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tbPitch.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tbPitch.SP_UniteObject = 0;
            this.tbPitch.SP_Val = 0D;
            this.tbPitch.TabIndex = 13;
            this.tbPitch.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // profileUW
            // 
            this.profileUW.BackColor = System.Drawing.Color.Transparent;
            this.profileUW.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_UW", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.profileUW.isNull = false;
            this.profileUW.Location = new System.Drawing.Point(90, 58);
            this.profileUW.Margin = new System.Windows.Forms.Padding(0);
            this.profileUW.MaximumSize = new System.Drawing.Size(1000, 100);
            this.profileUW.MinimumSize = new System.Drawing.Size(60, 20);
            this.profileUW.Name = "profileUW";
            this.profileUW.ReadOnly = false;
            this.profileUW.Size = new System.Drawing.Size(111, 20);
            this.profileUW.SP_Allow_Negatif = false;
            this.profileUW.SP_Nb_Decimale = 2;
            this.profileUW.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.profileUW.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.profileUW.SP_UniteObject = 0;
            this.profileUW.SP_Val = 0D;
            this.profileUW.TabIndex = 8;
            this.profileUW.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(12, 142);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 5;
            this.labelX4.Text = "Hole Diameter";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 113);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "Height";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 84);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Hole Spacing";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 55);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Width";
            // 
            // tb_VW
            // 
            this.tb_VW.BackColor = System.Drawing.Color.Transparent;
            this.tb_VW.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_VW", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_VW.isNull = false;
            this.tb_VW.Location = new System.Drawing.Point(216, 145);
            this.tb_VW.Margin = new System.Windows.Forms.Padding(0);
            this.tb_VW.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tb_VW.MinimumSize = new System.Drawing.Size(60, 20);
            this.tb_VW.Name = "tb_VW";
            this.tb_VW.ReadOnly = false;
            this.tb_VW.Size = new System.Drawing.Size(111, 20);
            this.tb_VW.SP_Allow_Negatif = false;
            this.tb_VW.SP_Nb_Decimale = 2;
            this.tb_VW.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tb_VW.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tb_VW.SP_UniteObject = 0;
            this.tb_VW.SP_Val = 0D;
            this.tb_VW.TabIndex = 15;
            this.tb_VW.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblHoleSpacing
            // 
            this.lblHoleSpacing.BackgroundStyle.Class = "";
            this.lblHoleSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHoleSpacing.Location = new System.Drawing.Point(216, 32);
            this.lblHoleSpacing.Name = "lblHoleSpacing";
            this.lblHoleSpacing.Size = new System.Drawing.Size(75, 23);
            this.lblHoleSpacing.TabIndex = 7;
            this.lblHoleSpacing.Text = "Face (W)";
            // 
            // tb_Weight
            // 
            this.tb_Weight.BackColor = System.Drawing.Color.Transparent;
            this.tb_Weight.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_mass", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Weight.isNull = false;
            this.tb_Weight.Location = new System.Drawing.Point(216, 58);
            this.tb_Weight.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Weight.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tb_Weight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tb_Weight.Name = "tb_Weight";
            this.tb_Weight.ReadOnly = false;
            this.tb_Weight.Size = new System.Drawing.Size(111, 20);
            this.tb_Weight.SP_Allow_Negatif = false;
            this.tb_Weight.SP_Nb_Decimale = 2;
            this.tb_Weight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tb_Weight.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tb_Weight.SP_UniteObject = 0;
            this.tb_Weight.SP_Val = 0D;
            this.tb_Weight.TabIndex = 12;
            this.tb_Weight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // lblVWidth
            // 
            this.lblVWidth.BackgroundStyle.Class = "";
            this.lblVWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVWidth.Location = new System.Drawing.Point(90, 32);
            this.lblVWidth.Name = "lblVWidth";
            this.lblVWidth.Size = new System.Drawing.Size(75, 23);
            this.lblVWidth.TabIndex = 6;
            this.lblVWidth.Text = "V Width";
            // 
            // tb_Longueur
            // 
            this.tb_Longueur.BackColor = System.Drawing.Color.Transparent;
            this.tb_Longueur.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bizLenSP_DataBindingSource, "BIZL_Dim_total_length", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tb_Longueur.isNull = false;
            this.tb_Longueur.Location = new System.Drawing.Point(90, 87);
            this.tb_Longueur.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Longueur.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tb_Longueur.MinimumSize = new System.Drawing.Size(60, 20);
            this.tb_Longueur.Name = "tb_Longueur";
            this.tb_Longueur.ReadOnly = false;
            this.tb_Longueur.Size = new System.Drawing.Size(111, 20);
            this.tb_Longueur.SP_Allow_Negatif = false;
            this.tb_Longueur.SP_Nb_Decimale = 2;
            this.tb_Longueur.SP_Type = ValvoNia.Base.Enums.MeasurementType.Metric;
            this.tb_Longueur.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.tb_Longueur.SP_UniteObject = 0;
            this.tb_Longueur.SP_Val = 0D;
            this.tb_Longueur.TabIndex = 9;
            this.tb_Longueur.TextBoxBackColor = System.Drawing.SystemColors.Window;
            // 
            // tsRange
            // 
            this.tsRange.AutoHideSystemBox = true;
            this.tsRange.AutoSelectAttachedControl = true;
            this.tsRange.CanReorderTabs = false;
            this.tsRange.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tsRange.CloseButtonOnTabsVisible = true;
            this.tsRange.CloseButtonVisible = false;
            this.tsRange.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsRange.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsRange.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsRange.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsRange.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsRange.Location = new System.Drawing.Point(0, 0);
            this.tsRange.Name = "tsRange";
            this.tsRange.SelectedTab = null;
            this.tsRange.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsRange.Size = new System.Drawing.Size(332, 32);
            this.tsRange.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
            this.tsRange.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tsRange.TabIndex = 1;
            this.tsRange.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            // 
            // SpDetailsBizLen
            // 
            this.Controls.Add(this.tsRange);
            this.Controls.Add(this.sideNav1);
            this.MinimumSize = new System.Drawing.Size(332, 192);
            this.Name = "SpDetailsBizLen";
            this.Size = new System.Drawing.Size(332, 192);
            this.sideNav1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bizLenSP_DataBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private void TabItem_Click(object sender, EventArgs e)
        {
            if (tsRange.Tabs.Count <= 1)
            {
                GetNewRange();
            }
        }

        #endregion Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx sideNav1;
        private TexteBoxMesure tb_width;
        private TexteBoxMesure tbHole;
        private TexteBoxMesure tb_Height;
        private TexteBoxMesure tbPitch;
        private TexteBoxMesure profileUW;
        private LabelX labelX4;
        private LabelX labelX3;
        private LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal TabStrip tsRange;
        private TexteBoxMesure tb_VW;
        private DevComponents.DotNetBar.LabelX lblHoleSpacing;
        private TexteBoxMesure tb_Weight;
        private DevComponents.DotNetBar.LabelX lblVWidth;
        private TexteBoxMesure tb_Longueur;
        private BindingSource bizLenSP_DataBindingSource;
    }
}
