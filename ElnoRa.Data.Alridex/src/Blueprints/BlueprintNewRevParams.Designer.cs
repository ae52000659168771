using Controls = ElnoRa;

namespace ElnoRa.Data.Alridex.Blueprints
{
    partial class BlueprintNewRevParams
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
            this.iiNewRevNum = new Controls.SpIntegerInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnNewRevCreate = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.iiNewRevNum)).BeginInit();
            this.SuspendLayout();
            // 
            // iiNewRevNum
            // 
            // 
            // 
            // 
            this.iiNewRevNum.BackgroundStyle.Class = "";
            this.iiNewRevNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiNewRevNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiNewRevNum.Location = new System.Drawing.Point(110, 9);
            this.iiNewRevNum.Name = "iiNewRevNum";
            this.iiNewRevNum.ShowUpDown = true;
            this.iiNewRevNum.Size = new System.Drawing.Size(80, 20);
            this.iiNewRevNum.TabIndex = 0;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(98, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Numéro de rev :";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // btnNewRevCreate
            // 
            this.btnNewRevCreate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewRevCreate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnNewRevCreate.Location = new System.Drawing.Point(110, 45);
            this.btnNewRevCreate.Name = "btnNewRevCreate";
            this.btnNewRevCreate.Size = new System.Drawing.Size(80, 23);
            this.btnNewRevCreate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewRevCreate.TabIndex = 4;
            this.btnNewRevCreate.Text = "Créer";
            // 
            // BlueprintNewRevParams
            // 
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.iiNewRevNum);
            this.Controls.Add(this.btnNewRevCreate);
            this.Name = "BlueprintNewRevParams";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(208, 74);
            ((System.ComponentModel.ISupportInitialize)(this.iiNewRevNum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        internal Controls.SpIntegerInput iiNewRevNum;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.ButtonX btnNewRevCreate;
    }
}
