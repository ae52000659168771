namespace Jalvavel.Forms.Plm.Subcontracting {
    using System.Windows.Forms;
    using System.ComponentModel;

    public class FormSelectSubcontractor : FormBaseDialog {
        private System.ComponentModel.IContainer components;

        internal DevComponents.DotNetBar.ButtonItem btnOk;

        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        internal DevComponents.DotNetBar.Controls.WarningBox wbMessage;

        internal DevComponents.DotNetBar.LabelX lblSubcontractor;

        internal BindingSource bsSubcontractor;

        internal ElnoRa.Data.DBSearchTextBox dbstbSubcontractor;

        public FormSelectSubcontractor() {
            this.InitializeComponent();
        }

        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectSubcontractor));
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.wbMessage = new DevComponents.DotNetBar.Controls.WarningBox();
            this.bsSubcontractor = new System.Windows.Forms.BindingSource(this.components);
            this.lblSubcontractor = new DevComponents.DotNetBar.LabelX();
            this.dbstbSubcontractor = new ElnoRa.Data.DBSearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsSubcontractor)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.wbMessage);
            this.pnlPrincipal.Controls.Add(this.lblSubcontractor);
            this.pnlPrincipal.Controls.Add(this.dbstbSubcontractor);
            this.pnlPrincipal.Size = new System.Drawing.Size(409, 144);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 144);
            this.stateBar.Size = new System.Drawing.Size(409, 42);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "<b>$UI_Button_Cancel</b>";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "<b>$UI_Button_OK</b>";
            // 
            // wbMessage
            // 
            this.wbMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wbMessage.CloseButtonTooltip = "";
            this.wbMessage.CloseButtonVisible = false;
            this.wbMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.wbMessage.ForeColor = System.Drawing.Color.Black;
            this.wbMessage.Location = new System.Drawing.Point(0, 0);
            this.wbMessage.Margin = new System.Windows.Forms.Padding(4);
            this.wbMessage.Name = "wbMessage";
            this.wbMessage.OptionsButtonVisible = false;
            this.wbMessage.Size = new System.Drawing.Size(409, 76);
            this.wbMessage.TabIndex = 0;
            // 
            // bsSubcontractor
            // 
            this.bsSubcontractor.AllowNew = false;
            this.bsSubcontractor.DataSource = typeof(NormeLin.Base.Supplier.Supplier_Row);
            // 
            // lblSubcontractor
            // 
            // 
            // 
            // 
            this.lblSubcontractor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSubcontractor.Location = new System.Drawing.Point(26, 91);
            this.lblSubcontractor.Name = "lblSubcontractor";
            this.lblSubcontractor.Size = new System.Drawing.Size(75, 23);
            this.lblSubcontractor.TabIndex = 1;
            this.lblSubcontractor.Text = "$UI_Label_Res";
            // 
            // dbstbSubcontractor
            // 
            this.dbstbSubcontractor.AffichageIcone = true;
            this.dbstbSubcontractor.AllowDBNull = true;
            this.dbstbSubcontractor.AllowManualBackColor = false;
            this.dbstbSubcontractor.AutoCreation = false;
            this.dbstbSubcontractor.bConfirmeCreation = true;
            this.dbstbSubcontractor.Champ = "title";
            this.dbstbSubcontractor.ChampCle = "id";
            this.dbstbSubcontractor.ChampDefaultSort = "title";
            this.dbstbSubcontractor.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsSubcontractor, "id", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSubcontractor.ForbiddenChar = null;
            this.dbstbSubcontractor.GetValRequete = false;
            this.dbstbSubcontractor.HasEmptyRow = false;
            this.dbstbSubcontractor.Location = new System.Drawing.Point(148, 92);
            this.dbstbSubcontractor.MandatoryField = false;
            this.dbstbSubcontractor.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubcontractor.MaxLength = 32767;
            this.dbstbSubcontractor.ModeRequete = false;
            this.dbstbSubcontractor.Name = "dbstbSubcontractor";
            this.dbstbSubcontractor.ReadOnly = false;
            this.dbstbSubcontractor.Requete = null;
            this.dbstbSubcontractor.SelectionLength = 0;
            this.dbstbSubcontractor.SelectionStart = 0;
            this.dbstbSubcontractor.SelectProfileAuto = false;
            this.dbstbSubcontractor.Size = new System.Drawing.Size(194, 20);
            this.dbstbSubcontractor.Table = "common.res";
            this.dbstbSubcontractor.TabIndex = 2;
            this.dbstbSubcontractor.Titre = "Resource(s)";
            // 
            // FormSelectSubcontractor
            // 
            this.DoubleBuffered = true;
            this.ClientSize = new System.Drawing.Size(409, 186);
            this.Name = "FormSelectSubcontractor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TitleText = "$UI_SelectSubcontractor";
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsSubcontractor)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
