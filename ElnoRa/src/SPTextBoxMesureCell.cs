/*
 * Shows a numeric measure in a DataGridView cell, converted to a unit that can differ per row, and
 * edits it through a hosted text box; the file also defines a column that stores settings for
 * progress-bar cells. GetFormattedValue caches one formatted result, keyed on the raw value and
 * the row index. On a cache miss it calls GetMesure, which first runs RefreshColumnCalendar to
 * copy the owning SPTextBoxMesureColumn's settings into the shared UnitConverter.
 * RefreshColumnCalendar resolves the row's unit through UpdateAndGetUnite, reading it from the
 * bound item, a sibling unit column or the column default. UpdateUnit invalidates that cache so
 * the next repaint converts again, and InitializeEditingControl copies the same settings into the
 * editing control.
 */
#region Using Directives

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Unit = ValvoNia.Base.Enums.Unite;
using UnitConverter = ValvoNia.Base.Tools.UnitConverter;

#endregion Using Directives

namespace ElnoRa
{
    /// <summary>
    /// Stores a double but displays the UnitConverter's output; UpdateUnit throws
    /// InvalidOperationException unless the owning column is an SPTextBoxMesureColumn.
    /// </summary>
    public class SPTextBoxMesureCell : DataGridViewTextBoxCell
    {
        #region Private Fields

        /// <summary>
        /// Set only in InitializeEditingControl, and only when the owning column is an
        /// SPTextBoxMesureColumn.
        /// </summary>
        private SPTextBoxMesureEditingControl calendarCell;
        /// <summary>
        /// Starts true until RefreshColumnCalendar copies the column's VideSiZero; while true, a
        /// zero value formats as an empty string.
        /// </summary>
        private bool videSiZero = true;
        /// <summary>
        /// When true, GetMesure appends a space and the translated unit label to the converted
        /// number.
        /// </summary>
        private bool affichageUnite;
        private string dataPropertyUnitName;

        /// <summary>
        /// Unit resolved by the last RefreshColumnCalendar or UpdateUnit call and exposed through
        /// UnitCell.
        /// </summary>
        private Unit epUnit;

        /// <summary>
        /// Last result of GetFormattedValue: an empty string, a "number unit" string, or whatever
        /// SetVal returned.
        /// </summary>
        private object formattedValue = DBNull.Value;

        /// <summary>
        /// Boxed int 0 never equals a boxed double 0.0, and formattedValueUseValue starts false, so
        /// the first call always computes a value.
        /// </summary>
        private object formattedValuePrevious = 0;
        /// <summary>
        /// Row part of the cache key; -1 matches no data row, because one cell instance may format
        /// several shared rows.
        /// </summary>
        private int formattedRowIndexPrevious = -1;
        /// <summary>
        /// Cleared by UpdateUnit so the next GetFormattedValue call recomputes even if the value
        /// and row match the cache.
        /// </summary>
        private bool formattedValueUseValue;

        /// <summary>
        /// Shared by every row this cell formats; GetMesure overwrites its unit, decimals and type
        /// before each conversion.
        /// </summary>
        private UnitConverter myUnitConverter;
        /// <summary>
        /// Holds the sibling column whose DataPropertyName matches the unit property; once found,
        /// GetColonneUnite reuses it without searching again.
        /// </summary>
        private DataGridViewColumn SPTextBoxMesureColumn;

        #endregion Private Fields

        /// <summary>
        /// Each cell instance gets its own converter, so the settings of one cell never leak into
        /// another cell's formatting.
        /// </summary>
        public SPTextBoxMesureCell()
            : base()
        {
            myUnitConverter = new UnitConverter();
        }

        /// <summary>
        /// Returns the cached unit; it does not read the row again.
        /// </summary>
        internal Unit UnitCell
        {
            get { return this.epUnit; }
        }

        /// <summary>
        /// Runs after the grid has created the editing control and copies the column settings into
        /// it, so the editor formats the same way the cell does.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            SPTextBoxMesureColumn myColumn = this.OwningColumn as SPTextBoxMesureColumn;

