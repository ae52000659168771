/*
 * Prepares an options form for editing an ExportOptions instance in place. The constructor binds
 * the instance to the form's binding source, hands its symmetry and auto-mark sub-options to their
 * child controls, fills an empty times list with defaults and adds the times grid's three text
 * columns; the other overrides only defer to the base manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export;

public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
{
    ExportOptions Options;

    public FormExportOptionsManager(ExportOptions options, Boolean readOnly) : base(readOnly)
    {
        Options = options;

        Form.tsOptions.SelectedTab = form.tiGeneral;
        Form.bsOptions.DataSource = options;

        Form.symmetriesExportControl.Options = Options.Export.Symmetries;
        Form.autoMarkProfileOptions.Options = Options.AutoMarkOptions;
        // A null or empty list gets five default entries, while a list that already has entries is
        // left as it is.
        if (Options.Temps == null || Options.Temps.Count == 0)
        {
            Options.Temps = new List<Times>() { new Times(9, 4, 5), new Times(15, 6, 15), new Times(25, 7, 26), new Times(35, 8, 35), new Times(45, 9, 10) };
        }
        SP_TextBoxDataGridViewColumn dgcText1 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
        dgcText1.CharacterCasing = CharacterCasing.Upper;
        // The header text matches DataPropertyName, so the column binds to a data field with
        // exactly this name.
        dgcText1.HeaderText = "Desde [mm]";
        dgcText1.DataPropertyName = "Desde [mm]";
        Form.spdgvTimes.Columns.Add(dgcText1);
        SP_TextBoxDataGridViewColumn dgcText2 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
        dgcText2.CharacterCasing = CharacterCasing.Upper;
        dgcText2.HeaderText = "Taladrinas/min";
        dgcText2.DataPropertyName = "Taladrinas/min";
        Form.spdgvTimes.Columns.Add(dgcText2);
        SP_TextBoxDataGridViewColumn dgcText3 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
        dgcText3.CharacterCasing = CharacterCasing.Upper;
        dgcText3.HeaderText = "Resolución [mm/ms]";
        dgcText3.DataPropertyName = "Resolución [mm/ms]";
        Form.spdgvTimes.Columns.Add(dgcText3);
    }

    public override void Load()
    {
        base.Load();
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
