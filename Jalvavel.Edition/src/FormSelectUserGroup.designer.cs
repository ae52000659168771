using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Edition
{
    public partial class FormSelectUserGroup : Jalvavel.Forms.FormBaseDialog
    {
        private IContainer components;

        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal ElnoRa.Data.DBSearchTextBox dstbUserGroup;
        private DevComponents.DotNetBar.LabelX labelX1;

        public FormSelectUserGroup()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectUserGroup));
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.dstbUserGroup = new ElnoRa.Data.DBSearchTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 116);
            this.stateBar.Size = new System.Drawing.Size(359, 52);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // dstbUserGroup
            // 
            this.dstbUserGroup.AffichageIcone = true;
            this.dstbUserGroup.AllowDBNull = true;
            this.dstbUserGroup.AllowManualBackColor = false;
            this.dstbUserGroup.AutoCreation = true;
            this.dstbUserGroup.bConfirmeCreation = true;
            this.dstbUserGroup.Champ = "NAME";
            this.dstbUserGroup.ChampCle = "ID";
            this.dstbUserGroup.ChampDefaultSort = null;
            this.dstbUserGroup.ForbiddenChar = null;
            this.dstbUserGroup.GetValRequete = false;
            this.dstbUserGroup.HasEmptyRow = false;
            this.dstbUserGroup.Location = new System.Drawing.Point(160, 42);
            this.dstbUserGroup.MandatoryField = false;
            this.dstbUserGroup.Margin = new System.Windows.Forms.Padding(0);
            this.dstbUserGroup.MaxLength = 32767;
            this.dstbUserGroup.ModeRequete = true;
            this.dstbUserGroup.Name = "dstbUserGroup";
            this.dstbUserGroup.ReadOnly = false;
            this.dstbUserGroup.Requete = null;
            this.dstbUserGroup.SelectionLength = 0;
            this.dstbUserGroup.SelectionStart = 0;
            this.dstbUserGroup.SelectProfileAuto = false;
            this.dstbUserGroup.Size = new System.Drawing.Size(175, 27);
            this.dstbUserGroup.Table = "QP_USER_GROUP";
            this.dstbUserGroup.TabIndex = 0;
            this.dstbUserGroup.Titre = null;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 43);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(145, 23);
            this.labelX1.TabIndex = 13;
            this.labelX1.Text = "Usergroup";
            // 
            // FormSelectUserGroup
            // 
            this.ClientSize = new System.Drawing.Size(359, 168);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormSelectUserGroup";
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.dstbUserGroup);
            this.pnlPrincipal.Size = new System.Drawing.Size(359, 116);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
