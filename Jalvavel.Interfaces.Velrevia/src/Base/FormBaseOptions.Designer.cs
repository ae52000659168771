namespace Jalvavel.Interfaces.Velrevia.Base
{
    public class FormBaseOptions : Jalvavel.Forms.Data.Link.FormBaseOptions
    {
        private System.ComponentModel.IContainer components = null;
        internal ConnectionOptionsControl connectionOptionsControl1;

        public FormBaseOptions()
        {
            InitializeComponent();
        }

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

        internal DevComponents.DotNetBar.TabItem tiGeneral;
        protected internal global::DevComponents.DotNetBar.PanelEx pnlGeneral;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);

            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new global::DevComponents.DotNetBar.TabItem(this.components);

            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.connectionOptionsControl1 = new Interfaces.Velrevia.ConnectionOptionsControl();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();

            this.SuspendLayout();

            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 295);
            this.stateBar.Size = new System.Drawing.Size(470, 42);

            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(470, 295);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);



            //
            // bsOptions
            //
            this.bsOptions.DataSource = typeof(BaseOptions);

            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGeneral.Controls.Add(this.connectionOptionsControl1);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 42);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(430, 233);
            this.pnlGeneral.TabIndex = 2;
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlGeneral.Style.GradientAngle = 90;

            // 
            // connectionOptionsControl1
            // 
            this.connectionOptionsControl1.Location = new System.Drawing.Point(15, 17);
            this.connectionOptionsControl1.MaximumSize = new System.Drawing.Size(400, 170);
            this.connectionOptionsControl1.MinimumSize = new System.Drawing.Size(400, 170);
            this.connectionOptionsControl1.Name = "connectionOptionsControl1";
            this.connectionOptionsControl1.Size = new System.Drawing.Size(400, 170);
            this.connectionOptionsControl1.TabIndex = 0;
            this.connectionOptionsControl1.ConnectionOptions = null;

            //
            // tsGeneral
            //
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[]{
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
			new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font(global::CultureResources.getDefaultFont().FontFamily, 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.ShowFocusRectangle = false;
            this.tsGeneral.Size = new System.Drawing.Size(430, 22);
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 1;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.TabStop = false;
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;

            //
            // tiGeneral
            //
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";

            //
            // errorProviderForm
            //
            this.errorProviderForm.ContainerControl = this;

            //
            //FormBaseOptions
            //
            this.ClientSize = new System.Drawing.Size(470, 337);
            this.MinimumSize = new System.Drawing.Size(490, 380);
            this.Name = "FormBaseOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }

        protected internal global::System.Windows.Forms.BindingSource bsOptions;
        internal global::ElnoRa.ErrorProvider errorProviderForm;
        protected internal global::DevComponents.DotNetBar.TabStrip tsGeneral;
    }
}
