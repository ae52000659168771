namespace Jalvavel.Interfaces.Solvivan.StockCommon
{
    partial class FormWaitForReponse
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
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

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWaitForReponse));
            this.components = new System.ComponentModel.Container();
            this.pbWait = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.tmWait = new System.Windows.Forms.Timer(this.components);
            this.btnAbort = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pbWait);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Top));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pbWait
            // 
            this.pbWait.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbWait.ChunkColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pbWait.Location = new System.Drawing.Point(3, 30);
            this.pbWait.Name = "pbWait";
            this.pbWait.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbWait.Size = new System.Drawing.Size(293, 31);
            this.pbWait.TabIndex = 0;
            this.pbWait.TextVisible = true;
            // 
            // tmWait
            // 
            this.tmWait.Enabled = true;
            this.tmWait.Interval = 1000;
            // 
            // btnAbort
            // 
            this.btnAbort.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAbort.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAbort.Icon")));
            this.btnAbort.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Text = "Go to backround";
            // 
            // FormWaitForReponse
            // 
            this.ClientSize = new System.Drawing.Size(301, 150);
            this.Name = "FormWaitForReponse";
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAbort});
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.Controls.ProgressBarX pbWait;
        internal System.Windows.Forms.Timer tmWait;
        internal DevComponents.DotNetBar.ButtonItem btnAbort;
    }
}
