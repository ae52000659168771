#pragma warning disable CS0169, CS0649
using ElnoRa.Properties;
using ValvoNia.UI;

namespace ElnoRa.InputDialogs
{
    public partial class GenericInputDialog : SpOffice2007Form
    {



        protected System.ComponentModel.IContainer components;

        protected DevComponents.DotNetBar.Bar stateBar;

        protected DevComponents.DotNetBar.ButtonItem btnOk;

        protected DevComponents.DotNetBar.ButtonItem btnCancel;



        protected DevComponents.DotNetBar.PanelEx pnlPrincipal;

        protected System.Windows.Forms.PictureBox imgMessage;

        protected DevComponents.DotNetBar.PanelEx pnlRight;

        protected System.Windows.Forms.Panel pnlMessage;

        protected System.Windows.Forms.ImageList ImageListMessage;

        protected DevComponents.DotNetBar.LabelX lblMessage;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericInputDialog));
            this.stateBar = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.pnlRight = new DevComponents.DotNetBar.PanelEx();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.lblMessage = new DevComponents.DotNetBar.LabelX();
            this.imgMessage = new System.Windows.Forms.PictureBox();
            this.ImageListMessage = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.AntiAlias = true;
            this.stateBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.stateBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stateBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.stateBar.IsMaximized = false;
            this.stateBar.ItemSpacing = 10;
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 106);
            this.stateBar.Name = "stateBar";
            this.stateBar.PaddingBottom = 5;
            this.stateBar.PaddingLeft = 10;
            this.stateBar.PaddingRight = 10;
            this.stateBar.PaddingTop = 5;
            this.stateBar.RoundCorners = false;
            this.stateBar.Size = new System.Drawing.Size(580, 42);
            this.stateBar.Stretch = true;
            this.stateBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.stateBar.TabIndex = 0;
            this.stateBar.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.FixedSize = new System.Drawing.Size(80, 30);
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ImagePaddingVertical = 8;
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.FixedSize = new System.Drawing.Size(85, 30);
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ImagePaddingVertical = 8;
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPrincipal.Controls.Add(this.pnlRight);
            this.pnlPrincipal.Controls.Add(this.imgMessage);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(580, 106);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 1;
            // 
            // pnlRight
            // 
            this.pnlRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlRight.Controls.Add(this.pnlMessage);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlRight.Location = new System.Drawing.Point(76, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(494, 86);
            this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRight.Style.GradientAngle = 90;
            this.pnlRight.TabIndex = 12;
            // 
            // pnlMessage
            // 
            this.pnlMessage.AutoScroll = true;
            this.pnlMessage.Controls.Add(this.lblMessage);
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMessage.Location = new System.Drawing.Point(0, 0);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Size = new System.Drawing.Size(494, 59);
            this.pnlMessage.TabIndex = 11;
            // 
            // lblMessage
            // 
            this.lblMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(47, 23);
            this.lblMessage.TabIndex = 9;
            this.lblMessage.Text = "message";
            this.lblMessage.WordWrap = true;
            // 
            // imgMessage
            // 
            this.imgMessage.BackColor = System.Drawing.Color.Transparent;
            this.imgMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imgMessage.Image = ((System.Drawing.Image)(resources.GetObject("imgMessage.Image")));
            this.imgMessage.Location = new System.Drawing.Point(23, 23);
            this.imgMessage.Name = "imgMessage";
            this.imgMessage.Size = new System.Drawing.Size(32, 32);
            this.imgMessage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgMessage.TabIndex = 8;
            this.imgMessage.TabStop = false;
            // 
            // ImageListMessage
            // 
            this.ImageListMessage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListMessage.ImageStream")));
            this.ImageListMessage.TransparentColor = System.Drawing.Color.Red;
            this.ImageListMessage.Images.SetKeyName(0, "Sp_Interrogation.png");
            this.ImageListMessage.Images.SetKeyName(1, "Sp_Question.png");
            this.ImageListMessage.Images.SetKeyName(2, "Sp_Signes_Exclamation.png");
            this.ImageListMessage.Images.SetKeyName(3, "Sp_Smiley_Error.png");
            this.ImageListMessage.Images.SetKeyName(4, "SP_Smiley_Ok.png");
            this.ImageListMessage.Images.SetKeyName(5, "16x16_Cytevex_Steel_Blue_pearl.png");
            this.ImageListMessage.Images.SetKeyName(6, "16x16_Cytevex_Steel_Blue_pearl_SpLaser.png");
            // 
            // GenericInputDialog
            // 
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenericInputDialog";
            this.ClientSize = new System.Drawing.Size(580, 148);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.stateBar);
            this.DoubleBuffered = true;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgMessage)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
#pragma warning restore CS0169, CS0649
