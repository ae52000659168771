/*
 * Grid cell for a nullable double measure, shown through UnitConverter with the owning
 * SpMeasureInputColumn's decimals, separator, measure type and unit. The unit comes either from
 * the column or, per row, from a named property of the row's bound item. Formatted text is cached
 * per value and row. UpdateUnit clears Changement_Unite and asks the grid to refresh, which makes
 * GetFormattedValue rebuild the text. Editing is done by SpMeasureInputEditingControl, which gets
 * the same settings when InitializeEditingControl runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;


namespace ElnoRa
{
	public class SpMeasureInputCell : DataGridViewTextBoxCell
	{
		private SpMeasureInputEditingControl editingControl;

		private UnitConverter mesureConvertisseur;

		private Unite unite;

		private bool affichageUnite;

		/// <summary>
		/// Set to false by UpdateUnit to force one recompute; GetFormattedValue sets it back to
		/// true.
		/// </summary>
		private bool Changement_Unite;

		private string DataPropertyUniteName;

		public override Type FormattedValueType => base.FormattedValueType;

		public override Type ValueType => typeof(double?);

		public override Type EditType => typeof(SpMeasureInputEditingControl);

		private object valeur_formatee = DBNull.Value;

		/// <summary>
		/// Start values of DBNull, 0 and -1 make sure the first GetFormattedValue call formats,
		/// since no row has index -1.
		/// </summary>
		private object valeur_a_formater = (object)0;

		private int ligne_formatee = -1;

		public SpMeasureInputCell()
		{
			mesureConvertisseur = new UnitConverter();
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			editingControl = DataGridView.EditingControl as SpMeasureInputEditingControl;
			SpMeasureInputColumn column = OwningColumn as SpMeasureInputColumn;
			if (column != null && editingControl != null)
			{
				editingControl.Unit = GetUnite(rowIndex);
				editingControl.DecimalDigits = column.DecimalDigits;
				editingControl.DecimalSeparator = column.DecimalSeparator;
				editingControl.MeasureType = column.MeasureType;
				editingControl.DisplayUnit = affichageUnite;
				// A null, DBNull or blank value starts the editor empty; any other value must
				// convert to double.
				if (!CompareFunctions.NullOrDbNull(base.Value) && !string.IsNullOrWhiteSpace(Convert.ToString(base.Value)))
				{
					editingControl.Value = Convert.ToDouble(base.Value);
				}
				else
				{
					editingControl.Value = null;
				}
				editingControl.Border = false;
				// StartEditing makes the editor pass its first key press to SetKeyPress.
				editingControl.StartEditing = true;
			}
		}

		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			// The formatted text is cached and recomputed only when the value or row changes or after
			// UpdateUnit cleared Changement_Unite, so a unit change refreshes the display even
			// when the value is the same.
			if (!object.Equals(valeur_a_formater, value) || ligne_formatee != rowIndex || !Changement_Unite)
			{
				Changement_Unite = true;
				valeur_a_formater = value;
				ligne_formatee = rowIndex;
				valeur_formatee = UpdateDisplay(rowIndex, value);
			}
			// The base result is thrown away; only the cached text is returned.
			base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
			return valeur_formatee;
		}

		protected override void OnDataGridViewChanged()
		{
			if (base.DataGridView != null)
			{
				// Each grid the cell joins is switched to EditOnKeystroke, so typing starts an
				// edit.
				base.DataGridView.EditMode = DataGridViewEditMode.EditOnKeystroke;
			}
			base.OnDataGridViewChanged();
		}

		internal void UpdateUnit(int rowIndex)
		{
			Changement_Unite = false;
			unite = GetUnite(rowIndex);
			mesureConvertisseur.SP_Unite = unite;
			if (base.DataGridView != null)
			{
				// The refresh leads back to GetFormattedValue. For example, value 12.5 on row 3 is
				// cached, but after UpdateUnit(3) the cleared flag makes it format again in the
				// new unit.
				base.DataGridView.UpdateCellValue(base.ColumnIndex, rowIndex);
			}
		}

		private void GetColumnAttributes(int rowIndex)
		{
			if (OwningColumn is SpMeasureInputColumn spMeasureInputColumn)
			{
				mesureConvertisseur.SP_Nb_Decimale = spMeasureInputColumn.DecimalDigits;
				mesureConvertisseur.SP_separation_decimale = spMeasureInputColumn.DecimalSeparator;
				mesureConvertisseur.SP_Type = spMeasureInputColumn.MeasureType;
				affichageUnite = spMeasureInputColumn.DisplayUnit;
				DataPropertyUniteName = spMeasureInputColumn.DataPropertyUniteName;
				unite = GetUnite(rowIndex);
				mesureConvertisseur.SP_Unite = unite;
			}
		}

		private Unite GetUnite(int rowIndex)
		{
			if (OwningColumn is SpMeasureInputColumn spMeasureInputColumn)
			{
				// A per-row unit is used only if a property name is set and the row has a bound
				// item; otherwise the column's Unit applies.
				if (spMeasureInputColumn.DataPropertyUniteName != string.Empty && spMeasureInputColumn.DataPropertyUniteName != null && DataGridView.Rows[rowIndex].DataBoundItem != null)
				{
					return GetUniteFromPropertyName(rowIndex, spMeasureInputColumn.DataPropertyUniteName);
				}
				return spMeasureInputColumn.Unit;
			}
			// A cell outside an SpMeasureInputColumn cannot resolve a unit and throws.
			throw new InvalidOperationException(cp.eab(7585));
		}

		private Unite GetUniteFromPropertyName(int rowindex, string propName)
		{
			if (DataGridView.Rows[rowindex].DataBoundItem != null)
			{
				System.Reflection.PropertyInfo property = DataGridView.Rows[rowindex].DataBoundItem.GetType().GetProperty(propName);
				if (property != null)
				{
					// The property value goes through Convert.ToInt32 and is then cast to Unite,
					// so an integer or numeric string both work.
					return (Unite)Convert.ToInt32(property.GetValue(DataGridView.Rows[rowindex].DataBoundItem, null));
				}
				throw new InvalidOperationException(cp.eab(7292));
			}
			throw new InvalidOperationException(cp.eab(7207));
		}

		private object UpdateDisplay(int rowIndex, object value)
		{
			// Column settings are read again on each recompute, so later column changes show at
			// the next formatting.
			GetColumnAttributes(rowIndex);
			if (CompareFunctions.NullOrDbNull(value) || string.IsNullOrWhiteSpace(Convert.ToString(value)))
			{
				return string.Empty;
			}
			object text = mesureConvertisseur.SetVal(Convert.ToDouble(value));
			if (affichageUnite)
			{
				// When DisplayUnit is set, a fixed string and the translated unit label are
				// appended to the converted number.
				text = text?.ToString() + cp.eab(7176) + Traduction.TradWord(mesureConvertisseur.sLibUnit());
			}
			return text;
		}
	}
}
