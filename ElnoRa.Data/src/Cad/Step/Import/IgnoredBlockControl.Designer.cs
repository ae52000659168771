namespace ElnoRa.Data.Cad.Step.Import
{
    partial class IgnoredBlockControl
    {
        private System.ComponentModel.IContainer components;
        internal SP_DataGridView dgvIgnoredBlocks;
        private System.Windows.Forms.BindingSource bindingSource;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvIgnoredBlocks = new SP_DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)this.dgvIgnoredBlocks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource).BeginInit();
            this.SuspendLayout();
            // 
            // dgvIgnoredBlocks
            // 
            this.dgvIgnoredBlocks.AllowExpandButtons = false;
            this.dgvIgnoredBlocks.AllowUserToAddRows = true;
            this.dgvIgnoredBlocks.AllowUserToChangeEditGrid = true;
            this.dgvIgnoredBlocks.AllowUserToDeleteRows = true;
            this.dgvIgnoredBlocks.AllowUserToResizeColumns = true;
            this.dgvIgnoredBlocks.AllowUserToResizeRows = false;
            this.dgvIgnoredBlocks.AutoGenerateColumns = false;
            this.dgvIgnoredBlocks.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvIgnoredBlocks.CanEditGrid = true;
            this.dgvIgnoredBlocks.CanShowToolBar = true;
            this.dgvIgnoredBlocks.ColumnHeaderVisible = true;
            this.dgvIgnoredBlocks.DataMember = "";
            this.dgvIgnoredBlocks.DataSource = this.bindingSource;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            cellStyle.ForeColor = System.Drawing.Color.Black;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.Color.Black;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIgnoredBlocks.DefaultCellStyle = cellStyle;
            this.dgvIgnoredBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvIgnoredBlocks.EditGrid = true;
            this.dgvIgnoredBlocks.EnableButtonNewInBar = true;
            this.dgvIgnoredBlocks.EnableButtonSupprInBar = true;
            this.dgvIgnoredBlocks.EnableWaitAnim = false;
            this.dgvIgnoredBlocks.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.dgvIgnoredBlocks.Location = new System.Drawing.Point(0, 0);
            this.dgvIgnoredBlocks.Margin = new System.Windows.Forms.Padding(4);
            this.dgvIgnoredBlocks.MultiSelect = false;
            this.dgvIgnoredBlocks.Name = "dgvIgnoredBlocks";
            this.dgvIgnoredBlocks.RowHeadersVisible = true;
            this.dgvIgnoredBlocks.SaveConfig = false;
            this.dgvIgnoredBlocks.ShowColumnContextMenu = true;
            this.dgvIgnoredBlocks.ShowToolBar = false;
            this.dgvIgnoredBlocks.Size = new System.Drawing.Size(343, 318);
            this.dgvIgnoredBlocks.SortString = null;
            this.dgvIgnoredBlocks.StringAlphaNumeric = true;
            this.dgvIgnoredBlocks.SupportFiltering = false;
            this.dgvIgnoredBlocks.TabIndex = 1;
            this.dgvIgnoredBlocks.VirtualMode = false;
            // 
            // bindingSource
            // 
            this.bindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSource_AddingNew);
            // 
            // IgnoredBlockControl
            // 
            this.Controls.Add(this.dgvIgnoredBlocks);
            this.Name = "IgnoredBlockControl";
            this.Size = new System.Drawing.Size(343, 318);
            ((System.ComponentModel.ISupportInitialize)this.dgvIgnoredBlocks).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource).EndInit();
            this.ResumeLayout(false);
        }
    }
}
