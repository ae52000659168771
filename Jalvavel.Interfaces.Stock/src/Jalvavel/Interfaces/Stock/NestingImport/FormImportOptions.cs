/*
 * Builds an options dialog with a unit picker and a checkbox, bound through bsOptions to
 * ImportUnit and CheckShowErrorLog on ImportOptions; OnPropertyChanged pushes each edit to the
 * bound object as soon as a control changes.
 */
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Jalvavel.Interfaces.Stock.NestingImport
{        
	public class FormImportOptions : FormBaseImportOptions
	{	
		/// <summary>
		/// Holds only the ImportOptions type until an instance is assigned, so the controls show no
		/// values before then.
		/// </summary>
		public BindingSource bsOptions;

		public FormImportOptions()
		{            
			InitializeComponent();		
		}

		private IContainer components;

		[DebuggerStepThrough]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		internal UnitPicker upImportUnit;

		internal ToolTip toolTipMgr;

		internal GroupPanel grpBar;

		internal CheckBoxX chkShowErrorLog;

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.bsOptions = new BindingSource(this.components);
			this.grpBar = new GroupPanel();
			this.upImportUnit = new UnitPicker();
			this.toolTipMgr = new ToolTip(this.components);
			this.chkShowErrorLog = new CheckBoxX();
			((System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.bsOptions).BeginInit();
			base.SuspendLayout();
			this.stateBar.Location = new System.Drawing.Point(0, 117);
			this.stateBar.Size = new System.Drawing.Size(305, 42);
			this.pnlPrincipal.Controls.Add(this.chkShowErrorLog);
			this.pnlPrincipal.Controls.Add(this.grpBar);
			this.pnlPrincipal.Controls.Add(this.upImportUnit);
			this.pnlPrincipal.Size = new System.Drawing.Size(305, 117);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.bsOptions.DataSource = typeof(ImportOptions);
			this.grpBar.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.grpBar.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpBar.DisabledBackColor = System.Drawing.Color.Empty;
			this.grpBar.Location = new System.Drawing.Point(30, 111);
			this.grpBar.Name = "grpBar";
			this.grpBar.Size = new System.Drawing.Size(586, 321);
			this.grpBar.Style.BackColorGradientAngle = 90;
			this.grpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpBar.Style.BorderBottomWidth = 1;
			this.grpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpBar.Style.BorderLeftWidth = 1;
			this.grpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpBar.Style.BorderRightWidth = 1;
			this.grpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpBar.Style.BorderTopWidth = 1;
			this.grpBar.Style.CornerDiameter = 4;
			this.grpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpBar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpBar.TabIndex = 20;
			this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.upImportUnit.Location = new System.Drawing.Point(31, 23);
			this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
			this.upImportUnit.Name = "upImportUnit";
			this.upImportUnit.Size = new System.Drawing.Size(250, 20);
			this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.METRE;
			this.upImportUnit.SP_UniteObject = 1;
			this.upImportUnit.TabIndex = 2;
			this.chkShowErrorLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkShowErrorLog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CheckShowErrorLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkShowErrorLog.Location = new System.Drawing.Point(36, 74);
			this.chkShowErrorLog.Name = "chkShowErrorLog";
			this.chkShowErrorLog.Size = new System.Drawing.Size(263, 20);
			this.chkShowErrorLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chkShowErrorLog.TabIndex = 4;
			this.chkShowErrorLog.Text = "Afficher le log d\'Erreur à la fin de l\'import";
			base.ClientSize = new System.Drawing.Size(305, 159);
			base.HelpId = 165;
			base.Name = "FormImportOptions";
			base.ShowInTaskbar = false;
			base.Controls.SetChildIndex(this.stateBar, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
			base.ResumeLayout(false);
		}
	}
}
