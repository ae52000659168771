using System;
using ValvoNia.UI.Cad.Controls;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    public partial class FormExportOptions : FormBaseExportOptions
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.PanelEx pnlSymmetries;
        internal DevComponents.DotNetBar.TabItem tiSymmetries;
        internal DevComponents.DotNetBar.TabItem tbToolings;
        internal DevComponents.DotNetBar.PanelEx pnlTooling;
        internal DevComponents.DotNetBar.TabItem tiScribing;
        internal DevComponents.DotNetBar.TabItem tiMarquage;
        internal DevComponents.DotNetBar.PanelEx pnlMarquage;
        internal SpTextBox tbMarkingDepth;
        internal DevComponents.DotNetBar.LabelX lblProfondeur;
        public System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbScribing;
        private DevComponents.DotNetBar.LabelX lblScribing;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarking;
        private DevComponents.DotNetBar.LabelX lblMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbDrilling;
        private DevComponents.DotNetBar.LabelX lblDrill;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbNotch;
        private DevComponents.DotNetBar.LabelX lblNotch;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCope;
        private DevComponents.DotNetBar.LabelX lblCope;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbInfo;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal SymmetriesExportControl dstvSymmetriesExportOptions;
        internal DevComponents.DotNetBar.PanelEx pnlScribing;
        internal SpTextBox tbScribingDepth;
        internal DevComponents.DotNetBar.LabelX lblProfondeur2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        internal DevComponents.DotNetBar.PanelEx pnlEnergy;
        internal SP_DataGridView dgvToolList;
        internal System.Windows.Forms.BindingSource bsToolInfo;
        internal AutoMarkProfileOptions autoMarkProfileOptions;
        internal SP_DataGridView dgvStationList;
        internal System.Windows.Forms.BindingSource bsStationInfo;
        internal System.Windows.Forms.BindingSource bsTappingInfo;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        internal ElnoRa.SPTextBox tbMagnetOffset;
        private DevComponents.DotNetBar.LabelX lblOffset;
        private DevComponents.DotNetBar.TabItem tiFiletages;
        internal DevComponents.DotNetBar.PanelEx pnlFiletage;
        internal SP_DataGridView dgvTappingList;
        internal RadioButtonPanel gpPoint;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbDrilling;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPointNone;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbScribing;
        internal SPTextBox tbDeltaX;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal SPTextBox tbSection;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbRecalageOutil;
        private SPTextBox tbMagnetParking;
        private DevComponents.DotNetBar.LabelX lblParking;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.LabelX lblPortage;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbActivation;
        internal SpTextBox tbRollerDistance;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbCalculDisk;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        internal DevComponents.DotNetBar.LabelX lblAile;
        internal DevComponents.DotNetBar.LabelX lblAme;
        internal SpTextBox tbScribingMarginFlange;
        internal SpTextBox tbScribingMarginWeb;
        internal SpTextBox tbScribingMarginX;
        internal DevComponents.DotNetBar.LabelX lblMinX;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarkingXAxisFlip;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarkingYAxisFlip;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel9;
        internal DevComponents.DotNetBar.TabItem tiEnergy;
        private SPTextBox tbEnergyDistance;
        private DevComponents.DotNetBar.LabelX lblEnergyDistance;
        internal DevComponents.DotNetBar.LabelX lblDiametre;
        internal SpTextBox tbScribingDia;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbEnergyCycle1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbEnergyCycle0;
        internal RadioButtonPanel gpEnergyFraisage;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbEnergyCycle2;
        internal DevComponents.DotNetBar.PanelEx pnlPercage;
        internal DevComponents.DotNetBar.TabItem tiPercage;
        internal RadioButtonPanel gpOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel10;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPoinconnage;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPercage;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbAutomatique;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTout;
        internal SpTextBox tbEpMaxPoi;
        internal SpTextBox tbDiaMaxPoi;
        internal SpTextBox tbDiaMinPoi;
        private DevComponents.DotNetBar.LabelX lblHandling;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbHandling;
        internal RadioButtonPanel gpMarkingType;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbIndefini;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbMicropercussion;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbInkjet;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbLeadcut;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbScribe;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbDisque;
        internal DevComponents.DotNetBar.TabItem tiMarquageAuto;
        internal DevComponents.DotNetBar.PanelEx pnlMarquageAuto;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel13;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarkInfo;
        internal DevComponents.DotNetBar.TabItem tiNibbling;
        internal NibblingOptionControl nibblingOptionControl;
        private DevComponents.DotNetBar.LabelX lblMIll;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMill;
        internal DevComponents.DotNetBar.TabItem tiFraisage;
        internal DevComponents.DotNetBar.Controls.GroupPanel pnlFraisage;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMhta;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        internal SpTextBox tbDiaOutil;
        internal SpTextBox tbDiaCode;
        internal RadioButtonPanel gpExecution;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPrc2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPrc0;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPrc1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPrc6;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbPrc5;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        internal DevComponents.DotNetBar.TabItem tiMacro;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMacro;
        private DevComponents.DotNetBar.LabelX lblMacroLungC;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel14;
        internal SpTextBox tbMacroLungC;
        internal SpTextBox tbMacroLungB;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel15;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbMaterial;
        internal SpTextBox tbMaterial;
        internal RadioButtonPanel gpTubes;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTubePasses;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTubePassant;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbTubeNon;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarkingAuto;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        void CbScribing_CheckedChanged(object sender, EventArgs e)
        {
            this.tiScribing.Visible = this.cbScribing.Checked;
        }

        void CbMarking_CheckedChanged(object sender, EventArgs e)
        {
            this.tiMarquage.Visible = this.cbMarking.Checked;
            this.tiMarquageAuto.Visible = this.cbMarking.Checked;
        }

        void CbDrilling_CheckedChanged(object sender, EventArgs e)
        {
            this.tiPercage.Visible = this.cbDrilling.Checked;
        }

        void CbMill_CheckedChanged(object sender, EventArgs e)
        {
            this.tiFraisage.Visible = this.cbMill.Checked;
        }

        void CbNotch_CheckedChanged(object sender, EventArgs e)
        {
            this.tiMacro.Visible = this.cbCope.Checked;
        }

        void CbMaterial_CheckedChanged(object sender, EventArgs e)
        {
            this.tbMaterial.Enabled = this.cbMaterial.Checked;
        }

        #region Code généré par le Concepteur Windows Form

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

    }
}
