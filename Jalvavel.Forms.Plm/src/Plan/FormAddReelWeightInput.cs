/*
 * Builds a small dialog that shows a label and a weight measurement box set to four decimals above
 * a state bar holding Ok and Cancel buttons. The controls are internal, so other code in the same
 * assembly can read the entered weight and handle the buttons.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Base;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{
    public class FormAddReelWeightInput : FormBaseDialog
    {
        #region variable

        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.LabelX lbTheoreticalWeight;
        internal ElnoRa.TexteBoxMesure tbmReellWeight;
        #endregion

        // METHODES --------------------------------------------------------------------------- METHODES
        #region Constructeur

        public FormAddReelWeightInput()
        {

            this.InitializeComponent();
        }

        #endregion Constructeur

        #region redefinition



        /// <summary>
        /// Releases the designer-created components only on explicit disposal, then lets the base
        /// dialog release the panel, state bar and its own resources.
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddReelWeightInput));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.lbTheoreticalWeight = new DevComponents.DotNetBar.LabelX();
            this.tbmReellWeight = new ElnoRa.TexteBoxMesure();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lbTheoreticalWeight);
            this.pnlPrincipal.Controls.Add(this.tbmReellWeight);
            this.pnlPrincipal.Size = new System.Drawing.Size(423, 132);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top))));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lbTheoreticalWeight
            // 
            this.lbTheoreticalWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbTheoreticalWeight.Location = new System.Drawing.Point(50, 56);
            this.lbTheoreticalWeight.Name = "lbTheoreticalWeight";
            this.lbTheoreticalWeight.Size = new System.Drawing.Size(137, 23);
            this.lbTheoreticalWeight.TabIndex = 66;
            this.lbTheoreticalWeight.Text = "Poids Réel Nominal [Kg]";
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 132);
            this.stateBar.Size = new System.Drawing.Size(423, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // tbmReellWeight
            // 
            this.tbmReellWeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmReellWeight.Location = new System.Drawing.Point(215, 57);
            this.tbmReellWeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmReellWeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmReellWeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmReellWeight.Name = "tbmReellWeight";
            this.tbmReellWeight.SP_Nb_Decimale = 4;
            this.tbmReellWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Poids;
            this.tbmReellWeight.SP_Type_Int = 1;
            this.tbmReellWeight.Size = new System.Drawing.Size(128, 20);
            this.tbmReellWeight.TabIndex = 65;
            this.tbmReellWeight.TextBoxBackColor = System.Drawing.Color.White;
            // 
            // FormAddNestingInput
            // 
            this.ClientSize = new System.Drawing.Size(423, 174);
            this.DoubleBuffered = true;
            this.Name = "FormAddNestingInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion redefinition
    }
}
