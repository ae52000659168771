/*
 * Sets up an export options form over an ExportOptions object. The constructor binds the object
 * and its sub-options to the form's controls, switches controls on or off by the GT250 radio
 * button, and builds the columns of the disk-mark and unloading grids. The disk-mark grid is bound
 * to a BindingList that wraps the wheel list. Its CellEndEdit handler copies each edited cell into
 * that wheel list and points WheelItems back at it. Load and the event hooks only defer to the
 * base manager.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Geka.Export;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// The options object is edited in place; its WheelItems property is reassigned in the
        /// constructor and again on every disk-mark edit.
        /// </summary>
        private ExportOptions _ExportOptions;
        /// <summary>
        /// Wheel list that the edit handler indexes by grid row; the rows line up because the
        /// grid's list wraps this same list.
        /// </summary>
        private BindingList<WheelItem> _bradavanWheels;
        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            _ExportOptions = options;
            Form.bsOptions.DataSource = options;
            Form.dstvSymmetriesExportOptions.Options = _ExportOptions.Export.Symmetries;
            Form.autoMarkProfileOptions.Options = _ExportOptions.AutoMarkOptions;
            Form.nibblingOptionControl.Options = _ExportOptions.NibblingOptions;
            Form.tsOptions.SelectedTab = Form.tiGeneral;
            // rbGT250.Checked is read once here, after binding, and this class adds no handler
            // that re-runs these toggles. GT250 enables the cutting and saw controls and hides the
            // nibbling and unloading tabs; the other mode does the reverse.
            Form.tbCuttingTechnoVal.Enabled = Form.rbGT250.Checked;
            Form.cbShear.Enabled = Form.rbGT250.Checked;
            Form.cbAuto.Enabled = Form.rbGT250.Checked;
            Form.cbSaw.Enabled = Form.rbGT250.Checked;
            Form.sptbGcodeSaw.Enabled = Form.rbGT250.Checked;
            Form.sptbPcodeSaw.Enabled = Form.rbGT250.Checked;
            Form.tiNibbling.Visible = !Form.rbGT250.Checked;
            Form.tiUnloading.Visible = !Form.rbGT250.Checked;
            Form.gpDisk.Enabled = !Form.rbGT250.Checked;
            // Both group titles are picked by the same mode and passed through Traduction.TradWord
            // before display.
            Form.gpXPunching.Text = Form.rbGT250.Checked ? Traduction.TradWord("In Tool Selection") : Traduction.TradWord("In stock cutting list");
            Form.gpPunchingDevice.Text = Form.rbGT250.Checked ? Traduction.TradWord("In Tool Selection") : Traduction.TradWord("In stock cutting list");
            // Columns are added by hand, so their order fixes the indexes the CellEndEdit handler
            // tests: 0 is Character and 1 is Index.
            Form.spdgvDiskMark.AutoGenerateColumns = false;
            SP_TextBoxDataGridViewColumn lCol;
            lCol = SP_DataGridViewColumn.AddSPTextBoxColumn("", "", false);
            // Upper casing together with MaxLength 1 keeps each mark to a single capital
            // character.
            lCol.CharacterCasing = CharacterCasing.Upper;
            lCol.HeaderText = Traduction.TradWord("Caractère");
            lCol.DataPropertyName = "Character";
            lCol.MaxLength = 1;
            Form.spdgvDiskMark.Columns.Add(lCol);
            IntegerInputColumn lColInt;
            lColInt = SP_DataGridViewColumn.AddIntegerInputColumn("", "", false);
            lColInt.HeaderText = Traduction.TradWord("Nb fois");
            lColInt.DataPropertyName = "Index";
            Form.spdgvDiskMark.Columns.Add(lColInt);
            // The wheel table starts from the WheelItems the options hold, or from the default list
            // when they hold none.
            _bradavanWheels = _ExportOptions.WheelItems;
            if (_bradavanWheels == null || _bradavanWheels.Count == 0)
                _bradavanWheels = WheelItem.LoadDefaultWheelList();
            _ExportOptions.WheelItems = _bradavanWheels;
            // The BindingList constructor wraps the given list rather than copying it, so the grid
            // and _bradavanWheels share the same list and the same WheelItem objects.
            BindingList<WheelItem> _bradavanWheelsCopy = new BindingList<WheelItem>(_bradavanWheels);
            _ExportOptions.WheelItems = _bradavanWheelsCopy;
            Form.spdgvDiskMark.DataSource = _ExportOptions.WheelItems;
            // Subscribed here rather than in HandleEvents, so UnhandleEvents in this class does
            // not detach it.
            Form.spdgvDiskMark.CellEndEdit += SpdgvDiskMark_CellEndEdit;

            SPTextBoxMesureColumn lColMesure;
            lColMesure = SP_DataGridViewColumn.AddTextBoxMesureColumn("", "", false);
            // Heights are shown and entered in the unit taken from Param.Unite.
            lColMesure.Unite = Param.Unite;
            lColMesure.HeaderText = Traduction.TradWord("Hauteur");
            lColMesure.DataPropertyName = "UnloadHeight";
            Form.spdgvUnloading.Columns.Add(lColMesure);

            IntegerInputColumn lColHeightStop;
            lColHeightStop = SP_DataGridViewColumn.AddIntegerInputColumn("", "", false);
            lColHeightStop.HeaderText = Traduction.TradWord("Hauteur à l'arrêt");
            lColHeightStop.DataPropertyName = "UnloadStopHeight";
            Form.spdgvUnloading.Columns.Add(lColHeightStop);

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

        private void SpdgvDiskMark_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Convert maps a null cell to an empty string or to 0. For example, a value of 3 in
            // row 2's second column sets Index to 3 on the third wheel, while non-numeric text
            // makes Convert.ToInt32 throw.
            if (e.ColumnIndex ==0)
            {
                _bradavanWheels[e.RowIndex].Character = Convert.ToString(Form.spdgvDiskMark.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
            else if (e.ColumnIndex == 1)
            {
                _bradavanWheels[e.RowIndex].Index = Convert.ToInt32(Form.spdgvDiskMark.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
            // After each edit, WheelItems points at _bradavanWheels itself, no longer at the
            // wrapper the grid is bound to.
            _ExportOptions.WheelItems = _bradavanWheels;
        }
    }
}
