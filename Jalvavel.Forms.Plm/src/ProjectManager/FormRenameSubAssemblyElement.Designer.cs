using ElnoRa;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
namespace Jalvavel.Forms.Plm.ProjectManager {
	public partial class FormRenameSubAssemblyElement {
		//Form remplace la méthode Dispose pour nettoyer la liste des composants.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRenameSubAssemblyElement));
            this.components = new System.ComponentModel.Container();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnAbort = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.warningBox = new DevComponents.DotNetBar.Controls.WarningBox();
            this.tbPartName = new ElnoRa.SPTextBox();
            this.bsRenameSubAssemblyElementEventArgs = new System.Windows.Forms.BindingSource(this.components);
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRenameSubAssemblyElementEventArgs)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.warningBox);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.tbPartName);
            this.pnlPrincipal.Size = new System.Drawing.Size(299, 97);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // barStatus
            // 
            this.barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnAbort});
            this.barStatus.Location = new System.Drawing.Point(1, 117);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ok";
            // 
            // btnAbort
            // 
            this.btnAbort.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAbort.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAbort.Icon")));
            this.btnAbort.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Text = "&Désactiver";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(18, 62);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Nouveau nom:";
            // 
            // warningBox
            // 
            this.warningBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.warningBox.CloseButtonTooltip = "Masquer l\'avertissement";
            this.warningBox.CloseButtonVisible = false;
            this.warningBox.Image = ((System.Drawing.Image)(resources.GetObject("warningBox.Image")));
            this.warningBox.Location = new System.Drawing.Point(13, 15);
            this.warningBox.Name = "warningBox";
            this.warningBox.OptionsButtonVisible = false;
            this.warningBox.OptionsText = "Options";
            this.warningBox.Size = new System.Drawing.Size(273, 39);
            this.warningBox.TabIndex = 2;
            // 
            // tbPartName
            // 
            this.tbPartName.Border.Class = "TextBoxBorder";
            this.tbPartName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPartName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsRenameSubAssemblyElementEventArgs, "ItemName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPartName.Location = new System.Drawing.Point(106, 65);
            this.tbPartName.MaxLength = 13;
            this.tbPartName.Name = "tbPartName";
            this.tbPartName.Size = new System.Drawing.Size(179, 20);
            this.tbPartName.TabIndex = 0;
            this.tbPartName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // bsRenameSubAssemblyElementEventArgs
            // 
            this.bsRenameSubAssemblyElementEventArgs.DataSource = typeof(NormeLin.Plm.PartView.RenameSubAssemblyElementEventArgs);
            // 
            // FormRenameSubAssemblyElement
            // 
            this.ClientSize = new System.Drawing.Size(301, 160);
            this.Name = "FormRenameSubAssemblyElement";
            this.Title = "Nommer le sous-ensemble";
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRenameSubAssemblyElementEventArgs)).EndInit();
            this.ResumeLayout(false);

		}
		internal ElnoRa.SPTextBox tbPartName;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnAbort;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.Controls.WarningBox warningBox;
        internal System.Windows.Forms.BindingSource bsRenameSubAssemblyElementEventArgs;
        private System.ComponentModel.IContainer components;
	}
}
