namespace Jalvavel.Forms.Plm.RabbitMQ
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using ElnoRa;
	using ElnoRa.Data;
	using ValvoNia.Base.Enums;
	using NormeLin.Base.Messagerie;

	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class FormGroupMessage : Jalvavel.Forms.Data.FormStandard
	{
		private IContainer components;
		private PanelEx grouPanel1;
		internal GroupPanel groupPanel2;
		internal PictureBox pictureBox1;
		internal SPTextBox tbGroupName;
		private LabelX lblGroupName;
		internal BindingSource bsMessageGroup;

		public FormGroupMessage()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.grouPanel1 = new PanelEx();
			this.groupPanel2 = new GroupPanel();
			this.pictureBox1 = new PictureBox();
			this.tbGroupName = new SPTextBox();
			this.bsMessageGroup = new BindingSource(this.components);
			this.lblGroupName = new LabelX();
			((ISupportInitialize)this.tsButtonBar).BeginInit();
			this.pnlRecherche.SuspendLayout();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			this.grouPanel1.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((ISupportInitialize)this.bsMessageGroup).BeginInit();
			this.SuspendLayout();
			this.tsButtonBar.Size = new Size(730, 43);
			this.pnlRecherche.Style.Alignment = StringAlignment.Center;
			this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlRecherche.Style.Border = eBorderType.SingleLine;
			this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlRecherche.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlRecherche.Style.GradientAngle = 90;
			this.pnlPrincipal.Controls.Add(this.grouPanel1);
			this.pnlPrincipal.Location = new Point(0, 43);
			this.pnlPrincipal.Size = new Size(730, 272);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblCle0.Text = "Group";
			this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			this.dockSiteTop.Size = new Size(730, 0);
			this.dockSiteBottom.Location = new Point(0, 315);
			this.dockSiteBottom.Size = new Size(730, 0);
			this.dockSiteLeft.Size = new Size(0, 315);
			this.dockSiteRight.Location = new Point(730, 0);
			this.dockSiteRight.Size = new Size(0, 315);
			this.toolBarDockSiteLeft.Size = new Size(0, 315);
			this.toolBarDockSiteRight.Location = new Point(730, 0);
			this.toolBarDockSiteRight.Size = new Size(0, 315);
			this.toolBarDockSiteTop.Size = new Size(730, 0);
			this.toolBarDockSiteBottom.Location = new Point(0, 315);
			this.toolBarDockSiteBottom.Size = new Size(730, 0);
			this.ecCle0.AutoCreation = true;
			this.ecCle0.Champ = "MGP_NAM";
			this.ecCle0.ChampCle = "MGP_ID";
			this.ecCle0.Table = "MGP_MESSAGE_GROUP";
			this.grouPanel1.CanvasColor = SystemColors.Control;
			this.grouPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.grouPanel1.Controls.Add(this.groupPanel2);
			this.grouPanel1.Controls.Add(this.tbGroupName);
			this.grouPanel1.Controls.Add(this.lblGroupName);
			this.grouPanel1.DisabledBackColor = Color.Empty;
			this.grouPanel1.Location = new Point(22, 20);
			this.grouPanel1.Name = "grouPanel1";
			this.grouPanel1.Size = new Size(681, 92);
			this.grouPanel1.Style.Alignment = StringAlignment.Center;
			this.grouPanel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.grouPanel1.Style.Border = eBorderType.SingleLine;
			this.grouPanel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.grouPanel1.Style.CornerType = eCornerType.Rounded;
			this.grouPanel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.grouPanel1.Style.GradientAngle = 90;
			this.grouPanel1.TabIndex = 14;
			this.groupPanel2.BackColor = Color.FromArgb(255, 255, 255);
			this.groupPanel2.CanvasColor = SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.pictureBox1);
			this.groupPanel2.DisabledBackColor = Color.Empty;
			this.groupPanel2.Location = new Point(13, 18);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Size = new Size(48, 48);
			this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
			this.groupPanel2.TabIndex = 17;
			this.groupPanel2.TabStop = true;
			this.pictureBox1.Location = new Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(32, 32);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.tbGroupName.BackColor = Color.White;
			this.tbGroupName.Border.Class = "TextBoxBorder";
			this.tbGroupName.Border.CornerType = eCornerType.Square;
			this.tbGroupName.CharacterCasing = CharacterCasing.Upper;
			this.tbGroupName.DataBindings.Add(new Binding("Text", this.bsMessageGroup, "MGP_NAM", true, DataSourceUpdateMode.OnPropertyChanged));
			this.tbGroupName.DisabledBackColor = Color.White;
			this.tbGroupName.ForeColor = Color.Black;
			this.tbGroupName.Location = new Point(165, 21);
			this.tbGroupName.Name = "tbGroupName";
			this.tbGroupName.Size = new Size(266, 20);
			this.tbGroupName.TabIndex = 0;
			this.bsMessageGroup.DataSource = typeof(MessageGroup_Row);
			this.lblGroupName.BackgroundStyle.CornerType = eCornerType.Square;
			this.lblGroupName.Location = new Point(71, 18);
			this.lblGroupName.Name = "lblGroupName";
			this.lblGroupName.Size = new Size(91, 23);
			this.lblGroupName.TabIndex = 2;
			this.lblGroupName.Text = "Name";
			this.ActiveKey2 = false;
			this.LabelKey1 = "Group";
			this.Name = "FormGroupMessage";
			this.PnlRechercheVisible = PnlRechercheStatus.Hide;
			this.Size = new Size(730, 315);
			this.Titre = "Group";
			this.UseMessageButton = false;
			this.UseToolsMenu = false;
			this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
			this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteRight, 0);
			this.Controls.SetChildIndex(this.dockSiteLeft, 0);
			this.Controls.SetChildIndex(this.dockSiteBottom, 0);
			this.Controls.SetChildIndex(this.dockSiteTop, 0);
			this.Controls.SetChildIndex(this.tsButtonBar, 0);
			this.Controls.SetChildIndex(this.pnlRecherche, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((ISupportInitialize)this.tsButtonBar).EndInit();
			this.pnlRecherche.ResumeLayout(false);
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			this.grouPanel1.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			((ISupportInitialize)this.bsMessageGroup).EndInit();
			this.ResumeLayout(false);
		}
	}
}
