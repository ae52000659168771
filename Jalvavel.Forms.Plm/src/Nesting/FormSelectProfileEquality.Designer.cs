namespace Jalvavel.Forms.Plm.Nesting
{
    partial class FormSelectProfileEquality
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectProfileEquality));
            this.barButton = new DevComponents.DotNetBar.Bar();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.dgvProfilEquality = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfilEquality)).BeginInit();
            this.SuspendLayout();
            // 
            // barButton
            // 
            this.barButton.AntiAlias = true;
            this.barButton.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.barButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barButton.IsMaximized = false;
            this.barButton.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.barButton.Location = new System.Drawing.Point(0, 278);
            this.barButton.Name = "barButton";
            this.barButton.Size = new System.Drawing.Size(557, 44);
            this.barButton.Stretch = true;
            this.barButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.barButton.TabIndex = 0;
            this.barButton.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOK.Icon")));
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Valider";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // dgvProfilEquality
            // 
            this.dgvProfilEquality.AllowExpandButtons = false;
            this.dgvProfilEquality.AllowUserToAddRows = false;
            this.dgvProfilEquality.AllowUserToChangeEditGrid = true;
            this.dgvProfilEquality.AllowUserToDeleteRows = false;
            this.dgvProfilEquality.AllowUserToResizeColumns = true;
            this.dgvProfilEquality.AllowUserToResizeRows = false;
            this.dgvProfilEquality.AutoGenerateColumns = false;
            this.dgvProfilEquality.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProfilEquality.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProfilEquality.CanEditGrid = true;
            this.dgvProfilEquality.CanShowToolBar = false;
            this.dgvProfilEquality.ColumnHeaderVisible = true;
            this.dgvProfilEquality.DataMember = "";
            this.dgvProfilEquality.DataSource = null;
            this.dgvProfilEquality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProfilEquality.EditGrid = true;
            this.dgvProfilEquality.EnableButtonNewInBar = true;
            this.dgvProfilEquality.EnableButtonSupprInBar = false;
            this.dgvProfilEquality.EnableWaitAnim = false;
            this.dgvProfilEquality.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvProfilEquality.Location = new System.Drawing.Point(0, 0);
            this.dgvProfilEquality.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProfilEquality.MultiSelect = false;
            this.dgvProfilEquality.Name = "dgvProfilEquality";
            this.dgvProfilEquality.RowHeadersVisible = true;
            this.dgvProfilEquality.SaveConfig = false;
            this.dgvProfilEquality.ShowColumnContextMenu = true;
            this.dgvProfilEquality.ShowToolBar = true;
            this.dgvProfilEquality.Size = new System.Drawing.Size(557, 278);
            this.dgvProfilEquality.SortString = null;
            this.dgvProfilEquality.StringAlphaNumeric = true;
            this.dgvProfilEquality.SupportFiltering = false;
            this.dgvProfilEquality.TabIndex = 8;
            this.dgvProfilEquality.TradContext = 0;
            this.dgvProfilEquality.VirtualMode = false;
            // 
            // FormSelectProfileEquality
            // 
            this.ClientSize = new System.Drawing.Size(557, 322);
            this.Controls.Add(this.dgvProfilEquality);
            this.Controls.Add(this.barButton);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectProfileEquality";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélection de profil";
            ((System.ComponentModel.ISupportInitialize)(this.barButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfilEquality)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.Bar barButton;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal ElnoRa.SP_DataGridView dgvProfilEquality;
    }
}
