/*
 * Links a FormExportOptions to one ExportOptions instance and passes the read-only flag to the
 * base manager. The constructor enlarges the fonts of the three fields, keeps the path box
 * disabled, then binds the options. The event hooks only defer to the base class.
 */
using ValvoNia.UI;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.WA.PlateNesting.Export
{
  public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
  {
    private ExportOptions _options;

    public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
      : base(isReadOnly)
    {
      this._options = options;
      this.Form.tbBloc.FontManager.Mode = FontSizeMode.Large;
      this.Form.tbCast.FontManager.Mode = FontSizeMode.Large;
      this.Form.tbExportPath2.FontManager.Mode = FontSizeMode.Large;
      this.Form.tbExportPath2.Enabled = false;
      // Replacing the design-time type with this instance lets validated edits in the Bloc and
      // Cast fields write straight into it.
      this.Form.bsOptions.DataSource = (object) this._options;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
    }
  }
}