            if (myColumn != null)
            {
                // Relies on EditType so that the grid's editing control is an
                // SPTextBoxMesureEditingControl.
                calendarCell = this.DataGridView.EditingControl as SPTextBoxMesureEditingControl;

                calendarCell.SupportNullValue = myColumn.SupportNullValue;
                // The unit is read from this row directly, because epUnit may still hold the unit
                // of another row this cell formatted.
                calendarCell.SP_Unite = UpdateAndGetUnite(rowIndex);
                calendarCell.SP_Nb_Decimale = myColumn.NbDecimale;
                calendarCell.SP_Type = myColumn.Type;
                // The editor never shows the unit label, whatever the column's AffichageUnite
                // setting.
                calendarCell.SP_Affichage_Unite = false;
                calendarCell.SupportNullValue = myColumn.SupportNullValue;
                // Nullable columns pass the raw Value, which may be DBNull, through unchanged;
                // other columns have the value turned into a double.
                if (myColumn.SupportNullValue)
                {
                    calendarCell.ObjectValue = this.Value;
                }
                else
                {
                    calendarCell.SP_Val = GetValue(rowIndex).ToDouble();
                }

                calendarCell.Border = false;
                // Makes OnKeyPress forward the first keystroke to SetKeyPress once.
                calendarCell.StartEditing = true;
                calendarCell.MaximumValue = myColumn.MaximumValue;
                calendarCell.MinimumValue = myColumn.MinimumValue;
            }
        }

        /// <summary>
        /// Example: row 3 with value 12.5 is formatted once and then served from the cache; after
        /// UpdateUnit(3), or for row 4 or a new value, it is converted again.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The cache is keyed on the raw value and the row index; UpdateUnit clears formattedValueUseValue
            // so a unit change forces a new conversion even when the stored value is unchanged.
            if (object.Equals(formattedValuePrevious, value) && formattedRowIndexPrevious == rowIndex && formattedValueUseValue)
            {
                // The base call still runs so that it can adjust cellStyle through the ref
                // parameter, but its result is discarded.
                base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                return this.formattedValue;
            }

