// Written from its manager (in no part): the dialog in which the bar-order screen (FormBarOrderManager) has the user
// put the groups of bars (by workstation or by profile) in order: one flat tree of groups (tvWs), moved by drag and drop
// or by the arrow and page keys, and the OK and Cancel buttons of the dialog's state bar. Laid out as the other nesting
// dialogs (FormTubeNestingAmperage).
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormOrdBarOrder : FormBaseDialog
    {
        private IContainer components;
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.AdvTree.AdvTree tvWs;

        public FormOrdBarOrder()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOK = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.tvWs = new DevComponents.AdvTree.AdvTree();
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOK.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "A&nnuler";
            // 
            // tvWs
            // 
            this.tvWs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvWs.Location = new System.Drawing.Point(0, 0);
            this.tvWs.Name = "tvWs";
            this.tvWs.Size = new System.Drawing.Size(320, 360);
            this.tvWs.TabIndex = 0;
            // 
            // FormOrdBarOrder
            // 
            this.ClientSize = new System.Drawing.Size(320, 402);
            this.Name = "FormOrdBarOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ordre";
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.stateBar.Location = new System.Drawing.Point(0, 360);
            this.stateBar.Size = new System.Drawing.Size(320, 42);
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOK,
            this.btnCancel});
            this.pnlPrincipal.Controls.Add(this.tvWs);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
