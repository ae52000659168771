using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormAskLogin : FormDialog
    {
        #region Designer
        private System.ComponentModel.IContainer components;
        internal ElnoRa.SPTextBox tbData;
        private ElnoRa.SpIntegerInput nData;
        private DevComponents.DotNetBar.ButtonX btOk;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.AdvTree.Cell cell2;
        private DevComponents.AdvTree.Cell cell3;
        private DevComponents.AdvTree.Cell cell4;
        private DevComponents.AdvTree.Cell cell5;
        private DevComponents.AdvTree.Cell cell6;

        public FormAskLogin()
        {
            this.InitializeComponent();
        }        

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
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
            this.nData = new ElnoRa.SpIntegerInput();
            this.btOk = new DevComponents.DotNetBar.ButtonX();
            this.node1 = new DevComponents.AdvTree.Node();
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.cell2 = new DevComponents.AdvTree.Cell();
            this.cell3 = new DevComponents.AdvTree.Cell();
            this.cell4 = new DevComponents.AdvTree.Cell();
            this.cell5 = new DevComponents.AdvTree.Cell();
            this.cell6 = new DevComponents.AdvTree.Cell();
            this.tbData = new ElnoRa.SPTextBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nData)).BeginInit();
            this.SuspendLayout();
            // 
            // nData
            // 
            // 
            // 
            // 
            this.nData.BackgroundStyle.Class = "";
            this.nData.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nData.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nData.Location = new System.Drawing.Point(708, 36);
            this.nData.LockUpdateCheckedObject = true;
            this.nData.Name = "nData";
            this.nData.ShowUpDown = true;
            this.nData.Size = new System.Drawing.Size(60, 20);
            this.nData.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btOk.Location = new System.Drawing.Point(775, 29);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(35, 35);
            this.btOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btOk.Symbol = "";
            this.btOk.SymbolSize = 16F;
            this.btOk.TabIndex = 1;
            // 
            // node1
            // 
            this.node1.Name = "node1";
            // 
            // cell1
            // 
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            // 
            // cell2
            // 
            this.cell2.Name = "cell2";
            this.cell2.StyleMouseOver = null;
            // 
            // cell3
            // 
            this.cell3.Name = "cell3";
            this.cell3.StyleMouseOver = null;
            // 
            // cell4
            // 
            this.cell4.Name = "cell4";
            this.cell4.StyleMouseOver = null;
            // 
            // cell5
            // 
            this.cell5.Name = "cell5";
            this.cell5.StyleMouseOver = null;
            // 
            // cell6
            // 
            this.cell6.Name = "cell6";
            this.cell6.StyleMouseOver = null;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tbData);
            this.pnlMain.Size = new System.Drawing.Size(695, 195);
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BorderColor.Color = System.Drawing.Color.White;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // tbData
            // 
            // 
            // 
            // 
            this.tbData.Border.Class = "TextBoxBorder";
            this.tbData.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbData.DisabledBackColor = System.Drawing.Color.White;
            this.tbData.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbData.FocusHighlightEnabled = true;
            this.tbData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbData.Location = new System.Drawing.Point(25, 20);
            this.tbData.Name = "tbData";
            this.tbData.PreventEnterBeep = true;
            this.tbData.Size = new System.Drawing.Size(647, 27);
            this.tbData.TabIndex = 1;
            this.tbData.UseSystemPasswordChar = true;
            // 
            // FormAskLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormAskLogin";
            this.Size = new System.Drawing.Size(699, 398);
            this.Title = "Login";
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
