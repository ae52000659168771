/*
 * Wraps a PlmProperty value as a combo-box item, optionally paired with a PlmEntity filter, and
 * sets translates in every constructor except the parameterless one.
 */
using ValvoNia.Cad.Import;
using ElnoRa;
using System;

namespace Jalvavel.Interfaces.Plm.Step
{
	public sealed class PlmPropertyComboBoxDataItem : SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>
	{
		#region Constructor
		public PlmPropertyComboBoxDataItem() : base() { }
		public PlmPropertyComboBoxDataItem(PlmProperty value) : base(value) { this.translates = true; }
		public PlmPropertyComboBoxDataItem(PlmEntity filter, PlmProperty value) : base(filter, value) { this.translates = true; }
		/// <summary>
		/// Copies both Filter and Value, so an item made by Clone keeps its source's filter.
		/// </summary>
		public PlmPropertyComboBoxDataItem(PlmPropertyComboBoxDataItem item) : base(item.Filter, item.Value) { translates = true; }
		#endregion
		#region ICloneable members
		public override object Clone() { return new PlmPropertyComboBoxDataItem(this); }
		#endregion
	};
}
