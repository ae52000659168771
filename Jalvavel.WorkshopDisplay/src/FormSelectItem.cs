/*
 * Lays out a small dialog with a label and a drop-down-list combo box that shows each entry's CODE
 * member. Ok and Cancel buttons sit in the inherited state bar. The controls are internal or
 * protected internal, so code outside the class can fill the list and read the choice.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using Jalvavel.Forms;
using ValvoNia.Cad.Graphics;

namespace Jalvavel.WorkshopDisplay
{
    public class FormSelectItem : FormBaseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected internal DevComponents.DotNetBar.ButtonItem btnOk;
        protected internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.LabelX lblWDisplay;
        internal SpComboBox cbSelection;

        public FormSelectItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form clean
        /// up.
        /// </summary>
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

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectItem));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lblWDisplay = new DevComponents.DotNetBar.LabelX();
            this.cbSelection = new ElnoRa.SpComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 91);
            this.pnlPrincipal.Controls.Add(this.cbSelection);
            this.pnlPrincipal.Controls.Add(this.lblWDisplay);
            this.pnlPrincipal.Size = new System.Drawing.Size(330, 91);
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Size = new System.Drawing.Size(330, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Enabled = true;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            this.btnCancel.Visible = true;
            // 
            // lblWDisplay
            // 
            this.lblWDisplay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWDisplay.Location = new System.Drawing.Point(12, 35);
            this.lblWDisplay.Name = "lblWDisplay";
            this.lblWDisplay.PaddingLeft = 5;
            this.lblWDisplay.Size = new System.Drawing.Size(140, 23);
            this.lblWDisplay.TabIndex = 5;
            this.lblWDisplay.Text = "Sélection affichage";
            // 
            // cbSelection
            // 
            this.cbSelection.DisplayMember = "CODE";
            this.cbSelection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelection.FormattingEnabled = true;
            this.cbSelection.ItemHeight = 15;
            this.cbSelection.Location = new System.Drawing.Point(158, 35);
            this.cbSelection.Name = "cbSelection";
            this.cbSelection.Size = new System.Drawing.Size(160, 21);
            this.cbSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbSelection.TabIndex = 7;
            this.cbSelection.ForeColor = System.Drawing.Color.Black;
            // 
            // FormSelectD
            // 
            this.ClientSize = new System.Drawing.Size(330, 133);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.DoubleBuffered = true;
            this.HelpId = 264;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSelectD";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélection d\'affichage";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
