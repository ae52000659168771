using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The automatic linear nesting settings window (in no part), written from its manager FormLinearParameterManager:
    /// a tab strip with the general tab (mode, part order, same-priority and remnant choices, the option boxes, the
    /// stock, result and warehouse priorities, the manual run and cutting settings), the commercial lengths tab (the
    /// profile and length grids with their select buttons, the length range and the default values), the storage tab
    /// and the bundle stock tab (location or availability first); OK and Cancel in the bottom bar.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormLinearParameter : FormBase
    {
        private System.ComponentModel.IContainer components;

        internal DevComponents.DotNetBar.TabControl tsPrincipal;
        internal TabItem tiGeneral, tiProfileBizLength, tiStorage, tiBundleStock;
        internal ComboBoxEx cbMode, cbSortPart, cbSamePriority, cbRemnant, cbSelectType;
        internal LabelX lblMode, lblChoixManuel, lblNbSolutManuel, lblPourcentRiblonManual, lblSecondManual, lblTemps, lblTpsManu,
            lblMinute, lblCutLengthMin, lblCutCountMax, lblCutParts;
        internal CheckBoxX chbAvailability, chbChoixManuel, chbCompleteExistante, chbCutParts, chbLocationPriority, chbMaximisePacket,
            chbPriNonFini, chbSmallScrap, chbTestRemnant;
        internal IntegerInput iiCutCountMax, iiMaxSolutManual, iiMinute, iiNbRepereMax, iiNbToolingMax, iiPourcentRiblonManual, iiSecondManual;
        internal TexteBoxMesure tbInitial, tbFin, tbInc, tbmCutLengthMin;
        internal StockPriorityControl stockPriority, warehousePriority;
        internal ResultPriorityControl resultPriority;
        internal DataGridView dgvProfile, dgvStorage, dgvDefaultValue;
        internal NormeLinGridViewBizLen dgvBizLen;
        internal ButtonX btnSelectProfil, btnUnSelectProfil, btnAllProfile, btnNoneProfile, btnInversProfile,
            btnSelectBiz, btnUnselectBiz, btnAllBizLen, btnNoneBizLen, btnInversBizLen;
        internal PanelEx pnlBizLen, pnlIncrement, pnlDefaultValue;
        internal ElnoRa.ErrorProvider errorProvider;
        internal Bar barButtons;
        internal ButtonItem btnOK, btnCancel;

        public FormLinearParameter()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private static T New<T>(string name) where T : Control, new()
        {
            return new T { Name = name };
        }

        private static FlowLayoutPanel Page(params Control[] controls)
        {
            var page = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            page.Controls.AddRange(controls);
            return page;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new ElnoRa.ErrorProvider();
            this.cbMode = New<ComboBoxEx>("cbMode");
            this.cbSortPart = New<ComboBoxEx>("cbSortPart");
            this.cbSamePriority = New<ComboBoxEx>("cbSamePriority");
            this.cbRemnant = New<ComboBoxEx>("cbRemnant");
            this.cbSelectType = New<ComboBoxEx>("cbSelectType");
            foreach (var combo in new[] { cbMode, cbSortPart, cbSamePriority, cbRemnant, cbSelectType })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblMode = New<LabelX>("lblMode");
            this.lblChoixManuel = New<LabelX>("lblChoixManuel");
            this.lblNbSolutManuel = New<LabelX>("lblNbSolutManuel");
            this.lblPourcentRiblonManual = New<LabelX>("lblPourcentRiblonManual");
            this.lblSecondManual = New<LabelX>("lblSecondManual");
            this.lblTemps = New<LabelX>("lblTemps");
            this.lblTpsManu = New<LabelX>("lblTpsManu");
            this.lblMinute = New<LabelX>("lblMinute");
            this.lblCutLengthMin = New<LabelX>("lblCutLengthMin");
            this.lblCutCountMax = New<LabelX>("lblCutCountMax");
            this.lblCutParts = New<LabelX>("lblCutParts");
            this.chbAvailability = New<CheckBoxX>("chbAvailability");
            this.chbChoixManuel = New<CheckBoxX>("chbChoixManuel");
            this.chbCompleteExistante = New<CheckBoxX>("chbCompleteExistante");
            this.chbCutParts = New<CheckBoxX>("chbCutParts");
            this.chbLocationPriority = New<CheckBoxX>("chbLocationPriority");
            this.chbMaximisePacket = New<CheckBoxX>("chbMaximisePacket");
            this.chbPriNonFini = New<CheckBoxX>("chbPriNonFini");
            this.chbSmallScrap = New<CheckBoxX>("chbSmallScrap");
            this.chbTestRemnant = New<CheckBoxX>("chbTestRemnant");
            this.iiCutCountMax = New<IntegerInput>("iiCutCountMax");
            this.iiMaxSolutManual = New<IntegerInput>("iiMaxSolutManual");
            this.iiMinute = New<IntegerInput>("iiMinute");
            this.iiNbRepereMax = New<IntegerInput>("iiNbRepereMax");
            this.iiNbToolingMax = New<IntegerInput>("iiNbToolingMax");
            this.iiPourcentRiblonManual = New<IntegerInput>("iiPourcentRiblonManual");
            this.iiSecondManual = New<IntegerInput>("iiSecondManual");
            this.tbInitial = New<TexteBoxMesure>("tbInitial");
            this.tbFin = New<TexteBoxMesure>("tbFin");
            this.tbInc = New<TexteBoxMesure>("tbInc");
            this.tbmCutLengthMin = New<TexteBoxMesure>("tbmCutLengthMin");
            this.stockPriority = New<StockPriorityControl>("stockPriority");
            this.warehousePriority = New<StockPriorityControl>("warehousePriority");
            this.resultPriority = New<ResultPriorityControl>("resultPriority");
            this.dgvProfile = New<DataGridView>("dgvProfile");
            this.dgvStorage = New<DataGridView>("dgvStorage");
            this.dgvDefaultValue = New<DataGridView>("dgvDefaultValue");
            this.dgvBizLen = New<NormeLinGridViewBizLen>("dgvBizLen");
            this.btnSelectProfil = New<ButtonX>("btnSelectProfil");
            this.btnUnSelectProfil = New<ButtonX>("btnUnSelectProfil");
            this.btnAllProfile = New<ButtonX>("btnAllProfile");
            this.btnNoneProfile = New<ButtonX>("btnNoneProfile");
            this.btnInversProfile = New<ButtonX>("btnInversProfile");
            this.btnSelectBiz = New<ButtonX>("btnSelectBiz");
            this.btnUnselectBiz = New<ButtonX>("btnUnselectBiz");
            this.btnAllBizLen = New<ButtonX>("btnAllBizLen");
            this.btnNoneBizLen = New<ButtonX>("btnNoneBizLen");
            this.btnInversBizLen = New<ButtonX>("btnInversBizLen");
            this.pnlIncrement = New<PanelEx>("pnlIncrement");
            this.pnlDefaultValue = New<PanelEx>("pnlDefaultValue");
            this.pnlBizLen = New<PanelEx>("pnlBizLen");
            this.SuspendLayout();

            this.pnlIncrement.Controls.Add(Page(this.tbInitial, this.tbFin, this.tbInc));
            this.pnlDefaultValue.Controls.Add(this.dgvDefaultValue);
            this.dgvDefaultValue.Dock = DockStyle.Fill;
            this.pnlBizLen.Controls.Add(Page(this.dgvBizLen, this.btnSelectBiz, this.btnUnselectBiz, this.btnAllBizLen, this.btnNoneBizLen, this.btnInversBizLen));
            foreach (var panel in new[] { pnlIncrement, pnlDefaultValue, pnlBizLen })
                panel.Dock = DockStyle.Top;

            this.tsPrincipal = new DevComponents.DotNetBar.TabControl { Name = "tsPrincipal", Dock = DockStyle.Fill };
            this.tiGeneral = new TabItem { Name = "tiGeneral", Text = "Général", AttachedControl = Page(
                this.lblMode, this.cbMode, this.cbSortPart, this.cbSamePriority, this.cbRemnant,
                this.chbCompleteExistante, this.chbMaximisePacket, this.chbPriNonFini, this.chbSmallScrap, this.chbTestRemnant,
                this.stockPriority, this.resultPriority,
                this.lblTemps, this.lblMinute, this.iiMinute, this.lblChoixManuel, this.chbChoixManuel, this.lblTpsManu,
                this.lblSecondManual, this.iiSecondManual, this.lblNbSolutManuel, this.iiMaxSolutManual,
                this.lblPourcentRiblonManual, this.iiPourcentRiblonManual, this.iiNbRepereMax, this.iiNbToolingMax,
                this.lblCutLengthMin, this.tbmCutLengthMin, this.lblCutCountMax, this.iiCutCountMax, this.lblCutParts, this.chbCutParts) };
            this.tiProfileBizLength = new TabItem { Name = "tiProfileBizLength", Text = "Longueurs commerciales", AttachedControl = Page(
                this.dgvProfile, this.btnSelectProfil, this.btnUnSelectProfil, this.btnAllProfile, this.btnNoneProfile, this.btnInversProfile,
                this.cbSelectType, this.pnlBizLen, this.pnlIncrement, this.pnlDefaultValue) };
            this.tiStorage = new TabItem { Name = "tiStorage", Text = "Stockage", AttachedControl = Page(this.dgvStorage) };
            this.tiBundleStock = new TabItem { Name = "tiBundleStock", Text = "Stock", AttachedControl = Page(
                this.chbLocationPriority, this.chbAvailability, this.warehousePriority) };
            foreach (var tab in new[] { tiGeneral, tiProfileBizLength, tiStorage, tiBundleStock })
            {
                this.tsPrincipal.Tabs.Add(tab);
                this.tsPrincipal.Controls.Add(tab.AttachedControl);
            }

            this.btnOK = new ButtonItem { Name = "btnOK", Text = "OK" };
            this.btnCancel = new ButtonItem { Name = "btnCancel", Text = "Annuler" };
            this.barButtons = new Bar { Name = "barButtons", Dock = DockStyle.Bottom };
            this.barButtons.Items.AddRange(new BaseItem[] { this.btnOK, this.btnCancel });

            this.Controls.Add(this.tsPrincipal);
            this.Controls.Add(this.barButtons);
            this.KeyPreview = true;
            this.Name = "FormLinearParameter";
            this.Text = "Paramètres de l'imbrication linéaire";
            this.ResumeLayout(false);
        }
    }
}
