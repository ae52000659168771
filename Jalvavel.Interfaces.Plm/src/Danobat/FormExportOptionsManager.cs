/*
 * Binds an export options object to its editing form and sets up the grids that show cutting and
 * tool rows. The constructor hands the `readOnly` flag to the base manager, then gives the same
 * options instance to the binding source and to the symmetries and auto-mark sub-controls. It also
 * fills the machine and unit combo boxes and adds text columns to the cutting and tools grids. The
 * load and event overrides only call the base class.
 */
using ValvoNia.Base;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using Jalvavel.Forms.Data.Link;
using System;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// This is the same instance given to `bsOptions` and to the sub-controls, so all of them
        /// work on one options object.
        /// </summary>
        ExportOptions exportOptions;
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
            this.exportOptions = options;
            Form.bsOptions.DataSource = options;
            Form.symmetriesExportControl.Options = exportOptions.Export.Symmetries;
            Form.autoMarkProfileOptions.Options = exportOptions.AutoMarkOptions;
            // The cutting tab is shown only when the machine is not `Mach.N`. This is checked once
            // here, and nothing in this class changes it when `cbMachine` later takes another
            // value.
            Form.tiCutting.Visible = exportOptions.Machine != Mach.N;
            // `DataSource` must be set before `SelectedItem`, because `SelectedItem` can only pick
            // a value that is already in the list. The boxed current enum value equals its entry
            // in the list, so that entry gets selected.
            Form.cbMachine.DataSource = Enum.GetValues(typeof(Mach));
            Form.cbMachine.SelectedItem = exportOptions.Machine;
            Form.cbUnit.DataSource = Enum.GetValues(typeof(Unit));
            Form.cbUnit.SelectedItem = exportOptions.Unite;

            // Each column follows the same steps. It is created empty, its text is forced to upper
            // case, and its header is set. Its `DataPropertyName` must match a property name on
            // the row objects exactly, since binding is done by name; a misspelt name leaves the
            // column blank.
            SP_TextBoxDataGridViewColumn tc_d;
            tc_d = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_d.CharacterCasing = CharacterCasing.Upper;
            tc_d.HeaderText = Traduction.TradWord("Diametre");
            tc_d.DataPropertyName = "Diameter";
            // Columns appear in the grid in the order they are added.
            Form.spdgvCutting.Columns.Add(tc_d);
            SP_TextBoxDataGridViewColumn tc_mn;
            tc_mn = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_mn.CharacterCasing = CharacterCasing.Upper;
            tc_mn.HeaderText = Traduction.TradWord("Machinist");
            tc_mn.DataPropertyName = "MachinistName";
            Form.spdgvCutting.Columns.Add(tc_mn);
            SP_TextBoxDataGridViewColumn tc_co;
            tc_co = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_co.CharacterCasing = CharacterCasing.Upper;
            // Some headers here are literal text and are not passed through `Traduction.TradWord`.
            tc_co.HeaderText = "Commentaire";
            tc_co.DataPropertyName = "Commentaire";
            Form.spdgvCutting.Columns.Add(tc_co);
            SP_TextBoxDataGridViewColumn tc_all;
            tc_all = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_all.CharacterCasing = CharacterCasing.Upper;
            tc_all.HeaderText = "AllSizes";
            tc_all.DataPropertyName = "AllSizes";
            Form.spdgvCutting.Columns.Add(tc_all);
            SP_TextBoxDataGridViewColumn tc_rp;
            tc_rp = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_rp.CharacterCasing = CharacterCasing.Upper;
            tc_rp.HeaderText = "RightProfile";
            tc_rp.DataPropertyName = "RightProfile";
            Form.spdgvCutting.Columns.Add(tc_rp);
            SP_TextBoxDataGridViewColumn tc_lp;
            tc_lp = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_lp.CharacterCasing = CharacterCasing.Upper;
            tc_lp.HeaderText = "LeftProfile";
            tc_lp.DataPropertyName = "LeftProfile";
            Form.spdgvCutting.Columns.Add(tc_lp);
            SP_TextBoxDataGridViewColumn tc_p3;
            tc_p3 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_p3.CharacterCasing = CharacterCasing.Upper;
            tc_p3.HeaderText = "RightProfile2";
            tc_p3.DataPropertyName = "RightProfile2";
            Form.spdgvCutting.Columns.Add(tc_p3);
            SP_TextBoxDataGridViewColumn tc_p4;
            tc_p4 = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tc_p4.CharacterCasing = CharacterCasing.Upper;
            tc_p4.HeaderText = "LeftProfile2";
            tc_p4.DataPropertyName = "LeftProfile2";
            Form.spdgvCutting.Columns.Add(tc_p4);
            // Tools
            SP_TextBoxDataGridViewColumn tt_tpn;
            // The tools grid gets three columns. Its first two headers join a translated word to a
            // fixed suffix, so "Tool" becomes its translation followed by "PartNumber".
            tt_tpn = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tt_tpn.CharacterCasing = CharacterCasing.Upper;
            tt_tpn.HeaderText = Traduction.TradWord("Tool")+"PartNumber";
            tt_tpn.DataPropertyName = "ToolPartNumber";
            Form.spdgvTools.Columns.Add(tt_tpn);
            SP_TextBoxDataGridViewColumn tt_mn;
            tt_mn = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tt_mn.CharacterCasing = CharacterCasing.Upper;
            tt_mn.HeaderText = Traduction.TradWord("Machinist")+"Name";
            tt_mn.DataPropertyName = "MachinistName";
            Form.spdgvTools.Columns.Add(tt_mn);
            SP_TextBoxDataGridViewColumn tt_d;
            tt_d = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            tt_d.CharacterCasing = CharacterCasing.Upper;
            tt_d.HeaderText = Traduction.TradWord("Diameter");
            tt_d.DataPropertyName = "Diameter";
            Form.spdgvTools.Columns.Add(tt_d);
        }

        /// <summary>
        /// Adds nothing to the base loading step.
        /// </summary>
        public override void Load()
        {
            base.Load();
        }


        /// <summary>
        /// Any handler added here should also be removed in `UnhandleEvents` so that the two stay
        /// balanced.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            // Only calls the base, matching `HandleEvents`.
            base.UnhandleEvents();
        }
    }
}
