/*
 * Wraps one PlmEntity value as a combo-box item. Clone builds a new item from the source's Value,
 * and only the parameterless constructor leaves translates unset.
 */
using ValvoNia.Cad.Import;
using ElnoRa;
using System;

namespace Jalvavel.Interfaces.Plm.Step
{
	public sealed class PlmEntityComboBoxDataItem : SpComboBoxDataItem<PlmEntity>
	{
		#region Constructor
		public PlmEntityComboBoxDataItem() : base() { }
		public PlmEntityComboBoxDataItem(PlmEntity value) : base(value) { this.translates = true; }
		public PlmEntityComboBoxDataItem(PlmEntityComboBoxDataItem item) : base(item.Value) { translates = true; }
		#endregion
		#region ICloneable members
		public override object Clone() { return new PlmEntityComboBoxDataItem(this); }
		#endregion
	};
}
