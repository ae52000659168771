namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    public partial class FormOperationRev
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkstationFbkRev));
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormOperationRev
            // 
            this.ClientSize = new System.Drawing.Size(697, 278);
            this.DoubleBuffered = true;

            this.HelpId = 243;
            this.Name = "FormOperationRev";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Operation Rev";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
