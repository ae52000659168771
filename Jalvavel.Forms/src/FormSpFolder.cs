/*
 * Lays out a dialog with four labelled, read-only path boxes on the base dialog's main panel, each
 * with its own side button, and a Close button in the state bar. The fields are internal so that
 * FormSpFolderManager can attach its handlers to them.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms
{
	public class FormSpFolder : FormBaseDialog
	{
		#region Windows Form Designer

		#region Ctor - Dtor

		///<summary>
		/// Constructeur
		/// </summary>
		public FormSpFolder()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose. A finalizer call skips
			// straight to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	
		///<summary>
		/// Méthode requise pour la compatibilité avec le Concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		///</summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpFolder));
			this.btnClose = new DevComponents.DotNetBar.ButtonItem();
			this.lblDir1 = new DevComponents.DotNetBar.LabelX();
			this.lblDir2 = new DevComponents.DotNetBar.LabelX();
			this.lblDir3 = new DevComponents.DotNetBar.LabelX();
			this.tbDir1 = new ElnoRa.SPTextBox();
			this.tbDir2 = new ElnoRa.SPTextBox();
			this.tbDir3 = new ElnoRa.SPTextBox();
			this.tbDir4 = new ElnoRa.SPTextBox();
			this.lblDir4 = new DevComponents.DotNetBar.LabelX();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.SuspendLayout();
			// pnlPrincipal
			this.pnlPrincipal.Controls.Add(this.tbDir4);
			this.pnlPrincipal.Controls.Add(this.lblDir4);
			this.pnlPrincipal.Controls.Add(this.tbDir3);
			this.pnlPrincipal.Controls.Add(this.tbDir2);
			this.pnlPrincipal.Controls.Add(this.tbDir1);
			this.pnlPrincipal.Controls.Add(this.lblDir3);
			this.pnlPrincipal.Controls.Add(this.lblDir2);
			this.pnlPrincipal.Controls.Add(this.lblDir1);
			this.pnlPrincipal.Size = new System.Drawing.Size(507, 154);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// stateBar
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
			this.stateBar.Location = new System.Drawing.Point(0, 154);
			this.stateBar.Size = new System.Drawing.Size(507, 42);
			// btnClose
			this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
			this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			// lblDir1
			this.lblDir1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDir1.Location = new System.Drawing.Point(15, 26);
			this.lblDir1.Name = "lblDir1";
			this.lblDir1.Size = new System.Drawing.Size(114, 17);
			this.lblDir1.TabIndex = 0;
			this.lblDir1.Text = "lblDir1";
			// lblDir2
			this.lblDir2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDir2.Location = new System.Drawing.Point(15, 55);
			this.lblDir2.Name = "lblDir2";
			this.lblDir2.Size = new System.Drawing.Size(114, 17);
			this.lblDir2.TabIndex = 1;
			this.lblDir2.Text = "lblDir2";
			// lblDir3
			this.lblDir3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDir3.Location = new System.Drawing.Point(15, 82);
			this.lblDir3.Name = "lblDir3";
			this.lblDir3.Size = new System.Drawing.Size(114, 20);
			this.lblDir3.TabIndex = 2;
			this.lblDir3.Text = "lblDir3";
			// tbDir1
			this.tbDir1.Border.Class = "TextBoxBorder";
			this.tbDir1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbDir1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
			this.tbDir1.ButtonCustom.Visible = true;
			this.tbDir1.DisabledBackColor = System.Drawing.Color.White;
			this.tbDir1.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDir1.FocusHighlightEnabled = true;
			this.tbDir1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDir1.Location = new System.Drawing.Point(135, 24);
			this.tbDir1.Name = "tbDir1";
			this.tbDir1.PreventEnterBeep = true;
			this.tbDir1.ReadOnly = true;
			this.tbDir1.Size = new System.Drawing.Size(348, 20);
			this.tbDir1.TabIndex = 3;
			// lblDir4
			this.lblDir4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDir4.Location = new System.Drawing.Point(15, 110);
			this.lblDir4.Name = "lblDir4";
			this.lblDir4.Size = new System.Drawing.Size(114, 23);
			this.lblDir4.TabIndex = 6;
			this.lblDir4.Text = "lblDir4";
			// tbDir2
			this.tbDir2.Border.Class = "TextBoxBorder";
			this.tbDir2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbDir2.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
			this.tbDir2.ButtonCustom.Visible = true;
			this.tbDir2.DisabledBackColor = System.Drawing.Color.White;
			this.tbDir2.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDir2.FocusHighlightEnabled = true;
			this.tbDir2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDir2.Location = new System.Drawing.Point(135, 53);
			this.tbDir2.Name = "tbDir2";
			this.tbDir2.PreventEnterBeep = true;
			this.tbDir2.ReadOnly = true;
			this.tbDir2.Size = new System.Drawing.Size(348, 20);
			this.tbDir2.TabIndex = 4;
			// tbDir3
			this.tbDir3.Border.Class = "TextBoxBorder";
			this.tbDir3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbDir3.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
			this.tbDir3.ButtonCustom.Visible = true;
			this.tbDir3.DisabledBackColor = System.Drawing.Color.White;
			this.tbDir3.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDir3.FocusHighlightEnabled = true;
			this.tbDir3.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDir3.Location = new System.Drawing.Point(135, 82);
			this.tbDir3.Name = "tbDir3";
			this.tbDir3.PreventEnterBeep = true;
			this.tbDir3.ReadOnly = true;
			this.tbDir3.Size = new System.Drawing.Size(348, 20);
			this.tbDir3.TabIndex = 5;
			// tbDir4
			this.tbDir4.Border.Class = "TextBoxBorder";
			this.tbDir4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbDir4.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
			this.tbDir4.ButtonCustom.Visible = true;
			this.tbDir4.DisabledBackColor = System.Drawing.Color.White;
			this.tbDir4.FocusHighlightColor = System.Drawing.SystemColors.Control;
			this.tbDir4.FocusHighlightEnabled = true;
			this.tbDir4.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDir4.Location = new System.Drawing.Point(135, 111);
			this.tbDir4.Name = "tbDir4";
			this.tbDir4.PreventEnterBeep = true;
			this.tbDir4.ReadOnly = true;
			this.tbDir4.Size = new System.Drawing.Size(348, 20);
			this.tbDir4.TabIndex = 7;
			// FormSpFolder
			this.ClientSize = new System.Drawing.Size(507, 196);
			this.DoubleBuffered = true;
			this.HelpId = 187;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormSpFolder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SP Folder";
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Member Datas

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each box uses a fixed-width font and is read-only, so a path can be opened but not
		/// edited here.
		/// </summary>
		internal ElnoRa.SPTextBox tbDir3;
		internal ElnoRa.SPTextBox tbDir2;
		internal ElnoRa.SPTextBox tbDir1;
		internal DevComponents.DotNetBar.ButtonItem btnClose;
		internal ElnoRa.SPTextBox tbDir4;
		internal DevComponents.DotNetBar.LabelX lblDir3;
		internal DevComponents.DotNetBar.LabelX lblDir2;
		internal DevComponents.DotNetBar.LabelX lblDir1;
		internal DevComponents.DotNetBar.LabelX lblDir4;

		#endregion
	}
}
