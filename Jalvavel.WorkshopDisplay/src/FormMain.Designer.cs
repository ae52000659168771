namespace Jalvavel.WorkshopDisplay
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.pnlTop = new DevComponents.DotNetBar.PanelEx();
            this.pnlTitle = new DevComponents.DotNetBar.PanelEx();
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.pnlComment = new DevComponents.DotNetBar.PanelEx();
            this.pnlDateTime = new DevComponents.DotNetBar.PanelEx();
            this.pnlTime = new DevComponents.DotNetBar.PanelEx();
            this.pnlDate = new DevComponents.DotNetBar.PanelEx();
            this.pnlCounter = new DevComponents.DotNetBar.PanelEx();
            this.pnlLogo = new DevComponents.DotNetBar.PanelEx();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pnlNameApp = new DevComponents.DotNetBar.PanelEx();
            this.pnlPowered = new DevComponents.DotNetBar.PanelEx();
            this.pnlProgressBar = new DevComponents.DotNetBar.PanelEx();
            this.pbItems = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.pnlBase = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ivWD = new ItemViewerControl();
            this.timerDateTime = new System.Windows.Forms.Timer(this.components);
            this.pnlInfo.SuspendLayout();
            this.pnlDateTime.SuspendLayout();
            this.pnlLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pnlProgressBar.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // pnlTop
            // 
            this.pnlTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTop.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(10);
            this.pnlTop.Size = new System.Drawing.Size(941, 10);
            this.pnlTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTop.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTop.Style.GradientAngle = 90;
            this.pnlTop.TabIndex = 15;
            // 
            // pnlTitle
            // 
            this.pnlTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTitle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 10);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(941, 56);
            this.pnlTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTitle.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(42)))), ((int)(((byte)(53)))));
            this.pnlTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTitle.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlTitle.Style.ForeColor.Color = System.Drawing.Color.White;
            this.pnlTitle.Style.GradientAngle = 90;
            this.pnlTitle.TabIndex = 19;
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlInfo.Controls.Add(this.pnlComment);
            this.pnlInfo.Controls.Add(this.pnlDateTime);
            this.pnlInfo.Controls.Add(this.pnlLogo);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfo.Location = new System.Drawing.Point(0, 551);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(941, 144);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 23;
            // 
            // pnlComment
            // 
            this.pnlComment.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlComment.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlComment.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComment.Location = new System.Drawing.Point(251, 0);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Size = new System.Drawing.Size(430, 144);
            this.pnlComment.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlComment.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlComment.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlComment.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlComment.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlComment.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlComment.Style.GradientAngle = 90;
            this.pnlComment.TabIndex = 35;
            // 
            // pnlDateTime
            // 
            this.pnlDateTime.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDateTime.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlDateTime.Controls.Add(this.pnlTime);
            this.pnlDateTime.Controls.Add(this.pnlDate);
            this.pnlDateTime.Controls.Add(this.pnlCounter);
            this.pnlDateTime.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDateTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDateTime.Location = new System.Drawing.Point(681, 0);
            this.pnlDateTime.Name = "pnlDateTime";
            this.pnlDateTime.Size = new System.Drawing.Size(260, 144);
            this.pnlDateTime.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDateTime.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDateTime.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDateTime.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDateTime.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlDateTime.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDateTime.Style.GradientAngle = 90;
            this.pnlDateTime.TabIndex = 31;
            // 
            // pnlTime
            // 
            this.pnlTime.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTime.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlTime.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTime.Location = new System.Drawing.Point(0, 71);
            this.pnlTime.Name = "pnlTime";
            this.pnlTime.Size = new System.Drawing.Size(260, 21);
            this.pnlTime.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTime.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTime.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTime.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTime.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
            this.pnlTime.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTime.Style.GradientAngle = 90;
            this.pnlTime.TabIndex = 53;
            // 
            // pnlDate
            // 
            this.pnlDate.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlDate.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDate.Location = new System.Drawing.Point(0, 50);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(260, 21);
            this.pnlDate.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDate.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDate.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDate.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDate.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
            this.pnlDate.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDate.Style.GradientAngle = 90;
            this.pnlDate.TabIndex = 39;
            // 
            // pnlCounter
            // 
            this.pnlCounter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCounter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCounter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCounter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCounter.Location = new System.Drawing.Point(0, 0);
            this.pnlCounter.Name = "pnlCounter";
            this.pnlCounter.Size = new System.Drawing.Size(260, 50);
            this.pnlCounter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCounter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCounter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCounter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCounter.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlCounter.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(166)))), ((int)(((byte)(222)))));
            this.pnlCounter.Style.GradientAngle = 90;
            this.pnlCounter.TabIndex = 43;
            // 
            // pnlLogo
            // 
            this.pnlLogo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLogo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlLogo.Controls.Add(this.pbLogo);
            this.pnlLogo.Controls.Add(this.pnlNameApp);
            this.pnlLogo.Controls.Add(this.pnlPowered);
            this.pnlLogo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLogo.Location = new System.Drawing.Point(0, 0);
            this.pnlLogo.Name = "pnlLogo";
            this.pnlLogo.Size = new System.Drawing.Size(251, 144);
            this.pnlLogo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLogo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLogo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLogo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLogo.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlLogo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLogo.Style.GradientAngle = 90;
            this.pnlLogo.TabIndex = 27;
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(0, 38);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(251, 67);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 40;
            this.pbLogo.TabStop = false;
            // 
            // pnlNameApp
            // 
            this.pnlNameApp.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNameApp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlNameApp.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNameApp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNameApp.Location = new System.Drawing.Point(0, 105);
            this.pnlNameApp.Name = "pnlNameApp";
            this.pnlNameApp.Size = new System.Drawing.Size(251, 39);
            this.pnlNameApp.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNameApp.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNameApp.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNameApp.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNameApp.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlNameApp.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNameApp.Style.GradientAngle = 90;
            this.pnlNameApp.TabIndex = 39;
            this.pnlNameApp.Text = "Workshop Displey";
            // 
            // pnlPowered
            // 
            this.pnlPowered.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPowered.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPowered.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPowered.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPowered.Location = new System.Drawing.Point(0, 0);
            this.pnlPowered.Name = "pnlPowered";
            this.pnlPowered.Size = new System.Drawing.Size(251, 38);
            this.pnlPowered.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPowered.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPowered.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPowered.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPowered.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPowered.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPowered.Style.GradientAngle = 90;
            this.pnlPowered.TabIndex = 35;
            this.pnlPowered.Text = "WelmeVik";
            // 
            // pnlProgressBar
            // 
            this.pnlProgressBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProgressBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlProgressBar.Controls.Add(this.pbItems);
            this.pnlProgressBar.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProgressBar.Location = new System.Drawing.Point(0, 543);
            this.pnlProgressBar.Name = "pnlProgressBar";
            this.pnlProgressBar.Padding = new System.Windows.Forms.Padding(2);
            this.pnlProgressBar.Size = new System.Drawing.Size(941, 8);
            this.pnlProgressBar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProgressBar.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProgressBar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProgressBar.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProgressBar.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlProgressBar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProgressBar.Style.GradientAngle = 90;
            this.pnlProgressBar.TabIndex = 38;
            // 
            // pbItems
            // 
            this.pbItems.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.pbItems.BackgroundStyle.BorderColor = System.Drawing.Color.White;
            this.pbItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbItems.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(166)))), ((int)(((byte)(222)))));
            this.pbItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbItems.ForeColor = System.Drawing.Color.Black;
            this.pbItems.Location = new System.Drawing.Point(2, 2);
            this.pbItems.Name = "pbItems";
            this.pbItems.Size = new System.Drawing.Size(937, 4);
            this.pbItems.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pbItems.TabIndex = 34;
            this.pbItems.TabStop = false;
            // 
            // pnlBase
            // 
            this.pnlBase.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBase.Controls.Add(this.panelEx1);
            this.pnlBase.Controls.Add(this.pnlProgressBar);
            this.pnlBase.Controls.Add(this.pnlInfo);
            this.pnlBase.Controls.Add(this.pnlTitle);
            this.pnlBase.Controls.Add(this.pnlTop);
            this.pnlBase.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(941, 695);
            this.pnlBase.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBase.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlBase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBase.Style.GradientAngle = 90;
            this.pnlBase.TabIndex = 11;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.ivWD);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 66);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(10);
            this.panelEx1.Size = new System.Drawing.Size(941, 477);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 55;
            // 
            // ivWD
            // 
            this.ivWD.BackColor = System.Drawing.Color.White;
            this.ivWD.Comment = null;
            this.ivWD.Counter = null;
            this.ivWD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ivWD.Location = new System.Drawing.Point(10, 10);
            this.ivWD.Margin = new System.Windows.Forms.Padding(6);
            this.ivWD.Name = "ivWD";
            this.ivWD.Size = new System.Drawing.Size(921, 457);
            this.ivWD.TabIndex = 51;
            this.ivWD.Title = null;
            // 
            // timerDateTime
            // 
            this.timerDateTime.Interval = 1000;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 695);
            this.Controls.Add(this.pnlBase);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "Workshop Displey";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlInfo.ResumeLayout(false);
            this.pnlDateTime.ResumeLayout(false);
            this.pnlLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pnlProgressBar.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pnlInfo;
        internal DevComponents.DotNetBar.PanelEx pnlComment;
        private DevComponents.DotNetBar.PanelEx pnlDateTime;
        internal DevComponents.DotNetBar.PanelEx pnlTime;
        internal DevComponents.DotNetBar.PanelEx pnlDate;
        internal DevComponents.DotNetBar.PanelEx pnlCounter;
        private DevComponents.DotNetBar.PanelEx pnlLogo;
        private DevComponents.DotNetBar.PanelEx pnlNameApp;
        private DevComponents.DotNetBar.PanelEx pnlPowered;
        private DevComponents.DotNetBar.PanelEx pnlProgressBar;
        private DevComponents.DotNetBar.PanelEx pnlBase;
        internal DevComponents.DotNetBar.PanelEx pnlTitle;
        private DevComponents.DotNetBar.PanelEx pnlTop;
        internal DevComponents.DotNetBar.Controls.ProgressBarX pbItems;
        internal System.Windows.Forms.Timer timerDateTime;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.PictureBox pbLogo;
        internal ItemViewerControl ivWD;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}
