namespace Jalvavel.Forms.Plm.Nesting
{
	using System;
	using System.Collections.ObjectModel;

	public class FieldBindingList : KeyedCollection<FieldName, FieldBinding>
	{
		public FieldBindingList()
		{
		}

		/// <summary>
		/// Keys by Name, so adding a second binding with the same FieldName throws.
		/// </summary>
		protected override FieldName GetKeyForItem(FieldBinding item)
		{
			if (item == null)
				throw new ArgumentNullException(global::aps.aicm(343578));

			return item.Name;
		}
	}
}
