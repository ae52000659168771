using ElnoRa;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormStretchPart : FormBaseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected internal TexteBoxMesure tbmStretchLength;
        protected internal DevComponents.DotNetBar.ButtonItem btnOk;
        protected internal DevComponents.DotNetBar.ButtonItem btnCancel;
        protected internal TexteBoxMesure tbmFinalLength;
        protected internal TexteBoxMesure tbmInitialLength;
        protected internal BindingSource bsPresenterView;
        protected internal DevComponents.DotNetBar.LabelX lblStretchLength;
        protected internal DevComponents.DotNetBar.LabelX lblFinalLength;
        protected internal DevComponents.DotNetBar.LabelX lblInitialLength;

        #region Méthodes

        /// <summary>
        /// FormStretchPart
        /// </summary>
        public FormStretchPart()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStretchPart));
            this.tbmStretchLength = new TexteBoxMesure();
            this.bsPresenterView = new System.Windows.Forms.BindingSource(this.components);
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.tbmFinalLength = new TexteBoxMesure();
            this.tbmInitialLength = new TexteBoxMesure();
            this.lblInitialLength = new DevComponents.DotNetBar.LabelX();
            this.lblFinalLength = new DevComponents.DotNetBar.LabelX();
            this.lblStretchLength = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPresenterView)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            // 
            // lblStretchLength
            // 
            this.lblStretchLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStretchLength.Location = new System.Drawing.Point(16, 75);
            this.lblStretchLength.Name = "lblStretchLength";
            this.lblStretchLength.PaddingLeft = 5;
            this.lblStretchLength.Size = new System.Drawing.Size(116, 23);
            this.lblStretchLength.TabIndex = 4;
            this.lblStretchLength.Text = "Longueur d\'étirement(mm)";
            // 
            // tbmStretchLength
            // 
            this.tbmStretchLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmStretchLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsPresenterView, "StretchLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmStretchLength.Location = new System.Drawing.Point(145, 76);
            this.tbmStretchLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmStretchLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmStretchLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmStretchLength.Name = "tbmStretchLength";
            this.tbmStretchLength.Size = new System.Drawing.Size(128, 20);
            this.tbmStretchLength.TabIndex = 5;
            this.tbmStretchLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmStretchLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsPresenterView
            // 
            this.bsPresenterView.DataSource = typeof(Jalvavel.Forms.Plm.ProjectManager.PartAction.FormStretchPresenterView);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsPresenterView, "StretchLengthValid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "ok";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "cancel";
            this.btnCancel.Text = "Annuler";
            // 
            // tbmFinalLength
            // 
            this.tbmFinalLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmFinalLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsPresenterView, "FinalLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmFinalLength.Location = new System.Drawing.Point(145, 50);
            this.tbmFinalLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmFinalLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmFinalLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmFinalLength.Name = "tbmFinalLength";
            this.tbmFinalLength.ReadOnly = true;
            this.tbmFinalLength.Size = new System.Drawing.Size(128, 20);
            this.tbmFinalLength.TabIndex = 3;
            this.tbmFinalLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmFinalLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmInitialLength
            // 
            this.tbmInitialLength.BackColor = System.Drawing.Color.Transparent;
            this.tbmInitialLength.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsPresenterView, "InitialLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmInitialLength.Location = new System.Drawing.Point(145, 21);
            this.tbmInitialLength.Margin = new System.Windows.Forms.Padding(0);
            this.tbmInitialLength.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmInitialLength.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmInitialLength.Name = "tbmInitialLength";
            this.tbmInitialLength.ReadOnly = true;
            this.tbmInitialLength.Size = new System.Drawing.Size(128, 20);
            this.tbmInitialLength.TabIndex = 1;
            this.tbmInitialLength.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmInitialLength.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblInitialLength
            // 
            this.lblInitialLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInitialLength.Location = new System.Drawing.Point(16, 20);
            this.lblInitialLength.Name = "lblInitialLength";
            this.lblInitialLength.PaddingLeft = 5;
            this.lblInitialLength.Size = new System.Drawing.Size(116, 23);
            this.lblInitialLength.TabIndex = 0;
            this.lblInitialLength.Text = "Longueur initiale(mm)";
            // 
            // lblFinalLength
            // 
            this.lblFinalLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFinalLength.Location = new System.Drawing.Point(16, 49);
            this.lblFinalLength.Name = "lblFinalLength";
            this.lblFinalLength.PaddingLeft = 5;
            this.lblFinalLength.Size = new System.Drawing.Size(116, 23);
            this.lblFinalLength.TabIndex = 2;
            this.lblFinalLength.Text = "Longueur finale(mm)";
            // 
            // FormStretchPart
            // 
            this.ClientSize = new System.Drawing.Size(285, 159);
            this.DoubleBuffered = true;
            this.HelpId = 236;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormStretchPart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aide à l\'étirage";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.stateBar.Location = new System.Drawing.Point(0, 117);
            this.stateBar.Size = new System.Drawing.Size(285, 42);
            this.pnlPrincipal.Controls.Add(this.lblStretchLength);
            this.pnlPrincipal.Controls.Add(this.lblFinalLength);
            this.pnlPrincipal.Controls.Add(this.lblInitialLength);
            this.pnlPrincipal.Controls.Add(this.tbmFinalLength);
            this.pnlPrincipal.Controls.Add(this.tbmInitialLength);
            this.pnlPrincipal.Controls.Add(this.tbmStretchLength);
            this.pnlPrincipal.Size = new System.Drawing.Size(285, 117);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsPresenterView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
