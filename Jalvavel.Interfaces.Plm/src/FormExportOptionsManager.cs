/*
 * Sets up the export options dialog. The constructor binds the form's binding source to the given
 * ExportOptions and builds the grid columns for the tool, station and tapping lists. It then
 * passes nested option objects to the sub-option controls and shows or enables tabs from flags on
 * those options. AddToolListColumns puts nine columns on dgvToolList and one on dgvStationList,
 * and AddTappingListColumns puts three on dgvTappingList. Each column reaches the bound data
 * through its DataPropertyName, and most header texts pass through Traduction.TradWord.
 */
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm
{
    namespace Telsazo
    {
        namespace Export
        {
            /// <summary>
            /// Manages a FormExportOptions form through FormBaseOptionsManager, which receives the
            /// read-only flag; this class only adds export-specific binding, grid columns and tab
            /// setup.
            /// </summary>
            public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
            {
                /// <summary>
                /// The options instance being edited; the binding source and the sub-option
                /// controls all work on this same object rather than on copies made here.
                /// </summary>
                private ExportOptions exportOptions;
                /// <summary>
                /// The steps run in order: bind the data, build the columns, select the tooling
                /// tab, wire the sub-controls, then apply the visibility flags; options must be
                /// non-null because its members are read straight away.
                /// </summary>
                public FormExportOptionsManager(ExportOptions options, bool isReadOnly) :
                    base(isReadOnly)
                {
                    exportOptions = options;

                    // The data source is set before the columns exist, so each column picks up its
                    // DataPropertyName binding as it is added to a grid afterwards.
                    this.Form.bsOptions.DataSource = this.exportOptions;
                    AddToolListColumns();
                    AddTappingListColumns();

                    // Selects the tooling tab so the dialog opens on it, whatever tab the designer
                    // left selected.
                    this.Form.tsOptions.SelectedTab = this.Form.tbToolings;

                    // The sub-option controls get the nested objects of exportOptions itself, so edits made
                    // there land in the same options being exported.
                    this.Form.dstvSymmetriesExportOptions.Options = exportOptions.Export.Symmetries;
                    this.Form.autoMarkProfileOptions.Options = exportOptions.AutoMarkOptions;
                    this.Form.nibblingOptionControl.Options = exportOptions.NibblingOptions;

                    // Each tooling tab is shown only when its flag on the options is true; the
                    // values are read once here, when the manager is built.
                    this.Form.tiScribing.Visible = exportOptions.ScribingTooling;
                    this.Form.tiMarquage.Visible = exportOptions.MarkTooling;
                    // tiMarquage and tiMarquageAuto share the MarkTooling flag, so they are always
                    // shown or hidden together.
                    this.Form.tiMarquageAuto.Visible = exportOptions.MarkTooling;
                    this.Form.tiPercage.Visible = exportOptions.DrillTooling;
                    this.Form.tiFraisage.Visible = exportOptions.MillTooling;
                    this.Form.tiMacro.Visible = exportOptions.CopeTooling;

                    // The material tab stays disabled unless MaterialAlways is true.
                    this.Form.tbMaterial.Enabled = exportOptions.MaterialAlways;
                }
                #region Private
                /// <summary>
                /// Adds the columns to dgvToolList in display order, from the image column through
                /// the second length column, and ends by adding the station column to
                /// dgvStationList instead.
                /// </summary>
                private void AddToolListColumns()
                {
                    ValvoNia.Base.TradComboList<ValvoNia.Base.TradComboListItem> comboItems; 
                    DataGridViewComboBoxColumn comboColumn; 
                    ElnoRa.SP_TextBoxDataGridViewColumn textColumn; 
                    ElnoRa.SPTextBoxMesureColumn measureColumn; 
                    ElnoRa.SP_TextBoxDataGridViewColumn secondTextColumn; 
                    ElnoRa.DoubleInputColumn doubleColumn, secondDoubleColumn; 
                    ElnoRa.SPTextBoxMesureColumn firstLengthColumn, secondLengthColumn, stationColumn; 
                    // This is the only column created with new; every other column comes from a
                    // factory method on SP_DataGridViewColumn.
                    ElnoRa.SP_ImageColumn imageColumn = new ElnoRa.SP_ImageColumn();

                    // The image column and the combo column further down use the same
                    // DataPropertyName, so both render the same underlying value, one as an image
                    // and one as a selectable item.
                    imageColumn.DataPropertyName = ih.ffq(78673);
                    imageColumn.TypeColumn = ElnoRa.SP_ImageColumnType.Inspection;

                    this.form.dgvToolList.Columns.Add(imageColumn);

                    // The combo list maps the integer keys 0 to 8 to display texts; the keys are
                    // what get stored in the bound property, so their order and values must match
                    // that property's expected range.
                    comboItems = new ValvoNia.Base.TradComboList<ValvoNia.Base.TradComboListItem>();
                    comboItems.AddNewItem(0, ih.ffq(78750));
                    comboItems.AddNewItem(1, ih.ffq(78771));
                    comboItems.AddNewItem(2, ih.ffq(78418));
                    comboItems.AddNewItem(3, ih.ffq(78447));
                    comboItems.AddNewItem(4, ih.ffq(78450));
                    comboItems.AddNewItem(5, ih.ffq(78699));
                    comboItems.AddNewItem(6, ih.ffq(78697));
                    comboItems.AddNewItem(7, ih.ffq(78703));
                    comboItems.AddNewItem(8, ih.ffq(78003));
                    // Built with a drop-down button display style; the width, binding and
                    // translated header are set after the factory call.
                    comboColumn = ElnoRa.SP_DataGridViewColumn.AddTradComboBoxColumn(ih.ffq(78011), ih.ffq(78656), comboItems, DataGridViewComboBoxDisplayStyle.DropDownButton);
                    comboColumn.Width = 80;
                    comboColumn.DataPropertyName = ih.ffq(78673);
                    comboColumn.HeaderText = Traduction.TradWord(ih.ffq(78711));

                    this.form.dgvToolList.Columns.Add(comboColumn);

                    textColumn = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(ih.ffq(78792), ih.ffq(78656));
                    textColumn.Width = 70;
                    textColumn.HeaderText = Traduction.TradWord(ih.ffq(78811));
                    textColumn.DataPropertyName = ih.ffq(78633);
                    // Forces upper case on whatever the user types into this column.
                    textColumn.CharacterCasing = CharacterCasing.Upper;

                    this.form.dgvToolList.Columns.Add(textColumn);

                    // Measure columns take the unit from Param.Unite and the Length measurement
                    // type, so their values are shown and entered in the current unit setting.
                    measureColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(78351), Traduction.TradWord(ih.ffq(78379)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    measureColumn.Width = 70;
                    // VideSiZero is turned off here, as it is on the station column and the three
                    // tapping columns, but it is left at its default on the two length columns
                    // below.
                    measureColumn.VideSiZero = false;
                    measureColumn.DataPropertyName = ih.ffq(78717);
                    measureColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    this.form.dgvToolList.Columns.Add(measureColumn);

                    secondTextColumn = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(ih.ffq(78399), ih.ffq(78656));
                    secondTextColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    secondTextColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    secondTextColumn.HeaderText = Traduction.TradWord(ih.ffq(77990));
                    secondTextColumn.DataPropertyName = ih.ffq(77995);

                    this.form.dgvToolList.Columns.Add(secondTextColumn);

                    // Created as NotSortable, but the next lines switch it to automatic sorting,
                    // so the final mode is Automatic.
                    doubleColumn = ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(ih.ffq(78473), Traduction.TradWord(ih.ffq(78490)), DataGridViewColumnSortMode.NotSortable);
                    doubleColumn.Width = 70;
                    doubleColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    doubleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    doubleColumn.DataPropertyName = ih.ffq(78737);

                    this.form.dgvToolList.Columns.Add(doubleColumn);

                    secondDoubleColumn = ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(ih.ffq(78835), Traduction.TradWord(ih.ffq(78844)), DataGridViewColumnSortMode.NotSortable);
                    secondDoubleColumn.Width = 70;
                    secondDoubleColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    secondDoubleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    secondDoubleColumn.DataPropertyName = ih.ffq(78687);

                    this.form.dgvToolList.Columns.Add(secondDoubleColumn);

                    firstLengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(78497), Traduction.TradWord(ih.ffq(78508)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    firstLengthColumn.Width = 65;
                    firstLengthColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    firstLengthColumn.DataPropertyName = ih.ffq(77836);

                    this.form.dgvToolList.Columns.Add(firstLengthColumn);

                    secondLengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(78071), Traduction.TradWord(ih.ffq(77975)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    secondLengthColumn.Width = 65;
                    secondLengthColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    secondLengthColumn.DataPropertyName = ih.ffq(78648);

                    this.Form.dgvToolList.Columns.Add(secondLengthColumn);

                    // The header is the translated text with an untranslated suffix appended, and
                    // at width 200 this is the widest column added here.
                    stationColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(78545), Traduction.TradWord(ih.ffq(78575)) + ih.ffq(78474), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    stationColumn.Width = 200;
                    stationColumn.VideSiZero = false;
                    stationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    stationColumn.DataPropertyName = ih.ffq(78449);

                    // Unlike the columns above, this one goes to dgvStationList, not dgvToolList.
                    this.form.dgvStationList.Columns.Add(stationColumn);
                }

                /// <summary>
                /// Adds three length measure columns to dgvTappingList, all with the same width,
                /// unit, VideSiZero and auto-size settings and differing only in name, header and
                /// bound property.
                /// </summary>
                private void AddTappingListColumns()
                {
                    ElnoRa.SPTextBoxMesureColumn column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(79121), Traduction.TradWord(ih.ffq(79134)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    column.Width = 70;
                    column.VideSiZero = false;
                    column.DataPropertyName = ih.ffq(79343);
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    this.form.dgvTappingList.Columns.Add(column);

                    // The same variable is reused for each new column; this works because each
                    // column is added to the grid before the variable is reassigned.
                    column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(79321), Traduction.TradWord(ih.ffq(79334)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    column.Width = 70;
                    column.VideSiZero = false;
                    column.DataPropertyName = ih.ffq(79161);
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    this.form.dgvTappingList.Columns.Add(column);

                    column = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(ih.ffq(79359), Traduction.TradWord(ih.ffq(79243)), Param.Unite, ValvoNia.Base.Enums.MeasurementType.Length, true);
                    column.Width = 70;
                    column.VideSiZero = false;
                    column.DataPropertyName = ih.ffq(79312);
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                    this.form.dgvTappingList.Columns.Add(column);
                }

                #endregion

                #region Events
                /// <summary>
                /// Adds no handlers of its own and only defers to the base class; any handler added
                /// here needs a matching removal in UnhandleEvents.
                /// </summary>
                protected override void HandleEvents()
                {
                    base.HandleEvents();

                }
                /// <summary>
                /// Mirrors HandleEvents by only calling the base class.
                /// </summary>
                protected override void UnhandleEvents()
                {
                    base.UnhandleEvents();
                }
                #endregion
            }
        }
    }
}
