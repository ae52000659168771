namespace ElnoRa.Data.Alridex.Blueprints
{
    partial class BlueprintEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.scHistory = new System.Windows.Forms.SplitContainer();
            this.dgvBlueprints = new System.Windows.Forms.DataGridView();
            this.dgvRevisions = new System.Windows.Forms.DataGridView();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.scHistory.Panel1.SuspendLayout();
            this.scHistory.Panel2.SuspendLayout();
            this.scHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scMain.Panel1.Controls.Add(this.dgvBlueprints);
            this.scMain.Panel2.Controls.Add(this.scHistory);
            // 
            // scHistory
            // 
            this.scHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scHistory.Name = "scHistory";
            this.scHistory.Panel1.Controls.Add(this.dgvRevisions);
            this.scHistory.Panel2.Controls.Add(this.dgvEvents);
            // 
            // dgvBlueprints
            // 
            this.dgvBlueprints.AllowUserToAddRows = false;
            this.dgvBlueprints.AllowUserToDeleteRows = false;
            this.dgvBlueprints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBlueprints.Name = "dgvBlueprints";
            this.dgvBlueprints.ReadOnly = true;
            this.dgvBlueprints.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBlueprints_CellDoubleClick);
            // 
            // dgvRevisions
            // 
            this.dgvRevisions.AllowUserToAddRows = false;
            this.dgvRevisions.AllowUserToDeleteRows = false;
            this.dgvRevisions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRevisions.Name = "dgvRevisions";
            this.dgvRevisions.ReadOnly = true;
            // 
            // dgvEvents
            // 
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            // 
            // BlueprintEditor
            // 
            this.Controls.Add(this.scMain);
            this.Name = "BlueprintEditor";
            this.Size = new System.Drawing.Size(926, 385);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.ResumeLayout(false);
            this.scHistory.Panel1.ResumeLayout(false);
            this.scHistory.Panel2.ResumeLayout(false);
            this.scHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.SplitContainer scHistory;
        private System.Windows.Forms.DataGridView dgvBlueprints;
        private System.Windows.Forms.DataGridView dgvRevisions;
        private System.Windows.Forms.DataGridView dgvEvents;
    }
}
