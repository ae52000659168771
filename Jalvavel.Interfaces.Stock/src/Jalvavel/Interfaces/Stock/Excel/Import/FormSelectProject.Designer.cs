using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    partial class FormSelectProject
    {
        private System.ComponentModel.IContainer components = null;
                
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectProject));
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dbsProject = new ElnoRa.Data.DBSearchTextBox();
            this.lbPLM = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();            
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "buttonItem1";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "buttonItem1";
            // 
            // dbsProject
            // 
            this.dbsProject.AffichageIcone = true;
            this.dbsProject.AllowDBNull = true;
            this.dbsProject.AllowManualBackColor = false;
            this.dbsProject.AutoCreation = false;
            this.dbsProject.bConfirmeCreation = true;
            this.dbsProject.Champ = "sCOM_NAM, sCOM_CODE";
            this.dbsProject.ChampCle = "iCOM_ID";
            this.dbsProject.ChampDefaultSort = null;
            this.dbsProject.ForbiddenChar = null;
            this.dbsProject.HasEmptyRow = false;
            this.dbsProject.Location = new System.Drawing.Point(124, 51);
            this.dbsProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbsProject.MandatoryField = false;
            this.dbsProject.MaxLength = 32767;
            this.dbsProject.ModeRequete = false;
            this.dbsProject.Name = "dbsProject";
            this.dbsProject.ReadOnly = false;
            this.dbsProject.Requete = null;
            this.dbsProject.SelectionLength = 0;
            this.dbsProject.SelectionStart = 0;
            this.dbsProject.Size = new System.Drawing.Size(187, 20);
            this.dbsProject.TabIndex = 5;
            this.dbsProject.Table = "COM_COMPANY";
            this.dbsProject.Titre = null;
            // 
            // lbPLM
            // 
            this.lbPLM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPLM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbPLM.Location = new System.Drawing.Point(21, 51);
            this.lbPLM.Name = "lbPLM";
            this.lbPLM.Size = new System.Drawing.Size(100, 23);
            this.lbPLM.TabIndex = 4;
            this.lbPLM.Text = "lbPLM";
            // 
            // FormSelectProject
            // 
            this.ClientSize = new System.Drawing.Size(359, 168);
            this.pnlPrincipal.Controls.Add(this.lbPLM);
            this.pnlPrincipal.Controls.Add(this.dbsProject);
            this.DoubleBuffered = true;
            this.Name = "FormSelectProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.HeaderStandard;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.HeaderDockSiteBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.Data.DBSearchTextBox dbsProject;
        internal DevComponents.DotNetBar.LabelX lbPLM;




    }
}
