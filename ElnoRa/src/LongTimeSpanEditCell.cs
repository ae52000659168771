using System;
using System.Windows.Forms;
using System.Resources;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    /// <summary>
    /// Cellule d'édition de durée pour datagridview.
    /// </summary>
    public class LongTimeSpanEditCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Creation du control d'edition.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Null if the cell is hosted in any other column type; the column settings are then
            // not copied.
            LongTimeSpanEditColumn column = OwningColumn as LongTimeSpanEditColumn;

            // The grid creates the editor from EditType, so this cast fails only if EditingControl
            // has been replaced.
            LongTimeSpanEditEditingControl ctl = DataGridView.EditingControl as LongTimeSpanEditEditingControl;
            if (column != null && ctl != null)
            {
                ctl.EditSecond = column.EditSecond;
                ctl.ValueType = column.CellValueType;
                if (this.Value != null)
                {
                    if (Value is TimeSpan)
                        ctl.BindableValue = LongTimeSpanEdit.TimeSpanToDouble((TimeSpan)this.Value, column.CellValueType);
                    else
                        ctl.BindableValue = Value.ToDouble(0d);
                }
                else
                    ctl.BindableValue = DefaultNewRowValue.ToDouble(0d);
            }
        }

        /// <summary>
        /// Donne le type de la valeur.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                //La valeur DOIT ETRE UN DOUBLE POUR QUE LA CONVERSION CA PASSE.
                return typeof(double);
            }
        }

        /// <summary>
        /// Donne le type de la valeur formattée à l'affichage.
        /// </summary>
        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// ...le type du control d'edition.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(LongTimeSpanEditEditingControl);
            }
        }

        /// <summary>
        /// Valeur par défaut si nouvel element.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // A boxed double so it matches ValueType; an int here would be a different boxed
                // type.
                return 0.0;
            }
        }
        /// <summary>
        /// le cell est personnalisé pour pouvoir envoyer une formatage sur le montant en double en cours.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellStyle"></param>
        /// <param name="valueTypeConverter"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            bool convert = false;
            if(value is TimeSpan)
            {
                convert = true;
                // A TimeSpan is reduced to total seconds; e.g. 1h30 becomes 5400.0 before the unit
                // conversion.
                value = ((TimeSpan)value).TotalSeconds;
            }
              
           
            // The base result is used only without a dedicated column; otherwise the text is produced below.
            object baseValue = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            ValueType valuetype = ElnoRa.ValueType.Seconds;
            LongTimeSpanEditColumn column = OwningColumn as LongTimeSpanEditColumn;

            if (column != null)
            {
                valuetype = column.CellValueType;
            }
            if (column == null)
                return baseValue;
            // column is non-null here; a TimeSpan value is already expressed in seconds.
            TimeSpan ts = LongTimeSpanEdit.ObjectToTimeSpan(value, convert ? ElnoRa.ValueType.Seconds : valuetype, !column.ShowSign);
            if (!convert)
            {
                // A zero TimeSpan after conversion can be shown blank; e.g. 0.0 with
                // IfZeroShowEmpty gives an empty cell.
                if (ts == TimeSpan.Zero)
                {
                    if (column.IfZeroShowEmpty)
                    {
                        return string.Empty;
                    }
                }
               
            }
            return ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(ts, true, column.EditSecond, column.Lt1sShowEmpty, null, column.ExactValue);
        }
        /// <summary>
        /// Parse la valeur en string en double pour le stock, on stock des double pour le callbacks
        /// </summary>
        /// <param name="formattedValue"></param>
        /// <param name="cellStyle"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="valueTypeConverter"></param>
        /// <returns></returns>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            ValueType valuetype = ElnoRa.ValueType.Seconds;
            LongTimeSpanEditColumn column = OwningColumn as LongTimeSpanEditColumn;

            if (column != null)
            {
                valuetype = column.CellValueType;
            }
            if (formattedValue is string)
            {
                TimeSpan value = System.TimeSpan.Zero;
                // Seconds are accepted or rejected according to the column's EditSecond; the
                // result is converted back into the column's unit.
                if (LongTimeSpanEdit.Text2TimeSpan((string)formattedValue, column == null || column.EditSecond, ref value))
                    return LongTimeSpanEdit.TimeSpanToDouble(value, valuetype);
            }
            // Reached for a non-string value or unparsable text; without a column the value is
            // treated as nullable.
            if (column != null ? column.Nullable : true)
              return null;
          
            return 0.0;
        }
    }
   
}
