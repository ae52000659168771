namespace Jalvavel.Forms
{
    public class FormInfoBalloon : DevComponents.DotNetBar.Balloon
    {
        #region Variables
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.Bar barHeader;
        internal DevComponents.DotNetBar.ButtonItem btnClose;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.ControlContainerItem HeaderTitle;
        public DevComponents.DotNetBar.PanelEx pnlPrincipal;
        #endregion

        #region Properties
        /// <summary>
        /// Icone du formulaire.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new System.Drawing.Icon Icon
        {
            get { return base.Icon; }
        }
        /// <summary>
        /// Titre
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("SelbeRel")]
        [System.ComponentModel.Description("Titre du formulaire.")]
        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Constructeur.
        /// </summary>
        public FormInfoBalloon()
            : base()
        {
            InitializeComponent();
            this.ShowCloseButton = false;
        }

        /// <summary>
        /// Destructeur.
        /// </summary>
        /// <param name="disposing">true si les composants managés doivent être libérés; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods privates	
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInfoBalloon));
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
            this.barHeader = new DevComponents.DotNetBar.Bar();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.HeaderTitle = new DevComponents.DotNetBar.ControlContainerItem();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barHeader)).BeginInit();
            this.barHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Tooltip = "Fermer";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPrincipal.Controls.Add(this.barHeader);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPrincipal.Size = new System.Drawing.Size(254, 158);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // barHeader
            // 
            this.barHeader.AntiAlias = true;
            this.barHeader.Controls.Add(this.lblTitle);
            this.barHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.barHeader.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barHeader.Font = new System.Drawing.Font("FONT_NAME", 9F);
            this.barHeader.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.HeaderTitle,
            this.btnClose});
            this.barHeader.Location = new System.Drawing.Point(1, 1);
            this.barHeader.Name = "barHeader";
            this.barHeader.RoundCorners = false;
            this.barHeader.Size = new System.Drawing.Size(252, 28);
            this.barHeader.Stretch = true;
            this.barHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barHeader.TabIndex = 1;
            this.barHeader.TabStop = false;
            this.barHeader.Text = "BarTitle";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(3, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(115, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "TITLE";
            // 
            // HeaderTitle
            // 
            this.HeaderTitle.AllowItemResize = false;
            this.HeaderTitle.Control = this.lblTitle;
            this.HeaderTitle.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.HeaderTitle.Name = "HeaderTitle";
            // 
            // FormInfoBalloon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(217)))), ((int)(((byte)(239)))));
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ClientSize = new System.Drawing.Size(254, 158);
            this.Controls.Add(this.pnlPrincipal);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormInfoBalloon";
            this.Style = DevComponents.DotNetBar.eBallonStyle.Office2007;
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barHeader)).EndInit();
            this.barHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
