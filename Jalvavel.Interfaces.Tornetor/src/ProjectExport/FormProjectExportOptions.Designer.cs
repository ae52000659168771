namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
public class FormProjectExportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
{

		#region Variable du commposant

		private System.ComponentModel.IContainer components;

		#endregion

		#region Code généré par le Concepteur Windows Form

		public FormProjectExportOptions()
		{

			// Cet appel est requis par le Concepteur Windows Form.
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
		///<summary>
		///Init du moteur du Designer pour Visual Studio.net 2001 - n'utilisez pas un Editeur de Code pour modifier
		///</summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.lblOdbc = new DevComponents.DotNetBar.LabelX();
            this.tbOdbc = new ValvoNia.UI.SpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.groupPanel1);
            this.pnlPrincipal.Size = new System.Drawing.Size(540, 171);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 171);
            this.stateBar.Size = new System.Drawing.Size(540, 42);
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ProjectExportOptions);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.btnReset);
            this.groupPanel1.Controls.Add(this.lblOdbc);
            this.groupPanel1.Controls.Add(this.tbOdbc);
            // 
            // 
            // 
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 17;
            this.groupPanel1.Text = "Options";
            this.groupPanel1.Size = new System.Drawing.Size(310, 83);
            // 
            // btnReset
            // 
            this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnReset.Location = new System.Drawing.Point(3, 35);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(298, 23);
            this.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnReset.TabIndex = 18;
            this.btnReset.Text = "RAZ";
            // 
            // lblOdbc
            // 
            // 
            // 
            // 
            this.lblOdbc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOdbc.Location = new System.Drawing.Point(3, 3);
            this.lblOdbc.Name = "lblOdbc";
            this.lblOdbc.Size = new System.Drawing.Size(40, 23);
            this.lblOdbc.TabIndex = 18;
            this.lblOdbc.Text = "Odbc :";
            // 
            // tbOdbc
            // 
            // 
            // 
            // 
            this.tbOdbc.Border.Class = "TextBoxBorder";
            this.tbOdbc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbOdbc.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "OdbcConnection", true));
            // 
            // 
            // 
            this.tbOdbc.DisabledBackColor = System.Drawing.Color.White;
            this.tbOdbc.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbOdbc.FocusHighlightEnabled = true;
            this.tbOdbc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOdbc.Location = new System.Drawing.Point(49, 6);
            this.tbOdbc.Name = "tbOdbc";
            this.tbOdbc.PreventEnterBeep = true;
            this.tbOdbc.TabIndex = 19;
            this.tbOdbc.Size = new System.Drawing.Size(252, 20);
            // 
            // FormProjectExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(540, 213);
            this.Name = "FormProjectExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.LabelX lblOdbc;
        internal ValvoNia.UI.SpTextBox tbOdbc;
        internal DevComponents.DotNetBar.ButtonX btnReset;
        internal System.Windows.Forms.BindingSource bsOptions;
    }
}
