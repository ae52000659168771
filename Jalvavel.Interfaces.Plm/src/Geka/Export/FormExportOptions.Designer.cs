using Core = ValvoNia;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    using System;

    [Serializable]
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiMark;
        internal DevComponents.DotNetBar.TabItem tiProfiles;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl dstvSymmetriesExportOptions;
        private DevComponents.DotNetBar.PanelEx pnlMark;
        private ValvoNia.UI.SpDoubleInput spDblInSRS;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal ElnoRa.RadioButtonPanel pnlMachine;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnlOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbLineNumbering;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbAlfa500;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbDPS150;
        internal DevComponents.DotNetBar.TabItem tiOffsets;
        internal DevComponents.DotNetBar.TabItem tiNibbling;
        internal DevComponents.DotNetBar.PanelEx pnlNibbling;
        internal DevComponents.DotNetBar.TabItem tiUnloading;
        internal DevComponents.DotNetBar.PanelEx pnlOffsets;
        internal DevComponents.DotNetBar.PanelEx pnlUnloading;
        private ValvoNia.UI.SpDoubleInput spDi1;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX lblOffsetsMarking;
        private DevComponents.DotNetBar.LabelX lblOffsetsShear;
        private ValvoNia.UI.SpDoubleInput spDiMarking;
        private ValvoNia.UI.SpDoubleInput spDiShear;
        private ValvoNia.UI.SpDoubleInput spDi6;
        private ValvoNia.UI.SpDoubleInput spDi5;
        private ValvoNia.UI.SpDoubleInput spDi4;
        private ValvoNia.UI.SpDoubleInput spDi3;
        private ValvoNia.UI.SpDoubleInput spDi2;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpOffsets;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpXPunching;
        private DevComponents.DotNetBar.LabelX lblGCodeShear;
        private DevComponents.DotNetBar.LabelX lblPCodeShear;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpCuttingCode;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpPunchingDevice;
        private DevComponents.DotNetBar.LabelX lblLevel;
        private DevComponents.DotNetBar.LabelX lblYcode;
        private DevComponents.DotNetBar.LabelX lblPcodePD;
        private DevComponents.DotNetBar.LabelX lblDiameter;
        private DevComponents.DotNetBar.LabelX lblGcodePD;
        internal System.Windows.Forms.TableLayoutPanel tlpPunchingDevice;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ValvoNia.UI.Cad.Controls.NibblingOptionControl nibblingOptionControl;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpDisk;
        internal ElnoRa.SP_DataGridView spdgvDiskMark;
        internal ElnoRa.SP_DataGridView spdgvUnloading;
        private System.Windows.Forms.BindingSource wheelItemsBindingSource;
        private System.Windows.Forms.BindingSource unloadingBindingSource;
        internal ValvoNia.UI.SpTextBox sptbGcodeShear;
        internal ValvoNia.UI.SpTextBox sptbPcodeShear;
        internal ValvoNia.UI.SpTextBox tbLev1;
        internal ValvoNia.UI.SpTextBox tbLev2;
        internal ValvoNia.UI.SpTextBox tbYcode1;
        internal ValvoNia.UI.SpTextBox tbLev3;
        internal ValvoNia.UI.SpTextBox tbLev4;
        internal ValvoNia.UI.SpTextBox tbLev5;
        internal ValvoNia.UI.SpTextBox tbYcode2;
        internal ValvoNia.UI.SpTextBox tbYcode3;
        internal ValvoNia.UI.SpTextBox tbYcode4;
        internal ValvoNia.UI.SpTextBox tbYcode5;
        internal ValvoNia.UI.SpTextBox tbPcode1;
        internal ValvoNia.UI.SpTextBox tbPcode2;
        internal ValvoNia.UI.SpTextBox tbPcode3;
        internal ValvoNia.UI.SpTextBox tbPcode4;
        internal ValvoNia.UI.SpTextBox tbPcode5;
        internal ValvoNia.UI.SpTextBox tbGcode1;
        internal ValvoNia.UI.SpTextBox tbGcode2;
        internal ValvoNia.UI.SpTextBox tbGcode3;
        internal ValvoNia.UI.SpTextBox tbGcode4;
        internal ValvoNia.UI.SpTextBox tbGcode5;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        private System.Windows.Forms.BindingSource exportOptionsBindingSource;
        internal ElnoRa.RadioButtonPanel pnlUnit;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMarkingCode;
        internal ValvoNia.UI.SpTextBox tbMarkingToolOffset;
        private DevComponents.DotNetBar.LabelX lblToolOffset;
        internal ValvoNia.UI.SpTextBox tbMarkingToolCode;
        private DevComponents.DotNetBar.LabelX lblToolCode;
        internal ValvoNia.UI.SpTextBox tbDiameter6;
        internal ValvoNia.UI.SpTextBox tbDiameter5;
        internal ValvoNia.UI.SpTextBox tbGcode6;
        internal ValvoNia.UI.SpTextBox tbLev6;
        internal ValvoNia.UI.SpTextBox tbPcode6;
        internal ValvoNia.UI.SpTextBox tbYcode6;
        internal ValvoNia.UI.SpTextBox tbDiameter1;
        internal ValvoNia.UI.SpTextBox tbDiameter3;
        internal ValvoNia.UI.SpTextBox tbDiameter2;
        internal ValvoNia.UI.SpTextBox tbDiameter4;
        private DevComponents.DotNetBar.LabelX lblLigne;
        internal DevComponents.DotNetBar.Controls.CheckBoxX rbGT250;
        internal ValvoNia.UI.SpTextBox tbDiameter8;
        internal ValvoNia.UI.SpTextBox tbGcode8;
        internal ValvoNia.UI.SpTextBox tbPcode8;
        internal ValvoNia.UI.SpTextBox tbYcode8;
        internal ValvoNia.UI.SpTextBox tbLev8;
        internal ValvoNia.UI.SpTextBox tbDiameter7;
        internal ValvoNia.UI.SpTextBox tbGcode7;
        internal ValvoNia.UI.SpTextBox tbPcode7;
        internal ValvoNia.UI.SpTextBox tbYcode7;
        internal ValvoNia.UI.SpTextBox tbLev7;
        internal ValvoNia.UI.SpTextBox sptbGcodeSaw;
        internal ValvoNia.UI.SpTextBox sptbPcodeSaw;
        private DevComponents.DotNetBar.LabelX lblGCodeSaw;
        private DevComponents.DotNetBar.LabelX lblPCodeSaw;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private ValvoNia.UI.SpDoubleInput spDi8;
        private ValvoNia.UI.SpDoubleInput spDi7;
        private DevComponents.DotNetBar.LabelX lblOffsetsSaw;
        private ValvoNia.UI.SpDoubleInput spDiSaw;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbAuto;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbSaw;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbShear;
        internal ValvoNia.UI.SpTextBox tbCuttingTechnoVal;
        internal Jalvavel.Interfaces.Plm.Common.DrivingQuadrant drivingQuadrant;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAutoMarkPLM;
        private DevComponents.DotNetBar.LabelX lblAutomarkPLM;
        private DevComponents.DotNetBar.LabelX lblNbChar;
        internal ElnoRa.SPTextBox tbNbCharMark;
        #endregion

        public FormExportOptions() 
        {
            this.InitializeComponent();
        }
        
        #region Méthodes de désignateurs
        private void OptionControl_Changed(object sender, EventArgs e)
        {
        }

        private void rbGT250_CheckedChanged(object sender, EventArgs e)
        {
            this.tbCuttingTechnoVal.Enabled = this.rbGT250.Checked;
            this.tiNibbling.Visible = !this.rbGT250.Checked;  
            this.sptbPcodeSaw.Enabled = this.rbGT250.Checked; 
            this.sptbGcodeSaw.Enabled = this.rbGT250.Checked;
            this.gpDisk.Enabled = !this.rbGT250.Checked;
            this.tiUnloading.Visible = !this.rbGT250.Checked;           
              
            this.cbShear.Enabled = this.rbGT250.Checked;  
            this.cbAuto.Enabled = this.rbGT250.Checked;  
            this.cbSaw.Enabled = this.rbGT250.Checked;                        

            this.gpXPunching.Text = this.rbGT250.Checked ? Core.Base.Traduction.TradWord("Drilling (Alfa 550)") : Core.Base.Traduction.TradWord("Shear (Alfa 500)");
            this.gpPunchingDevice.Text = this.rbGT250.Checked ? Core.Base.Traduction.TradWord("Drilling (Alfa 550)") : Core.Base.Traduction.TradWord("Shear (Alfa 500)"); 
        }
        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }       
        #endregion
    }
}
