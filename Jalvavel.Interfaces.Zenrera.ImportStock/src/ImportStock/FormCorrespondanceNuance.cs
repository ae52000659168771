/*
 * Declares the window where the user matches materials to other materials. Its grid fills the main
 * panel above the status bar and uses a binding source typed to PrfMatLen. Automatic columns are
 * off, so the grid shows nothing until outside code adds columns and gives the binding source a
 * list.
 */
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    /// <summary>
    /// Description résumée de FormCorrespondanceNuance
    /// </summary>
    public class FormCorrespondanceNuance : FormBaseImportOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only the type is set here. At run time a list replaces the data source, and the same
        /// list is read back when the choice is accepted.
        /// </summary>
        public System.Windows.Forms.BindingSource bsPrfMat;
        /// <summary>
        /// Public so that other code can add columns and bind data. Users can select whole rows but
        /// cannot add, delete or resize them.
        /// </summary>
        public SP_DataGridViewX dgvChoix;

        public FormCorrespondanceNuance()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // This also frees the binding source, since it was created with this
                    // container.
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
            components = new System.ComponentModel.Container();
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dgvChoix = new SP_DataGridViewX();
            bsPrfMat = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvChoix).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsPrfMat).BeginInit();
            SuspendLayout(); 
            // 
            // stateBar 
            // 
            stateBar.Location = new System.Drawing.Point(0, 327); 
            stateBar.Size = new System.Drawing.Size(476, 42); 
            // 
            // pnlPrincipal 
            // 
            pnlPrincipal.Controls.Add(dgvChoix); 
            pnlPrincipal.Size = new System.Drawing.Size(476, 327); 
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center; 
            pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground; 
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine; 
            pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder; 
            pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right; 
            pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText; 
            pnlPrincipal.Style.GradientAngle = 90; 
            // 
            // dgvChoix 
            // 
            dgvChoix.AllowUserToAddRows = false; 
            dgvChoix.AllowUserToDeleteRows = false; 
            dgvChoix.AllowUserToResizeRows = false; 
            dgvChoix.AutoGenerateColumns = false; 
            dgvChoix.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255); 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(Global.FONT_CONTROL, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvChoix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvChoix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font(Global.FONT_CONTROL, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvChoix.DefaultCellStyle = dataGridViewCellStyle1; 
            dgvChoix.Dock = System.Windows.Forms.DockStyle.Fill; 
            dgvChoix.EnableHeadersVisualStyles = false; 
            dgvChoix.EnableWaitAnim = false; 
            dgvChoix.GridColor = System.Drawing.Color.FromArgb(200, 200, 200); 
            dgvChoix.Location = new System.Drawing.Point(0, 0); 
            dgvChoix.Name = "dgvChoix"; 
            dgvChoix.OverSelection = false; 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(Global.FONT_CONTROL, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvChoix.RowHeadersDefaultCellStyle = dataGridViewCellStyle3; 
            dgvChoix.RowHeadersVisible = false; 
            dgvChoix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect; 
            dgvChoix.Size = new System.Drawing.Size(476, 327); 
            dgvChoix.TabIndex = 10; 
            // 
            // bsPrfMat 
            // 
            bsPrfMat.DataSource = typeof(PrfMatLen); 
            // 
            // FormCorrespondanceNuance
            // 
            ClientSize = new System.Drawing.Size(476, 369);
            Name = "FormSelectionProfilsCorrespondance";
            Text = Global.traduction(Libele.SelectProfilCorrespondanceTitle);
            Controls.SetChildIndex(stateBar, 0); 
            Controls.SetChildIndex(pnlPrincipal, 0); 
            ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvChoix).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsPrfMat).EndInit();
            ResumeLayout(false); 
        }
        #endregion
    }
}
