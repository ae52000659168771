using DevComponents.DotNetBar;
using ElnoRa.Data.Cad.Autocad;
using ElnoRa.Data.Cad.Autocad.Export;
using ValvoNia.UI.Cad.Controls.Tapping;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Autocad2D.Export.FormOption;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Export
{
  public class FormExportOptions : FormBaseExportOptions
  {
    private IContainer components;
    internal BindingSource bsOptions;
    internal TabStrip tabStrip1;
    internal TabItem tiGeneral;
    internal AutocadFileExportOptionsControl autocadFileExportOptionsControl;
    internal TabItem tiLayers;
    internal TabItem tiToolings;
    internal AutocadExportToolingOptionsControl autocadExportToolingOptionsControl;
    internal AutocadLayerOptionControl autocadLayerOptionControl;
    internal AutocadHeaderOptionControl autocadHeaderOptionControl;
    private TabItem tabItem1;
    internal ValvoNia.UI.Cad.Controls.Tapping.TappingOptionControl tappingOptionControl;
    internal TabItem tiTapping;
    private PanelEx panel1;
    internal AutocadExportOptionsControl autocadExportOptionsControl;

    public FormExportOptions() => this.InitializeComponent();

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.tabStrip1 = new TabStrip();
      this.tiGeneral = new TabItem(this.components);
      this.panel1 = new PanelEx();
      this.autocadExportOptionsControl = new AutocadExportOptionsControl();
      this.autocadFileExportOptionsControl = new AutocadFileExportOptionsControl();
      this.tiToolings = new TabItem(this.components);
      this.autocadExportToolingOptionsControl = new AutocadExportToolingOptionsControl();
      this.tiLayers = new TabItem(this.components);
      this.autocadLayerOptionControl = new AutocadLayerOptionControl();
      this.tabItem1 = new TabItem(this.components);
      this.autocadHeaderOptionControl = new AutocadHeaderOptionControl();
      this.bsOptions = new BindingSource(this.components);
      this.tappingOptionControl = new TappingOptionControl();
      this.tiTapping = new TabItem(this.components);
      this.stateBar.BeginInit();
      this.pnlPrincipal.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.bsOptions).BeginInit();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Location = new Point(0, 261);
      this.stateBar.Size = new Size(660, 42);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add((Control) this.tappingOptionControl);
      this.pnlPrincipal.Controls.Add((Control) this.panel1);
      this.pnlPrincipal.Controls.Add((Control) this.autocadHeaderOptionControl);
      this.pnlPrincipal.Controls.Add((Control) this.autocadLayerOptionControl);
      this.pnlPrincipal.Controls.Add((Control) this.autocadExportToolingOptionsControl);
      this.pnlPrincipal.Controls.Add((Control) this.tabStrip1);
      this.pnlPrincipal.Size = new Size(660, 261);
      this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // tabStrip1
      // 
      this.tabStrip1.AutoSelectAttachedControl = true;
      this.tabStrip1.CanReorderTabs = true;
      this.tabStrip1.CloseButtonVisible = true;
      this.tabStrip1.Cursor = Cursors.Default;
      this.tabStrip1.Dock = DockStyle.Top;
      this.tabStrip1.ForeColor = Color.Black;
      this.tabStrip1.Location = new Point(0, 0);
      this.tabStrip1.Name = "tabStrip1";
      this.tabStrip1.SelectedTab = this.tiTapping;
      this.tabStrip1.Size = new Size(660, 23);
      this.tabStrip1.Style = (eTabStripStyle) 11;
      this.tabStrip1.TabAlignment = eTabStripAlignment.Left;
      this.tabStrip1.TabIndex = 0;
      this.tabStrip1.Tabs.Add(this.tiGeneral);
      this.tabStrip1.Tabs.Add(this.tiToolings);
      this.tabStrip1.Tabs.Add(this.tiLayers);
      this.tabStrip1.Tabs.Add(this.tabItem1);
      this.tabStrip1.Tabs.Add(this.tiTapping);
      this.tabStrip1.Text = "tabStrip1";
      // 
      // tiGeneral
      // 
      this.tiGeneral.AttachedControl = (Control) this.panel1;
      this.tiGeneral.Name = "tiGeneral";
      this.tiGeneral.Text = "Files";
      // 
      // panel1
      // 
      this.panel1.CanvasColor = SystemColors.Control;
      this.panel1.ColorSchemeStyle = (eDotNetBarStyle) 9;
      this.panel1.Controls.Add((Control) this.autocadExportOptionsControl);
      this.panel1.Controls.Add((Control) this.autocadFileExportOptionsControl);
      this.panel1.DisabledBackColor = Color.Empty;
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new Point(0, 23);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(660, 238);
      this.panel1.Style.Alignment = StringAlignment.Center;
      this.panel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panel1.Style.Border = eBorderType.SingleLine;
      this.panel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panel1.Style.GradientAngle = 90;
      this.panel1.TabIndex = 23;
      // 
      // autocadExportOptionsControl
      // 
      this.autocadExportOptionsControl.Location = new Point(327, 20);
      this.autocadExportOptionsControl.Name = "autocadExportOptionsControl";
      this.autocadExportOptionsControl.Size = new Size(329, 202);
      this.autocadExportOptionsControl.TabIndex = 23;
      // 
      // autocadFileExportOptionsControl
      // 
      this.autocadFileExportOptionsControl.Location = new Point(3, 6);
      this.autocadFileExportOptionsControl.Name = "autocadFileExportOptionsControl";
      this.autocadFileExportOptionsControl.Size = new Size(318, 216);
      this.autocadFileExportOptionsControl.TabIndex = 21;
      // 
      // tiToolings
      // 
      this.tiToolings.AttachedControl = (Control) this.autocadExportToolingOptionsControl;
      this.tiToolings.Name = "tiToolings";
      this.tiToolings.Text = "Toolings";
      // 
      // autocadExportToolingOptionsControl
      // 
      this.autocadExportToolingOptionsControl.Dock = DockStyle.Fill;
      this.autocadExportToolingOptionsControl.Location = new Point(0, 23);
      this.autocadExportToolingOptionsControl.Name = "autocadExportToolingOptionsControl";
      this.autocadExportToolingOptionsControl.Size = new Size(660, 238);
      this.autocadExportToolingOptionsControl.TabIndex = 20;
      // 
      // tiLayers
      // 
      this.tiLayers.AttachedControl = (Control) this.autocadLayerOptionControl;
      this.tiLayers.Name = "tiLayers";
      this.tiLayers.Text = "Layers";
      // 
      // autocadLayerOptionControl
      // 
      this.autocadLayerOptionControl.Dock = DockStyle.Fill;
      this.autocadLayerOptionControl.ExportMode = true;
      this.autocadLayerOptionControl.Location = new Point(0, 23);
      this.autocadLayerOptionControl.Name = "autocadLayerOptionControl";
      this.autocadLayerOptionControl.Size = new Size(660, 238);
      this.autocadLayerOptionControl.TabIndex = 21;
      this.autocadLayerOptionControl.Toolings = (ValvoNia.Base.Collections.SortableBindingList<ValvoNia.Cad.Autocad.ToolingOption>) null;
      // 
      // tabItem1
      // 
      this.tabItem1.AttachedControl = (Control) this.autocadHeaderOptionControl;
      this.tabItem1.Name = "tabItem1";
      this.tabItem1.Text = "Header";
      // 
      // autocadHeaderOptionControl
      // 
      this.autocadHeaderOptionControl.Dock = DockStyle.Fill;
      this.autocadHeaderOptionControl.Location = new Point(0, 23);
      this.autocadHeaderOptionControl.Name = "autocadHeaderOptionControl";
      this.autocadHeaderOptionControl.Size = new Size(660, 238);
      this.autocadHeaderOptionControl.TabIndex = 22;
      // 
      // tiTapping
      // 
      this.tiTapping.AttachedControl = (Control) this.tappingOptionControl;
      this.tiTapping.Name = "tiTapping";
      this.tiTapping.Text = "Tapping";
      // 
      // tappingOptionControl
      // 
      this.tappingOptionControl.Dock = DockStyle.Fill;
      this.tappingOptionControl.Location = new Point(0, 23);
      this.tappingOptionControl.Name = "tappingOptionControl";
      this.tappingOptionControl.Size = new Size(660, 238);
      this.tappingOptionControl.TabIndex = 27;
      // 
      // FormExportOptions
      // 
      this.ClientSize = new Size(660, 303);
      this.Name = "FormAutocadExportOptions";
      this.Controls.SetChildIndex((Control) this.stateBar, 0);
      this.Controls.SetChildIndex((Control) this.pnlPrincipal, 0);
      this.stateBar.EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.bsOptions).EndInit();
      this.ResumeLayout(false);
    }
  }
}
