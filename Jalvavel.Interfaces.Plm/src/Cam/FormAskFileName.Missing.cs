namespace Jalvavel.Interfaces.Plm.Cam
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Jalvavel.Forms;

    /// <summary>
    /// The 3DCUT export's file-name screen (in no part; written from FormAskFileNameManager, which reads and writes the name
    /// box and drives the OK and cancel buttons): a label and the name box above the buttons, as 166's sibling screen.
    /// </summary>
    public class FormAskFileName : FormBaseDialog
    {
        private IContainer components = null;

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        private LabelX lblFile;
        internal ElnoRa.SPTextBox tbFileName;

        public FormAskFileName()
        {
            InitializeComponent();
        }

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
            this.components = new Container();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.lblFile = new LabelX();
            this.tbFileName = new ElnoRa.SPTextBox();
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new BaseItem[] {
            this.btnOk,
            this.btnCancel});
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(16, 22);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(75, 23);
            this.lblFile.TabIndex = 1;
            this.lblFile.Text = "File";
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(93, 25);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(211, 20);
            this.tbFileName.TabIndex = 0;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbFileName);
            this.pnlPrincipal.Controls.Add(this.lblFile);
            // 
            // FormAskFileName
            // 
            this.ClientSize = new System.Drawing.Size(329, 115);
            this.KeyPreview = true;
            this.Name = "FormAskFileName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File name";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
