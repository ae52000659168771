/*
 * Connects a FormExportOptions window to one ExportOptions object. The constructor points each
 * tab's binding source at the matching part of the options, and the event hooks wire the header
 * tab's reset button to reload the default header rows.
 */
using ValvoNia.Cad.Autocad.Export;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Export
{
  public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
  {
    private ExportOptions options;

    public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
      : base(isReadOnly)
    {
      this.options = options;
      this.Form.autocadFileExportOptionsControl.bsExportOptions.DataSource = (object) this.options;
      this.Form.autocadExportOptionsControl.bsOptions.DataSource = (object) this.options.AutocadExportOptions;
      this.Form.autocadExportToolingOptionsControl.bsOptions.DataSource = (object) this.options.AutocadExportOptions;
      this.Form.autocadLayerOptionControl.Toolings = this.options.AutocadExportOptions.Toolings;
      this.Form.autocadHeaderOptionControl.bsOptions.DataSource = (object) this.options.AutocadExportOptions.HeaderOptions;
      this.Form.tappingOptionControl.bsTappingOptions.DataSource = (object) this.options.AutocadExportOptions.TappingOptions;
      // Opens on the Files tab, overriding the Tapping tab that the designer selects.
      this.Form.tabStrip1.SelectedTab = this.Form.tiGeneral;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
      this.Form.autocadHeaderOptionControl.OnBtnResetClick += new System.EventHandler(this.AutocadHeaderOptionControl_OnBtnResetClick);
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      this.Form.autocadHeaderOptionControl.OnBtnResetClick -= new System.EventHandler(this.AutocadHeaderOptionControl_OnBtnResetClick);
    }

    /// <summary>
    /// LoadHeader refills the same HeaderOptions object in place, so the header control's binding
    /// source, set in the constructor, keeps pointing at the refreshed table.
    /// </summary>
    private void AutocadHeaderOptionControl_OnBtnResetClick(object sender, System.EventArgs e) => this.options.LoadHeader();
  }
}
