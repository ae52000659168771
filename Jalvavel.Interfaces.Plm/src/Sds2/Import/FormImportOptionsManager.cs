/*
 * Connects a FormImportOptions dialog to one ImportOptions instance and loads or saves CAD
 * parameters around it. The constructor points the binding source and the DSTV control at that
 * instance, so edits in the form write into it. On Load, and again on a verified Accept, the macro
 * and analysis parameter controls load or save, but only if the form contains CAD params.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Sds2.Import;

public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
{
    private ImportOptions fImportOptions;
    public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
    {
        CadParamsHelper<FormImportOptions>.UpdateForm(Form);

        fImportOptions = options;
        Form.bsOptions.DataSource = fImportOptions;
        // The unit can only be chosen when Param.UniteDefaut is false; otherwise the picker stays
        // read-only.
        Form.upImportUnit.Enabled = !Param.UniteDefaut;
        Form.dstvOptionsControl.DstvOptions = fImportOptions.Dstv;
        Form.tsOptions.SelectedTab = Form.tiOptions;
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();
        Form.Load += OnFormLoad;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        // Mirrors HandleEvents so Load is never subscribed twice.
        Form.Load -= OnFormLoad;
    }

    protected override void Accept()
    {
        // If Verify returns false, nothing is saved and base.Accept is skipped, so the dialog
        // stays open.
        if (Verify())
        {
            if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
            {
                CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
                CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
            }

            base.Accept();
        }
    }

    /// <summary>
    /// Always passes here; a subclass overrides it to block acceptance.
    /// </summary>
    protected virtual bool Verify()
    {
        return true;
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form))
        {
            CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).LoadParams();
            CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).LoadParams();
        }
    }
}
