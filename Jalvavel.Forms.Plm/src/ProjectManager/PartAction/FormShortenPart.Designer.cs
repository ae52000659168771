namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using ElnoRa;

    public class FormShortenPart : FormBaseDialog
    {
        private System.ComponentModel.IContainer components 
            = null;

        protected internal TexteBoxMesure tbmShortenLength;

        protected internal DevComponents.DotNetBar.ButtonItem btnOk;

        protected internal DevComponents.DotNetBar.ButtonItem btnCancel;

        protected internal TexteBoxMesure tbmFinalLength;

        protected internal TexteBoxMesure tbmInitialLength;

        protected internal System.Windows.Forms.BindingSource bsPresenterView;

        protected internal DevComponents.DotNetBar.LabelX lblShortenLength;

        protected internal DevComponents.DotNetBar.LabelX lblFinalLength;

        protected internal DevComponents.DotNetBar.LabelX lblInitialLength;

        public FormShortenPart() => InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            components = new System.ComponentModel.Container();
            resources 
                = new System.ComponentModel.ComponentResourceManager(typeof(FormShortenPart));
            tbmShortenLength = new TexteBoxMesure();
            this.bsPresenterView = new System.Windows.Forms.BindingSource(components);
            btnOk = new DevComponents.DotNetBar.ButtonItem();
            btnCancel = new DevComponents.DotNetBar.ButtonItem();
            tbmInitialLength = new TexteBoxMesure();
            tbmFinalLength = new TexteBoxMesure();
            lblInitialLength = new DevComponents.DotNetBar.LabelX();
            lblFinalLength = new DevComponents.DotNetBar.LabelX();
            lblShortenLength = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPresenterView))
                .BeginInit();
            SuspendLayout();
            stateBar.Items.AddRange(
                new DevComponents.DotNetBar.BaseItem[] { btnOk, btnCancel });
            stateBar.Location = new System.Drawing.Point(0, 117);
            stateBar.Size = new System.Drawing.Size(285, 42);
            pnlPrincipal.Controls.Add(lblShortenLength);
            pnlPrincipal.Controls.Add(lblFinalLength);
            pnlPrincipal.Controls.Add(lblInitialLength);
            pnlPrincipal.Controls.Add(tbmFinalLength);
            pnlPrincipal.Controls.Add(tbmInitialLength);
            pnlPrincipal.Controls.Add(tbmShortenLength);
            pnlPrincipal.Size = new System.Drawing.Size(285, 117);
            pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tbmShortenLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmShortenLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmShortenLength.Name = "tbmShortenLength";
            this.tbmShortenLength.Size = new System.Drawing.Size(128, 20);
            this.tbmShortenLength.TabIndex = 5;
            this.tbmShortenLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmShortenLength.TextBoxForeColor = System.Drawing.Color.Black;
            this.bsPresenterView.DataSource = 
                typeof(Jalvavel.Forms.Plm.ProjectManager.PartAction.FormShortenPresenterView);

            this.tbmShortenLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmShortenLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmShortenLength.DataBindings.Add(new System.Windows.Forms
                .Binding("SP_Unite", this.bsPresenterView, "ShortenLengthUnit", true, 
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            this.tbmShortenLength.Location = new System.Drawing.Point(145, 76);
            pnlPrincipal.TabIndex = 0;
            pnlPrincipal.Style.BackColor1.ColorSchemePart 
                = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart 
                = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.BorderSide 
                = DevComponents.DotNetBar.eBorderSide.Left | DevComponents
                .DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            pnlPrincipal.Style.ForeColor.ColorSchemePart 
                = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;

            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            this.btnOk.DataBindings.Add(new System.Windows.Forms
                .Binding("Enabled", this.bsPresenterView, "ValidShorten", true, 
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            this.btnOk.Icon = (System.Drawing.Icon)resources
                .GetObject("btnOk.Icon");

            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (System.Drawing.Icon)resources.GetObject("btnCancel.Icon");
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.tbmInitialLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmInitialLength.DataBindings.Add(new System.Windows.Forms
                .Binding("SP_Unite", this.bsPresenterView, "InitialLengthUnit", true, 
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            this.tbmInitialLength.Location = new System.Drawing.Point(145, 21);
            this.tbmInitialLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmInitialLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmInitialLength.Name = "tbmInitialLength";
            this.tbmInitialLength.ReadOnly = true;
            this.tbmInitialLength.Size = new System.Drawing.Size(128, 20);
            this.tbmInitialLength.TabIndex = 1;
            this.tbmInitialLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmInitialLength.TextBoxForeColor = System.Drawing.Color.Black;
            this.tbmInitialLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmFinalLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmFinalLength.DataBindings.Add(new System.Windows.Forms
                .Binding("SP_Unite", this.bsPresenterView, "FinalLengthUnit", true, 
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));

            this.tbmFinalLength.Location = new System.Drawing.Point(145, 50);
            this.tbmFinalLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmFinalLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmFinalLength.Name = "tbmFinalLength";
            this.tbmFinalLength.ReadOnly = true;
            this.tbmFinalLength.Size = new System.Drawing.Size(128, 20);
            this.tbmFinalLength.TabIndex = 3;
            this.tbmFinalLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmFinalLength.TextBoxForeColor = System.Drawing.Color.Black;
            this.tbmFinalLength.Margin = new System.Windows.Forms.Padding(0);
            lblInitialLength.BackgroundStyle.CornerType 
                = DevComponents.DotNetBar.eCornerType.Square;
            lblInitialLength.Location = new System.Drawing.Point(16, 20);
            lblInitialLength.Name = "lblInitialLength";
            lblInitialLength.PaddingLeft = 5;
            lblInitialLength.Size = new System.Drawing.Size(116, 23);
            lblInitialLength.TabIndex = 0;
            lblInitialLength.Text = "Longueur Initiale :";
            lblFinalLength.BackgroundStyle.CornerType 
                = DevComponents.DotNetBar.eCornerType.Square;
            lblFinalLength.Location = new System.Drawing.Point(16, 49);
            lblFinalLength.Name = "lblFinalLength";
            lblFinalLength.PaddingLeft = 5;
            lblFinalLength.Size = new System.Drawing.Size(116, 23);
            lblFinalLength.TabIndex = 2;
            lblFinalLength.Text = "Longueur Finale :";
            lblShortenLength.BackgroundStyle.CornerType 
                = DevComponents.DotNetBar.eCornerType.Square;
            lblShortenLength.Location = new System.Drawing.Point(16, 75);
            lblShortenLength.Name = "lblShortenLength";
            lblShortenLength.PaddingLeft = 5;
            lblShortenLength.Size = new System.Drawing.Size(116, 23);
            lblShortenLength.TabIndex = 4;
            lblShortenLength.Text = "Longueur Retranchée :";

            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Retrancher une Pièce";
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPresenterView)).EndInit();

            this.ClientSize = new System.Drawing.Size(285, 159);
            this.DoubleBuffered = true;
            base.HelpId = 264;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "FormShortenPart";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
