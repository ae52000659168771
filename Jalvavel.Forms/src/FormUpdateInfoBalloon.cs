/*
 * Designer-built update alert balloon with a logo, a main message label, a detail label, and
 * download and postpone buttons, all placed inside the inherited pnlPrincipal panel.
 */
namespace Jalvavel.Forms
{
    public class FormUpdateInfoBalloon : FormInfoBalloon
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ReflectionImage _ImgLogo;
        internal DevComponents.DotNetBar.LabelX lblMainMessage;
        internal DevComponents.DotNetBar.LabelX lblDetails;
        internal DevComponents.DotNetBar.ButtonX btnDownload;
        /// <summary>
        /// The labels and buttons are internal, so code in this assembly can set their text and
        /// handle their clicks.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonX btnPostpon;

        public FormUpdateInfoBalloon()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdateInfoBalloon));
            this._ImgLogo = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.lblDetails = new DevComponents.DotNetBar.LabelX();
            this.lblMainMessage = new DevComponents.DotNetBar.LabelX();
            this.btnPostpon = new DevComponents.DotNetBar.ButtonX();
            this.btnDownload = new DevComponents.DotNetBar.ButtonX();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.btnDownload);
            this.pnlPrincipal.Controls.Add(this.btnPostpon);
            this.pnlPrincipal.Controls.Add(this.lblMainMessage);
            this.pnlPrincipal.Controls.Add(this._ImgLogo);
            this.pnlPrincipal.Controls.Add(this.lblDetails);
            this.pnlPrincipal.Controls.SetChildIndex(this._ImgLogo, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.lblMainMessage, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.lblDetails, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.btnPostpon, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.btnDownload, 0);
            this.pnlPrincipal.Size = new System.Drawing.Size(261, 135);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            // 
            // _ImgLogo
            // 
            this._ImgLogo.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._ImgLogo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._ImgLogo.Image = ((System.Drawing.Image)(resources.GetObject("_ImgLogo.Image")));
            this._ImgLogo.Location = new System.Drawing.Point(13, 44);
            this._ImgLogo.Name = "_ImgLogo";
            this._ImgLogo.Size = new System.Drawing.Size(36, 56);
            this._ImgLogo.TabIndex = 2;
            // 
            // lblMainMessage
            // 
            this.lblMainMessage.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblMainMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainMessage.Location = new System.Drawing.Point(65, 44);
            this.lblMainMessage.Name = "_LblMainMessage";
            this.lblMainMessage.Size = new System.Drawing.Size(184, 16);
            this.lblMainMessage.TabIndex = 4;
            this.lblMainMessage.Text = "Udate Mensaje para el usuario";
            // 
            // lblDetails
            // 
            this.lblDetails.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDetails.Location = new System.Drawing.Point(65, 68);
            this.lblDetails.Name = "_LblDetails";
            this.lblDetails.Size = new System.Drawing.Size(184, 35);
            this.lblDetails.TabIndex = 5;
            this.lblDetails.Text = "El detalle del mensaje que saldra, arriba esta el super titulo y aqui es el detall" +
    "e";
            this.lblDetails.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblDetails.WordWrap = true;
            // 
            // btnDownload
            // 
            this.btnDownload.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDownload.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnDownload.Image = ((System.Drawing.Image)(resources.GetObject("_BtnDownload.Image")));
            this.btnDownload.Location = new System.Drawing.Point(146, 109);
            this.btnDownload.Name = "_BtnDownload";
            this.btnDownload.Size = new System.Drawing.Size(112, 23);
            this.btnDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Text = "Actualizar Ahoras";
            // 
            // btnPostpon
            // 
            this.btnPostpon.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPostpon.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPostpon.Location = new System.Drawing.Point(4, 109);
            this.btnPostpon.Name = "_BtnPostpon";
            this.btnPostpon.Size = new System.Drawing.Size(75, 23);
            this.btnPostpon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPostpon.TabIndex = 9;
            this.btnPostpon.Text = "Posponer";
            // 
            // FormUpdateInfoBalloon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(261, 135);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "UpdateInfoBalloon";
            this.Text = "UpdateInfoBalloon";
            this.Title = "Title";
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
