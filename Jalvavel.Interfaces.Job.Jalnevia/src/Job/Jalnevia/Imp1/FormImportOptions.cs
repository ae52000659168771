/*
 * Builds an options dialog with a General tab holding a checkbox bound to ImportBars, a Backup tab
 * with a path box that starts hidden, and a unit picker in the tab strip bound to ImportUnit. Both
 * bindings go through bsOptions, typed at design time as ImportOptions, and update on each
 * property change, so edits reach the bound object at once. FormImportOptionsManager supplies the
 * real instance.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using ValvoNia.Base.Enums;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1
{
	/// <summary>
	/// Description résumée de FormImportOptions.
	/// </summary>
		public class FormImportOptions : FormBaseImportOptions
	{
		#region Attributs
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Public so the manager can set the live ImportOptions as its data source after
		/// InitializeComponent has bound the controls.
		/// </summary>
		public BindingSource bsOptions;
		internal UnitPicker upImportUnit;

		#endregion

		public FormImportOptions()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

		}

		#region InitializeComponent
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Déclarations concepteur graphique
		private PanelEx pnlTabControl;
		internal TabStrip tsPrincipal;
		internal TabItem tiGeneral;
		internal TabItem tiBackup;
		private PanelEx pnlGeneral;
		private PanelEx pnlBackup;
		internal PathTextBox tbBackupPath;
		internal LabelX lblBackupPath;
		internal ElnoRa.ErrorProvider errorProvider;
		internal System.Windows.Forms.ToolTip toolTipMgr;
		internal CheckBoxX chkImportBars;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bsOptions = new System.Windows.Forms.BindingSource( this.components );
			this.pnlTabControl = new DevComponents.DotNetBar.PanelEx();
			this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
			this.chkImportBars = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.pnlBackup = new DevComponents.DotNetBar.PanelEx();
			this.tbBackupPath = new ElnoRa.PathTextBox();
			this.lblBackupPath = new DevComponents.DotNetBar.LabelX();
			this.tsPrincipal = new DevComponents.DotNetBar.TabStrip();
			this.upImportUnit = new ElnoRa.UnitPicker();
			this.tiGeneral = new DevComponents.DotNetBar.TabItem( this.components );
			this.tiBackup = new DevComponents.DotNetBar.TabItem( this.components );
			this.errorProvider = new ElnoRa.ErrorProvider( this.components );
			this.toolTipMgr = new System.Windows.Forms.ToolTip( this.components );
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.pnlTabControl.SuspendLayout();
			this.pnlGeneral.SuspendLayout();
			this.pnlBackup.SuspendLayout();
			this.tsPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Location = new System.Drawing.Point( 0, 205 );
			this.stateBar.Size = new System.Drawing.Size( 463, 42 );
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add( this.pnlTabControl );
			this.pnlPrincipal.Size = new System.Drawing.Size( 463, 205 );
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.bsOptions.DataSource = typeof( Jalvavel.Interfaces.Job.Jalnevia.Imp1.ImportOptions );
			// 
			// pnlTabControl
			// 
			this.pnlTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTabControl.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTabControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlTabControl.Controls.Add( this.pnlGeneral );
			this.pnlTabControl.Controls.Add( this.pnlBackup );
			this.pnlTabControl.Controls.Add( this.tsPrincipal );
			this.pnlTabControl.Location = new System.Drawing.Point( 12, 12 );
			this.pnlTabControl.Name = "pnlTabControl";
			this.pnlTabControl.Size = new System.Drawing.Size( 439, 187 );
			this.pnlTabControl.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTabControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTabControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTabControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlTabControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTabControl.Style.GradientAngle = 90;
			this.pnlTabControl.TabIndex = 10;
			// 
			// pnlGeneral
			// 
			this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlGeneral.Controls.Add( this.chkImportBars );
			this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGeneral.Location = new System.Drawing.Point( 0, 22 );
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Padding = new System.Windows.Forms.Padding( 20 );
			this.pnlGeneral.Size = new System.Drawing.Size( 439, 165 );
			this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlGeneral.Style.GradientAngle = 90;
			this.pnlGeneral.TabIndex = 31;
			// 
			// chkImportBars
			// 
			this.chkImportBars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chkImportBars.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this.bsOptions, "ImportBars", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.chkImportBars.Location = new System.Drawing.Point( 15, 15 );
			this.chkImportBars.Name = "chkImportBars";
			this.chkImportBars.Size = new System.Drawing.Size( 162, 18 );
			this.chkImportBars.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.chkImportBars.TabIndex = 8;
			this.chkImportBars.Text = "Import Bars from CSR";
			// 
			// pnlBackup
			// 
			this.pnlBackup.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlBackup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.pnlBackup.Controls.Add( this.tbBackupPath );
			this.pnlBackup.Controls.Add( this.lblBackupPath );
			this.pnlBackup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBackup.Location = new System.Drawing.Point( 0, 22 );
			this.pnlBackup.Name = "pnlBackup";
			this.pnlBackup.Size = new System.Drawing.Size( 439, 165 );
			this.pnlBackup.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlBackup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlBackup.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlBackup.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlBackup.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlBackup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlBackup.Style.GradientAngle = 90;
			this.pnlBackup.TabIndex = 30;
			// 
			// tbBackupPath
			// 
			this.tbBackupPath.ValidateOnValidPath = true;
			this.tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
			this.tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbBackupPath.Location = new System.Drawing.Point( 21, 40 );
			this.tbBackupPath.Name = "tbBackupPath";
			this.tbBackupPath.Size = new System.Drawing.Size( 292, 20 );
			this.tbBackupPath.TabIndex = 0;
			this.tbBackupPath.Text = "";
			// 
			// lblBackupPath
			// 
			this.lblBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblBackupPath.Location = new System.Drawing.Point( 21, 19 );
			this.lblBackupPath.Name = "lblBackupPath";
			this.lblBackupPath.Size = new System.Drawing.Size( 200, 15 );
			this.lblBackupPath.TabIndex = 9;
			this.lblBackupPath.Text = "Chemin de copie des fichiers d\'importation :";
			// 
			// tsPrincipal
			// 
			this.tsPrincipal.AutoSelectAttachedControl = true;
			this.tsPrincipal.Controls.Add( this.upImportUnit );
			this.tsPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
			this.tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsPrincipal.Location = new System.Drawing.Point( 0, 0 );
			this.tsPrincipal.Name = "tsPrincipal";
			this.tsPrincipal.SelectedTab = this.tiGeneral;
			this.tsPrincipal.SelectedTabFont = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Bold );
			this.tsPrincipal.ShowFocusRectangle = false;
			this.tsPrincipal.Size = new System.Drawing.Size( 439, 22 );
			this.tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007BackstageTab;
			this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tsPrincipal.TabIndex = 8;
			this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tsPrincipal.Tabs.Add( this.tiGeneral );
			this.tsPrincipal.Tabs.Add( this.tiBackup );
			this.tsPrincipal.CanReorderTabs = false;
			this.tsPrincipal.CloseButtonVisible = false;
			this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange( new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F )} );
			this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange( new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F )} );
			this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange( new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.White, 0F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F ),
            new DevComponents.DotNetBar.BackgroundColorBlend( System.Drawing.Color.FromArgb( ((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F )} );
			this.tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
			this.tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
			// 
			// upImportUnit
			// 
			this.upImportUnit.DataBindings.Add( new System.Windows.Forms.Binding( "SP_Unite", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
			this.upImportUnit.Location = new System.Drawing.Point( 189, 0 );
			this.upImportUnit.MaximumSize = new System.Drawing.Size( 250, 20 );
			this.upImportUnit.MinimumSize = new System.Drawing.Size( 250, 20 );
			this.upImportUnit.Name = "upImportUnit";
			this.upImportUnit.Size = new System.Drawing.Size( 250, 20 );
			this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
			this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
			this.upImportUnit.SP_UniteObject = 1;
			this.upImportUnit.TabIndex = 6;
			// 
			// tiGeneral
			// 
			this.tiGeneral.AttachedControl = this.pnlGeneral;
			this.tiGeneral.Name = "tiGeneral";
			this.tiGeneral.Text = "Général";
			// 
			// tiBackup
			// 
			this.tiBackup.AttachedControl = this.pnlBackup;
			this.tiBackup.Name = "tiBackup";
			this.tiBackup.Text = "Sauvegarde";
			this.tiBackup.Visible = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// FormImportOptions
			// 
			this.ClientSize = new System.Drawing.Size( 463, 247 );
			this.Name = "FormImportOptions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.pnlTabControl.ResumeLayout( false );
			this.pnlGeneral.ResumeLayout( false );
			this.pnlBackup.ResumeLayout( false );
			this.tsPrincipal.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout( false );

		}

		#endregion
	}
}
