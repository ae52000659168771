/*
 * Collection of SicamPartItem indexed by each item's Key, so lookups by SicamPartKey are direct
 * and adding a duplicate key throws.
 */
using System;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
	public class SicamPartItemList : System.Collections.ObjectModel.KeyedCollection<SicamPartKey, SicamPartItem>
	{
		//**********************************************************************
		#region Constructor
		public SicamPartItemList() : base() { } 
		#endregion
		//======================================================================
		#region Methodes


		protected override SicamPartKey GetKeyForItem(SicamPartItem item)
		{
			// Null items are rejected before Key is read.
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			return item.Key;
		} 
		#endregion
	}
}
