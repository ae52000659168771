namespace Jalvavel.Forms
{
    partial class FormCustomerFTP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomerFTP));
            this.customerFTPUserControl1 = new global::Jalvavel.Forms.CustomerFTP.CustomerFTPUserControl();
            this.SuspendLayout();
            // 
            // customerFTPUserControl1
            // 
            this.customerFTPUserControl1.BackColor = System.Drawing.Color.Transparent;
            this.customerFTPUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customerFTPUserControl1.Location = new System.Drawing.Point(0, 0);
            this.customerFTPUserControl1.MinimumSize = new System.Drawing.Size(410, 240);
            this.customerFTPUserControl1.Name = "customerFTPUserControl1";
            this.customerFTPUserControl1.Size = new System.Drawing.Size(984, 511);
            this.customerFTPUserControl1.TabIndex = 0;
            // 
            // FormCustomerFTP
            // 
            this.ClientSize = new System.Drawing.Size(984, 511);
            this.Controls.Add(this.customerFTPUserControl1);
            this.DoubleBuffered = true;
            this.HelpId = 88;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("Form1.Icon")));
            this.KeyPreview = true;
            this.Name = "FormCustomerFTP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion

        internal CustomerFTP.CustomerFTPUserControl customerFTPUserControl1;
    }
}
