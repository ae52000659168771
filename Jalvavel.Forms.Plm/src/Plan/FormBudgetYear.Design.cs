/*
 * Lays out the year-selection dialog: a label and a combo box go into the inherited main panel,
 * and OK and Cancel items go into the inherited state bar. The combo box lists rows from a binding
 * source sorted by RYB_YEAR, and uses that column both as the shown text and as the value.
 */
namespace Jalvavel.Forms.Plm.Plan
{
    partial class FormBudgetYear
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.ButtonItem biOK;
        internal DevComponents.DotNetBar.ButtonItem biCancel;
        internal ElnoRa.SpComboBox cbYear;
        /// <summary>
        /// The designer types this source to the budget row table so the columns can be bound;
        /// FormBudgetYearManager.Load later swaps in a filled table.
        /// </summary>
        internal System.Windows.Forms.BindingSource resourceYearBudgetTableBindingSource;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBudgetYear));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.biOK = new DevComponents.DotNetBar.ButtonItem();
            this.biCancel = new DevComponents.DotNetBar.ButtonItem();
            this.cbYear = new ElnoRa.SpComboBox();
            this.resourceYearBudgetTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceYearBudgetTableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOK,
            this.biCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 63);
            this.stateBar.Size = new System.Drawing.Size(304, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.cbYear);
            this.pnlPrincipal.Size = new System.Drawing.Size(304, 63);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(30, 15);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "label2";
            // 
            // biOK
            // 
            this.biOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOK.Icon = ((System.Drawing.Icon)(resources.GetObject("biOK.Icon")));
            this.biOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.biOK.Name = "biOK";
            this.biOK.Text = "OK";
            // 
            // biCancel
            // 
            this.biCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("biCancel.Icon")));
            this.biCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.biCancel.Name = "biCancel";
            this.biCancel.Text = "Cancel";
            // 
            // cbYear
            // 
            this.cbYear.DataSource = this.resourceYearBudgetTableBindingSource;
            this.cbYear.DisplayMember = "RYB_YEAR";
            this.cbYear.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbYear.FormattingEnabled = true;
            this.cbYear.ItemHeight = 14;
            this.cbYear.Location = new System.Drawing.Point(111, 17);
            this.cbYear.Name = "cbYear";
            this.cbYear.Size = new System.Drawing.Size(121, 20);
            this.cbYear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbYear.TabIndex = 2;
            this.cbYear.ValueMember = "RYB_YEAR";
            // 
            // resourceYearBudgetTableBindingSource
            // 
            this.resourceYearBudgetTableBindingSource.DataSource = typeof(NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Table);
            this.resourceYearBudgetTableBindingSource.Sort = "RYB_YEAR";
            // 
            // FormBudgetYear
            // 
            this.ClientSize = new System.Drawing.Size(304, 105);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBudgetYear";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select year";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resourceYearBudgetTableBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
