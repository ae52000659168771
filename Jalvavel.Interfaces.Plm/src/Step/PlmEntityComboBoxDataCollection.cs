/*
 * Supplies combo-box data for the PlmEntity enum. Populate rebuilds the list with one item per
 * enum value, and Clone uses the copy constructor, which fills the new collection with clones of
 * the source items.
 */
using ValvoNia.Cad.Import;
using ElnoRa;
using System;

namespace Jalvavel.Interfaces.Plm.Step
{
	public sealed class PlmEntityComboBoxDataCollection : SpComboBoxDataCollection<PlmEntityComboBoxDataItem>
	{
		#region Constructor
		public PlmEntityComboBoxDataCollection() : base() { }
		public PlmEntityComboBoxDataCollection(PlmEntityComboBoxDataCollection collection) : base(collection)
		{
			// Items are cloned, not shared, so the copy and the source hold separate items; a null
			// or empty source adds nothing here.
			if (collection != null && collection.Count > 0) { foreach (PlmEntityComboBoxDataItem item in collection) { this.Add((PlmEntityComboBoxDataItem)item.Clone()); } }
		}
		#endregion
		#region SpComboBoxDataCollection members
		public override void Populate()
		{
			// Clearing first means repeated Populate calls do not duplicate entries.
			Clear();
			foreach (PlmEntity value in Enum.GetValues(typeof(PlmEntity))) { this.Add(new PlmEntityComboBoxDataItem(value)); }
		}
		#endregion
		#region ICloneable members
		public override object Clone() { return new PlmEntityComboBoxDataCollection(this); }
		#endregion
	};
}
