/*
 * Lays out an options dialog with a single tab whose docked panel holds two controls: a unit
 * picker bound to UnitIndex through bsOptions, and a DSTV options control anchored below it.
 */
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Garvefen.Import
{
  public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
  {
    public FormImportOptions()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.bsOptions = new System.Windows.Forms.BindingSource( this.components );
      this.tsOptions = new DevComponents.DotNetBar.TabStrip();
      this.tiOptions = new DevComponents.DotNetBar.TabItem( this.components );
      this.pnlDstv = new DevComponents.DotNetBar.PanelEx();
      this.upImportUnit = new ElnoRa.UnitPicker();
      this.dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
      this.pnlDstv.SuspendLayout();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Location = new System.Drawing.Point(0,368);
      this.stateBar.Size = new System.Drawing.Size(502,42);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add( this.pnlDstv );
      this.pnlPrincipal.Controls.Add( this.tsOptions );
      this.pnlPrincipal.Size = new System.Drawing.Size(502,368);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left|DevComponents.DotNetBar.eBorderSide.Right|DevComponents.DotNetBar.eBorderSide.Top;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // bsOptions
      // 
      this.bsOptions.DataSource = typeof( Jalvavel.Interfaces.Plm.Garvefen.Import.ImportOptions );
      // 
      // tsOptions
      // 
      this.tsOptions.AutoSelectAttachedControl = true;
      this.tsOptions.CanReorderTabs = false;
      this.tsOptions.CloseButtonVisible = false;
      this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.tsOptions.ForeColor = System.Drawing.Color.Black;
      this.tsOptions.Location = new System.Drawing.Point(0,0);
      this.tsOptions.Name = "tsOptions";
      this.tsOptions.SelectedTab = this.tiOptions;
      this.tsOptions.SelectedTabFont = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Bold );
      this.tsOptions.Size = new System.Drawing.Size(502,27);
      this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
      this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
      this.tsOptions.TabIndex = 12;
      this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
      this.tsOptions.Tabs.Add( this.tiOptions );
      this.tsOptions.Text = "TabStrip1";
      // 
      // tiOptions
      // 
      this.tiOptions.AttachedControl = this.pnlDstv;
      this.tiOptions.Name = "tiOptions";
      this.tiOptions.Text = "Dstv";
      // 
      // pnlDstv
      // 
      this.pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
      this.pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.pnlDstv.Controls.Add( this.upImportUnit );
      this.pnlDstv.Controls.Add( this.dstvOptionsControl );
      this.pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
      this.pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDstv.Location = new System.Drawing.Point(0,27);
      this.pnlDstv.Name = "pnlDstv";
      this.pnlDstv.Size = new System.Drawing.Size(502,341);
      this.pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlDstv.Style.GradientAngle = 90;
      this.pnlDstv.TabIndex = 17;
      // 
      // upImportUnit
      // 
      this.upImportUnit.DataBindings.Add( new System.Windows.Forms.Binding( "UniteObject", this.bsOptions, "UnitIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
      this.upImportUnit.Location = new System.Drawing.Point(249,6);
      this.upImportUnit.MaximumSize = new System.Drawing.Size(250,20);
      this.upImportUnit.MinimumSize = new System.Drawing.Size(250,20);
      this.upImportUnit.Name = "upImportUnit";
      this.upImportUnit.Size = new System.Drawing.Size(250,20);
      this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Lineaire;
      this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Mm;
      this.upImportUnit.SP_UniteObject = 0;
      this.upImportUnit.TabIndex = 1;
      // 
      // dstvOptionsControl
      // 
      this.dstvOptionsControl.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
      this.dstvOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
      this.dstvOptionsControl.IsTransparent = true;
      this.dstvOptionsControl.Location = new System.Drawing.Point(0,44);
      this.dstvOptionsControl.MinimumSize = new System.Drawing.Size(270,70);
      this.dstvOptionsControl.Name = "dstvOptionsControl";
      this.dstvOptionsControl.Size = new System.Drawing.Size(502,312);
      this.dstvOptionsControl.TabIndex = 0;
      // 
      // FormImportOptions
      // 
      this.ClientSize = new System.Drawing.Size(502,410);
      this.HelpId = 164;
      this.Name = "FormImportOptions";
      this.ShowInTaskbar = false;
      this.Controls.SetChildIndex(this.stateBar,0);
      this.Controls.SetChildIndex(this.pnlPrincipal,0);
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout( false );
      ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
      this.pnlDstv.ResumeLayout( false );
      this.ResumeLayout( false );

    }

    internal ElnoRa.UnitPicker upImportUnit;
    internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl;
    /// <summary>
    /// Its DataSource starts as the ImportOptions type, and the picker binding writes back on each
    /// property change.
    /// </summary>
    internal System.Windows.Forms.BindingSource bsOptions;
    internal DevComponents.DotNetBar.TabStrip tsOptions;
    internal DevComponents.DotNetBar.TabItem tiOptions;
    private DevComponents.DotNetBar.PanelEx pnlDstv;
    private System.ComponentModel.IContainer components;
  }
}
