/*
 * Links an ExportOptions object to the export options form and keeps the palletising path box in
 * step with it. The constructor points the form's two binding sources at the options and their
 * RensarenOptions, then sets the box's bindings. After that, each ProgramSubDirGroupChanged event
 * raised by the options rebuilds those bindings. HandleEvents and UnhandleEvents attach and detach
 * that handler.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.PlateNesting.Export;

/// <summary>
/// The logic of the export options editing form
/// </summary>
public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
{
    private ExportOptions _options;

    /// <summary>
    /// Builder
    /// </summary>
    /// <param name="options">Export options</param>
    /// <param name="isReadOnly">Read only option</param>
    public FormExportOptionsManager(ExportOptions options, bool isReadOnly) : base(isReadOnly)
    {
        _options = options;
        Form.bsOptions.DataSource = _options;
        Form.bsOptionsRensaren.DataSource = _options.RensarenOptions;
        SetTradControlException(new object[] { Form.chkTandem, Form.chkPNI });
        // This call must come after _options is assigned, because it reads the options' flag and
        // paths.
        SetPalettizingDefinitionBinding();
    }

    /// <summary>
    /// Processes the change of the options and refreshes the palettizing definition.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event parameters</param>
    private void OnPalettizingEnableClick(object sender, EventArgs e)
    {
        SetPalettizingDefinitionBinding();
    }

    private void SetPalettizingDefinitionBinding()
    {
        // Clearing first stops repeated calls from adding a second binding for the same property,
        // which WinForms rejects with an exception.
        Form.tbExportPalettisation.DataBindings.Clear();
        if (_options.IsPalettisingExportPathEnabled)
        {
            Form.tbExportPalettisation.DataBindings.Add("Text", Form.bsOptions, nameof(ExportOptions.PalettisingExportPath), true, DataSourceUpdateMode.OnPropertyChanged);
            Form.tbExportPalettisation.DataBindings.Add("Enabled", Form.bsOptions, nameof(ExportOptions.IsPalettisingExportPathEnabled), true, DataSourceUpdateMode.OnPropertyChanged);
            Form.tbExportPalettisation.Text = _options.PalettisingExportPath;
        }
        else
        {
            Form.tbExportPalettisation.Enabled = false;
            // When palletising is disabled, the box is unbound and shows TandemExportPath with
            // \BROL appended, so a path P becomes P\BROL. This text is not written back to the
            // options.
            Form.tbExportPalettisation.Text = _options.TandemExportPath + @"\BROL";
        }
    }

    /// <inheritdoc />
    protected override void HandleEvents()
    {
        base.HandleEvents();
        _options.ProgramSubDirGroupChanged += OnPalettizingEnableClick;
    }

    /// <inheritdoc />
    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        _options.ProgramSubDirGroupChanged -= OnPalettizingEnableClick;
    }
}
