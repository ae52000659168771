/*
 * Hands an export options object to the options form, with each section of it going to its own
 * editor control, and on close reloads the macro and analysis parameters if the form has CAD
 * parameter controls.
 */
using System;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
  public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
  {
    private ExportOptions _options;

    public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
    {
      _options = options;
      Form.bsOptions.DataSource = _options;
      Form.elrarelFileOptionsControl.Options = _options.Export.File;
      Form.nibblingOptionControl.Options = _options.NibblingOptions;
      Form.autoMarkProfileOptions.Options = _options.AutoMarkOptions;
      Form.elrarelProfilsExportOptions.Options = _options.Export.Profile;
      Form.elrarelSlotsOptionsControl.Options = _options.Export.Slots;
      // The close handler is attached once, when the manager is built.
      Form.FormClosed += FormExportOptionsManager_FormClosed;
    }

    private void FormExportOptionsManager_FormClosed(object sender, EventArgs e)
    {
      // Both lookups below run only after this check succeeds.
      if (CadParamsHelper<FormExportOptions>.ContainsCadParams(Form))
      {
        CadParamsHelper<FormExportOptions>.GetMacroParamsControl(Form).LoadParams();
        CadParamsHelper<FormExportOptions>.GetAnalysisParamsControl(Form).LoadParams();
      }
    }
  }
}
