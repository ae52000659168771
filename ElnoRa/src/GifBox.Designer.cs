namespace ElnoRa
{
    partial class GifBox
    {
        // <summary>
        // Required designer variable.
        // </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBoxEffect;

        // <summary>
        // Clean up any resources being used.
        // </summary>
        // <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            this.Stop();
            if (disposing)
            {
				if (components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBoxEffect = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(pictureBoxEffect)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxEffect
			// 
			this.pictureBoxEffect.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxEffect.Name = "pictureBoxEffect";
			this.pictureBoxEffect.Size = new System.Drawing.Size(150, 150);
			this.pictureBoxEffect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxEffect.TabIndex = 0;
			this.pictureBoxEffect.TabStop = false;
			this.pictureBoxEffect.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// SpGifImage
			// 
			this.Controls.Add(this.pictureBoxEffect);
			this.Name = "GifBox";
			((System.ComponentModel.ISupportInitialize)(pictureBoxEffect)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