            // The key is recorded before GetMesure runs, so the next identical request hits the
            // cache.
            this.formattedValueUseValue = true;
            this.formattedValuePrevious = value;
            this.formattedRowIndexPrevious = rowIndex;
            this.formattedValue = GetMesure(rowIndex, value);
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            return this.formattedValue;
        }

        /// <summary>
        /// Attaching the cell switches the whole grid, every column included, to EditOnKeystroke.
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            if (this.DataGridView != null)
            {
                this.DataGridView.EditMode = DataGridViewEditMode.EditOnKeystroke;
            }

            base.OnDataGridViewChanged();
        }

        /// <summary>
        /// Rereads the row's unit, pushes it into the converter and asks the grid to refresh the
        /// cell; the refresh reaches GetFormattedValue, which misses the cache because the flag is
        /// cleared.
        /// </summary>
        internal void UpdateUnit(int rowIndex)
        {
            this.formattedValueUseValue = false;
            this.epUnit = UpdateAndGetUnite(rowIndex);
            myUnitConverter.SP_Unite = epUnit;
            if (this.DataGridView != null)
            {
                this.DataGridView.UpdateCellValue(this.ColumnIndex, rowIndex);
            }
        }

        /// <summary>
        /// Runs on every formatting pass, so changes to the column's properties show on the next
        /// repaint; it leaves all settings as they are when the owning column has another type.
        /// </summary>
        private void RefreshColumnCalendar(Int32 rowIndex)
        {
            SPTextBoxMesureColumn myColumn = this.OwningColumn as SPTextBoxMesureColumn;

            if (myColumn != null)
            {
                myUnitConverter.SP_Nb_Decimale = myColumn.NbDecimale;
                this.videSiZero = myColumn.VideSiZero;
                this.affichageUnite = myColumn.AffichageUnite;
                myUnitConverter.SP_Type = myColumn.Type;
                this.dataPropertyUnitName = myColumn.DataPropertyUniteName;
                this.epUnit = UpdateAndGetUnite(rowIndex);
                myUnitConverter.SP_Unite = epUnit;
            }
        }

        /// <summary>
        /// Resolution order: with no unit property name it uses the column's Unite; with a bound
        /// item it uses the overload; on an unbound row it reads the sibling unit column, or falls
        /// back to Unite if none is found.
        /// </summary>
        private Unit UpdateAndGetUnite(Int32 rowIndex)
        {
            SPTextBoxMesureColumn myColumn = this.OwningColumn as SPTextBoxMesureColumn;

            if (myColumn != null)
            {
                // Every exception inside the try, the overload's InvalidOperationExceptions
                // included, falls back to the column's default unit.
                try
                {
                    if (!string.IsNullOrEmpty(myColumn.DataPropertyUniteName))
                    {
                        if (this.DataGridView.Rows[rowIndex].DataBoundItem != null)
                        {
                            return UpdateAndGetUnite(rowIndex, myColumn.DataPropertyUniteName);
                        }
                        //on passe par l'index de colonne pour accéder la valeur
                        else
                        {
                            // le careful : peut générer des erreurs si la DataSource est modifiée mais pas le moyen actuel de savoir
                            DataGridViewColumn myObjectUniteValueColonne = GetColonneUnite();

                            if (myObjectUniteValueColonne != null)
                            {
                                // The unit column may hold a Unit value or a number; a number goes
                                // through ToInt32 and is then cast to the enum.
                                var uniter = this.DataGridView.Rows[rowIndex].Cells[myObjectUniteValueColonne.Name].Value;
                                if (uniter is Unit)
                                {
                                    return (Unit)uniter;
                                }
                                else
                                {
                                    return (Unit)uniter.ToInt32();
                                }
                            }
                            else
                            {
                                return myColumn.Unite;
                            }
                        }
                    }
                    return myColumn.Unite;
                }
                catch
                {
                    return myColumn.Unite;
                }
            }
            else
            {
                // Only reached when the owning column is not an SPTextBoxMesureColumn, because
                // this throw sits outside the try.
                throw new InvalidOperationException("MesureCell.PoorProperty");
            }
        }

        /// <summary>
        /// Runs a linear search over the grid's columns and keeps the first whose DataPropertyName
        /// equals DataPropertyUniteName; if none matches, the search repeats on the next call.
        /// </summary>
        private DataGridViewColumn GetColonneUnite()
        {
            SPTextBoxMesureColumn myColumn = this.OwningColumn as SPTextBoxMesureColumn;

            if (myColumn != null)
            {
                if (this.SPTextBoxMesureColumn == null)
                {
                    foreach (DataGridViewColumn dg in this.DataGridView.Columns)
                    {
                        if (dg.DataPropertyName == myColumn.DataPropertyUniteName)
                        {
                            this.SPTextBoxMesureColumn = dg;
                            break;
                        }
                    }
                }

                return SPTextBoxMesureColumn;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Recupère l'unité de la ligne liée
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="dataPropertyUniteName"></param>
        /// <returns></returns>
        private Unit UpdateAndGetUnite(Int32 rowIndex, string dataPropertyUniteName)
        {
            var rowValue = this.DataGridView.Rows[rowIndex].DataBoundItem;

            if (rowValue != null)
            {
                //Table
                if (rowValue is DataRowView || rowValue is DataRow)
                {
                    // GetDataRow cannot return null here, because the type test above already
                    // matched one of the two types it handles.
                    var getValueTable = GetDataRow(rowValue)[dataPropertyUniteName];
                    if (getValueTable is Unit)
                    {
                        return (Unit)getValueTable;
                    }
                    return (Unit)getValueTable.ToInt32();
                }
                else
                {
                    //EntityFramework AutoGenerate
                    var myProperty = rowValue.GetType().GetProperty(dataPropertyUniteName);
                    if (myProperty != null)
                    {
                        var getValue = myProperty.GetValue(rowValue, null);
                        if (getValue is Unit)
                        {
                            return (Unit)getValue;
                        }
                        return (Unit)getValue.ToInt32();
                    }
                    else
                    {
                        throw new InvalidOperationException("MesureCell.ColumnUndefined");
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("MesureCell.NoRowDefined");
            }
        }

        /// <summary>
        /// Unwraps a DataRowView to its DataRow; returns null for any other type.
        /// </summary>
        private DataRow GetDataRow(object rowValue)
        {
            if (rowValue is DataRowView)
            {
                return ((DataRowView)rowValue).Row;
            }
            if (rowValue is DataRow)
            {
                return (DataRow)rowValue;
            }
            return null;
        }

        /// <summary>
        /// La valeur retournée peut être une string ou un double
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object GetMesure(Int32 rowIndex, object value)
        {
            object mesure = DBNull.Value;
            // Must run first so that the converter holds this row's unit and the column's decimals
            // before any conversion.
            RefreshColumnCalendar(rowIndex);

            if (value == null)
            {
                mesure = string.Empty;
            }
            else if (value == DBNull.Value)
            {
                mesure = string.Empty;
            }
            else if (value.ToString() == string.Empty)
            {
                mesure = string.Empty;
            }
            else if (videSiZero && Convert.ToDouble(value) == 0)
            {
                mesure = string.Empty;
            }
            else
            {
                if (affichageUnite)
                {
                    mesure = myUnitConverter.SetVal(Convert.ToDouble(value)).ToString() + " " + Traduction.TradWord(myUnitConverter.sLibUnit());
                }
                else
                {
                    mesure = myUnitConverter.SetVal(Convert.ToDouble(value));
                }
            }

            return mesure;
        }

        #region Properties

        /// <summary>
        /// The grid creates this type when editing starts; InitializeEditingControl casts its
        /// EditingControl back to this type.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that SPTextBoxMesureCell uses.
                return typeof(SPTextBoxMesureEditingControl);
            }
        }

        public override Type FormattedValueType
        {
            get { return base.FormattedValueType; }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that SPTextBoxMesureCell contains.
                return typeof(double);
            }
        }

        #endregion Properties
    }

    /// <summary>
    /// Text box hosted by the grid while a measure cell is edited; each change to its Value
    /// property marks the current cell dirty.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [ComVisible(false)]
    public class SPTextBoxMesureEditingControl : TexteBoxMesure, IDataGridViewEditingControl
    {
        #region Private Fields

        private DataGridView dataGridView;
        private bool editing_Control_Value_Changed;
        /// <summary>
        /// Reset to true by the cell on every edit start and cleared after the first key press.
        /// </summary>
        private bool startEditing = true;
        private int row_index = -1;

        #endregion Private Fields

        public SPTextBoxMesureEditingControl()
        {
            // Subscribed once in the constructor, so every Value change is reported for as long as
            // the control lives.
            this.PropertyChanged += new PropertyChangedEventHandler(SPTextBoxMesureEditingControl_PropertyChanged);
        }

        public bool StartEditing
        {
            get
            {
                return startEditing;
            }
            set
            {
                startEditing = value;
            }
        }

        /// <summary>
        /// Reacts only to the "Value" property, and only after the grid has been assigned, so
        /// changes made before the control is hosted are ignored.
        /// </summary>
        private void SPTextBoxMesureEditingControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                if (EditingControlDataGridView != null)
                {
                    // Notifie le dataGridView que la valeur est changée
                    this.EditingControlValueChanged = true;
                    // Tells the grid that the cell has uncommitted changes, so the grid later
                    // reads the value back through GetEditingControlFormattedValue.
                    this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
                }
            }
        }

        #region Implements IDataGridViewEditingControl

        /// <summary>
        /// Retourne le DataGridView parent
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        /// <summary>
        /// DBNull reads as an empty string, and the setter turns an empty string back into DBNull,
        /// so an emptied editor commits a null value.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                if (this.ObjectValue == DBNull.Value)
                {
                    return string.Empty;
                }
                else
                {
                    return this.ObjectValue.ToString();
                }
            }
            set
            {
                if (value is string)
                {
                    if ((string)value == string.Empty)
                    {
                        this.ObjectValue = DBNull.Value;
                        return;
                    }
                }
                // Non-string values and non-empty strings are passed to ObjectValue as they are.
                this.ObjectValue = value;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return this.row_index;
            }
            set
            {
                this.row_index = value;
            }
        }

        /// <summary>
        /// Définie si l'option RowIndex est réorganisée si on sorte en balayage l'option actuelle
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Applies only the font; the style's colors and alignment are not copied.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return editing_Control_Value_Changed;
            }
            set
            {
                editing_Control_Value_Changed = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }

        /// <summary>
        /// Left empty; the selectAll flag has no effect.
        /// </summary>
        public void PrepareEditingControlForEdit(Boolean selectAll)
        {
        }

        /// <summary>
        /// The Keys.KeyCode mask drops modifiers, so Shift+Left is also kept by the control;
        /// navigation keys always stay in the text box, and other keys go to it only when the grid
        /// does not claim them.
        /// </summary>
        public Boolean EditingControlWantsInputKey(Keys keyData, Boolean dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Right:
                case Keys.Left:
                case Keys.Down:
                case Keys.Up:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        #endregion Implements IDataGridViewEditingControl

        /// <summary>
        /// The first key press after an edit starts is passed once to SetKeyPress and then still
        /// goes through the base handling.
        /// </summary>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (startEditing)
            {
                SetKeyPress(e);
                startEditing = false;
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Holds the settings that SP_100ProgressBarCell instances read: ordered colored value entries,
    /// a total column name, tooltip options and rounding options.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [ComVisible(false)]
    public class SP_100ProgressBarColumn : DataGridViewColumn
    {
        #region Private Fields

        /// <summary>
        /// Filled by the AddColumnValue overloads in call order; ColumnsValue returns this same
        /// list, so callers can change it directly.
        /// </summary>
        private List<SP_100BarColumnValue> columnValue;

        /// <summary>
        /// Tooltip component created once per column and exposed only inside the assembly.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private string totalColumn;

        /// <summary>
        /// Percentage is the default tooltip message type.
        /// </summary>
        private SPTooltipMessageColumn tooltipType = SPTooltipMessageColumn.Pourcentage;

        private Color defaultColor = Color.White;

        private bool activeTooltip = false;
        private bool redIfOver100;
        private bool tryToCorrectRound;

        #endregion Private Fields

        public SP_100ProgressBarColumn() : base(new SP_100ProgressBarCell())
        {
            // Sorting is turned off for this column.
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnValue = new List<SP_100BarColumnValue>();
            superTooltip = new DevComponents.DotNetBar.SuperTooltip();
        }

        /// <summary>
        /// SuperTooltip
        /// </summary>
        internal DevComponents.DotNetBar.SuperTooltip SuperTooltip
        {
            get { return superTooltip; }
        }

        /// <summary>
        /// Valeurs du calcul
        /// </summary>
        public List<SP_100BarColumnValue> ColumnsValue
        {
            get { return columnValue; }
        }

        /// <summary>
        /// Colonne totalisatrice
        /// </summary>
        public string TotalColumn
        {
            get { return totalColumn; }
            set { totalColumn = value; }
        }

        /// <summary>
        /// Couleur de fond de la colonne
        /// </summary>
        public Color DefaultColor
        {
            get
            {
                return defaultColor;
            }
            set
            {
                defaultColor = value;
            }
        }

        /// <summary>
        /// Activation du message
        /// </summary>
        public bool ActiveTooltip
        {
            get
            {
                return activeTooltip;
            }
            set
            {
                activeTooltip = value;
            }
        }

        /// <summary>
        /// Type de message de la colonne
        /// </summary>
        public SPTooltipMessageColumn TooltipType
        {
            get
            {
                return tooltipType;
            }
            set
            {
                tooltipType = value;
            }
        }

        /// <summary>
        /// Si le pourcentage total est supérieur à 100 alors ecrit en rouge
        /// </summary>
        public bool RedIfOver100
        {
            get
            {
                return redIfOver100;
            }
            set
            {
                redIfOver100 = value;
            }
        }

        /// <summary>
        /// Arrondi à l'unité la plus grande en cas de dépassement de 100 ou à l'unité la plus proche
        /// </summary>
        public bool Round
        {
            get
            {
                return tryToCorrectRound;
            }
            set
            {
                tryToCorrectRound = value;
            }
        }

        /// <summary>
        /// The setter accepts null, and any value whose type is SP_100ProgressBarCell or one of its
        /// base types; any other type throws InvalidCastException.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a SP_100ProgressBarCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(SP_100ProgressBarCell)))
                {
                    throw new InvalidCastException("ProgBarColumn.WrongType");
                }

                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Each overload appends one entry; duplicates are not checked, and entries keep the order
        /// in which they were added.
        /// </summary>
        public void AddColumnValue(Color color, string property, string libtooltip)
        {
            columnValue.Add(new SP_100BarColumnValue(color, property, libtooltip));
        }

        public void AddColumnValue(Color color, string property)
        {
            columnValue.Add(new SP_100BarColumnValue(color, property));
        }

        public void AddColumnValue(SP_100BarColumnValue colvalue)
        {
            columnValue.Add(colvalue);
        }
    }
}
