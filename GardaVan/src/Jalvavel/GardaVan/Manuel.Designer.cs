using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
    public partial class Manuel
    {
        private void InitializeComponent()
        {
            this.BValider = new Button();
            this.BAnnuler = new Button();
            this.groupBox1 = new GroupBox();
            this.ETRC = new TextBox();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ETRC);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(310, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "TRC";
            // 
            // ETRC
            // 
            this.ETRC.Location = new Point(60, 22);
            this.ETRC.Name = "ETRC";
            this.ETRC.Size = new Size(240, 20);
            this.ETRC.TabIndex = 1;
            // 
            // BValider
            // 
            this.BValider.Location = new Point(166, 82);
            this.BValider.Name = "BValider";
            this.BValider.Size = new Size(75, 23);
            this.BValider.TabIndex = 1;
            this.BValider.Text = "OK";
            this.BValider.Click += new System.EventHandler(this.BValiderClick);
            // 
            // BAnnuler
            // 
            this.BAnnuler.DialogResult = DialogResult.Cancel;
            this.BAnnuler.Location = new Point(247, 82);
            this.BAnnuler.Name = "BAnnuler";
            this.BAnnuler.Size = new Size(75, 23);
            this.BAnnuler.TabIndex = 2;
            this.BAnnuler.Text = "Cancel";
            // 
            // Manuel
            // 
            this.AcceptButton = this.BValider;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BAnnuler;
            this.ClientSize = new Size(334, 117);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BValider);
            this.Controls.Add(this.BAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Manuel";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manuel";
            this.Load += new System.EventHandler(this.ManuelLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
