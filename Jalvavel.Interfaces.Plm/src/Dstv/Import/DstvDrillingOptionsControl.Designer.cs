using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex.DrillingEditor;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    partial class DstvDrillingOptionsControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle typeLabelStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bsDrillingMappingRules = new System.Windows.Forms.BindingSource(this.components);
            this.panelExRule = new DevComponents.DotNetBar.PanelEx();
            this.dgvDrilling = new ElnoRa.SP_DataGridView();
            this.panelExRule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDrillingMappingRules)).BeginInit();
            this.SuspendLayout();
            // 
            // bsDrillingMappingRules
            // 
            this.bsDrillingMappingRules.DataSource = typeof(ValvoNia.Cad.Dstv.DrillingMappingRule);
            // 
            // panelExRule
            // 
            this.panelExRule.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExRule.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExRule.Controls.Add(this.dgvDrilling);
            this.panelExRule.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExRule.Location = new System.Drawing.Point(0, 0);
            this.panelExRule.Name = "panelExRule";
            this.panelExRule.Size = new System.Drawing.Size(537, 385);
            this.panelExRule.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExRule.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExRule.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExRule.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExRule.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExRule.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExRule.Style.GradientAngle = 90;
            this.panelExRule.TabIndex = 0;
            // 
            // dgvDrilling
            // 
            this.dgvDrilling.AllowExpandButtons = false;
            this.dgvDrilling.AllowUserToAddRows = true;
            this.dgvDrilling.AllowUserToChangeEditGrid = true;
            this.dgvDrilling.AllowUserToDeleteRows = true;
            this.dgvDrilling.AllowUserToResizeColumns = true;
            this.dgvDrilling.AllowUserToResizeRows = false;
            this.dgvDrilling.AutoGenerateColumns = false;
            this.dgvDrilling.BackgroundColor = System.Drawing.Color.White;
            this.dgvDrilling.CanEditGrid = true;
            this.dgvDrilling.CanShowToolBar = true;
            this.dgvDrilling.ColumnHeaderVisible = true;
            this.dgvDrilling.DataMember = "";
            this.dgvDrilling.DataSource = this.bsDrillingMappingRules;
            typeLabelStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            typeLabelStyle4.BackColor = System.Drawing.SystemColors.Window;
            typeLabelStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            typeLabelStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            typeLabelStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            typeLabelStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            typeLabelStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDrilling.DefaultCellStyle = typeLabelStyle4;
            this.dgvDrilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDrilling.EditGrid = true;
            this.dgvDrilling.EnableButtonNewInBar = true;
            this.dgvDrilling.EnableButtonSupprInBar = true;
            this.dgvDrilling.EnableWaitAnim = false;
            this.dgvDrilling.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvDrilling.Location = new System.Drawing.Point(0, 0);
            this.dgvDrilling.Margin = new System.Windows.Forms.Padding(4);
            this.dgvDrilling.MultiSelect = false;
            this.dgvDrilling.Name = "dgvDrilling";
            this.dgvDrilling.RowHeadersVisible = true;
            this.dgvDrilling.SaveConfig = false;
            this.dgvDrilling.ShowColumnContextMenu = true;
            this.dgvDrilling.ShowToolBar = false;
            this.dgvDrilling.Size = new System.Drawing.Size(537, 385);
            this.dgvDrilling.SortString = null;
            this.dgvDrilling.SupportFiltering = false;
            this.dgvDrilling.TabIndex = 2;
            this.dgvDrilling.VirtualMode = false;
            // 
            // DstvDrillingOptionsControl
            // 
            this.Controls.Add(this.panelExRule);
            this.Name = "DstvDrillingOptionsControl";
            this.Size = new System.Drawing.Size(537, 385);
            this.panelExRule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDrillingMappingRules)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        internal System.Windows.Forms.BindingSource bsDrillingMappingRules;
        private DevComponents.DotNetBar.PanelEx panelExRule;
        internal ElnoRa.SP_DataGridView dgvDrilling;
    }
}
