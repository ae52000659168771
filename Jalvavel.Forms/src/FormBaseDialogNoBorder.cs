/*
 * Builds a borderless dialog from a frame panel that holds a fixed 20-pixel title strip at the
 * top, a 42-pixel status bar at the bottom and a main panel that fills the rest, which derived
 * forms populate. Title and Icon read and write the title label, not the form's own caption or
 * icon.
 */
using ValvoNia.UI;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms
{
	/// <summary>
	/// Représente une boite de dialogue sans bord redimensionnable avec un thème personnalisé.
	/// </summary>
	public class FormBaseDialogNoBorder : FormNoBorderBase
	{
		private System.Drawing.Icon _Icon;
		private System.ComponentModel.IContainer components;
		private PanelEx pnlFrame;
		private PanelEx pnlTitle;
		private LabelX lblTitle;
		/// <summary>
		/// Conteneur principal du formulaire.
		/// </summary>
		protected PanelEx pnlPrincipal;
		/// <summary>
		/// Barre de statuts.
		/// </summary>
		protected Bar barStatus;

		/// <summary>
		/// Style de bord de la fenêtre.
		/// </summary>
		[Browsable(false)]
		[Category("SelbeRel")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new FormBorderStyle FormBorderStyle
		{
			get { return base.FormBorderStyle; }
			// The private setter means only this class can change the border style; the designer
			// code uses it to set None.
			private set { base.FormBorderStyle = value; }
		}

		/// <summary>
		/// Titre de la fenêtre.
		/// </summary>
		[Category("SelbeRel")]
		[Description("Titre de la fenêtre.")]
		public string Title
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		/// <summary>
		/// Icone de la fenêtre.
		/// </summary>
		[Category("SelbeRel")]
		[Description("Icône de la fenêtre.")]
		public new System.Drawing.Icon Icon
		{
			get { return _Icon; }
			set
			{
				if (_Icon != value)
				{
					_Icon = value;
					// A null icon clears the label image; each new icon is turned into a fresh
					// bitmap.
					lblTitle.Image = value?.ToBitmap();
				}
			}
		}

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		public FormBaseDialogNoBorder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Destructeur du formulaire.
		/// </summary>
		/// <param name="disposing">True si libère tous les objets.</param>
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

		#region Code généré avec le Windows Form Designer
		/// <summary>
		/// Controls added later are docked first, so barStatus and pnlTitle take the bottom and top
		/// before pnlPrincipal fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx();
			this.pnlFrame = new DevComponents.DotNetBar.PanelEx();
			this.pnlTitle = new DevComponents.DotNetBar.PanelEx();
			this.lblTitle = new DevComponents.DotNetBar.LabelX();
			this.barStatus = new DevComponents.DotNetBar.Bar();
			this.pnlFrame.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrincipal.Location = new System.Drawing.Point(1, 20);
			this.pnlPrincipal.Margin = new System.Windows.Forms.Padding(0);
			this.pnlPrincipal.Name = "pnlPrincipal";
			this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
			this.pnlPrincipal.Size = new System.Drawing.Size(299, 87);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.TabIndex = 3;
			// 
			// pnlFrame
			// 
			this.pnlFrame.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlFrame.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlFrame.Controls.Add(this.pnlPrincipal);
			this.pnlFrame.Controls.Add(this.pnlTitle);
			this.pnlFrame.Controls.Add(this.barStatus);
			this.pnlFrame.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFrame.Location = new System.Drawing.Point(0, 0);
			this.pnlFrame.Name = "pnlFrame";
			this.pnlFrame.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
			this.pnlFrame.Size = new System.Drawing.Size(301, 150);
			this.pnlFrame.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlFrame.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlFrame.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlFrame.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlFrame.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlFrame.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.pnlFrame.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlFrame.Style.GradientAngle = 90;
			this.pnlFrame.TabIndex = 4;
			this.pnlFrame.Text = "panelEx1";
			// 
			// pnlTitle
			// 
			this.pnlTitle.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(1, 0);
			this.pnlTitle.MaximumSize = new System.Drawing.Size(0, 20);
			this.pnlTitle.MinimumSize = new System.Drawing.Size(0, 20);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(299, 20);
			this.pnlTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTitle.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTitle.Style.GradientAngle = 90;
			this.pnlTitle.TabIndex = 6;
			// 
			// lblTitle
			// 
			this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.PaddingLeft = 5;
			this.lblTitle.Size = new System.Drawing.Size(299, 20);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Titre du formulaire";
			// 
			// barStatus
			// 
			this.barStatus.AntiAlias = true;
			this.barStatus.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barStatus.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.barStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.barStatus.Location = new System.Drawing.Point(1, 107);
			this.barStatus.MaximumSize = new System.Drawing.Size(0, 42);
			this.barStatus.MinimumSize = new System.Drawing.Size(0, 42);
			this.barStatus.Name = "barStatus";
			this.barStatus.Size = new System.Drawing.Size(299, 42);
			this.barStatus.Stretch = true;
			this.barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.barStatus.TabIndex = 3;
			this.barStatus.TabStop = false;
			this.barStatus.Text = "barStatus";
			// 
			// FormBaseDialogNoBorder
			// 
			this.ClientSize = new System.Drawing.Size(301, 150);
			this.Controls.Add(this.pnlFrame);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FormBaseDialogNoBorder";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form base";
			this.pnlFrame.ResumeLayout(false);
			this.pnlTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
