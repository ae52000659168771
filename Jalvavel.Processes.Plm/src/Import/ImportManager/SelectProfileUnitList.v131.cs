/*
 * Keeps profile units keyed by their original profile name, so adding a second unit with the same
 * original name throws ArgumentException, and lets the whole list switch its selection at once.
 */
using System;
using System.Collections.ObjectModel;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
	public class SelectProfileUnitList : KeyedCollection<string, SelectProfileUnit>
	{
		#region Construction

		public SelectProfileUnitList()
		{
		}

		#endregion

		#region Methods

		protected override string GetKeyForItem(SelectProfileUnit item)
		{
			if (item == null)
				throw new ArgumentNullException("item must not be null");

			return item.OriginalProfileName;
		}

		/// <summary>
		/// Units already in the given state raise no change notification.
		/// </summary>
		public void SetState(SelectProfileUnitState state)
		{
			foreach (SelectProfileUnit unit in this)
			{
				unit.State = state;
			}
		}

		#endregion

	}
}
