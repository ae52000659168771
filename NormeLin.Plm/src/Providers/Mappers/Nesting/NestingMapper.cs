/*
 * Reads nesting data rows into nesting logic objects, singly or for a whole table, mapping only
 * the identifier, number and company columns; unlike the nest bar mapper, it has no path back to
 * rows.
 */
namespace NormeLin.Plm.Providers.Mappers.Nesting
{
	using ValvoNia.Base.Extensions;
	using NormeLin.Base.Providers;
	using NormeLin.Base.Providers.Mappers;
	using NormeLin.Plm;
	using NormeLin.Plm.Nesting;
	using Jalvavel.Logic.Objects.Nesting;
	using System.Collections.Generic;

	internal class NestingMapper
	{
		#region Méthodes internes

		/// <summary>
		/// Returns null for a null row; otherwise the object comes from MapperHelper, and its three
		/// properties are overwritten from columns, each through ToInt32(0).
		/// </summary>
		internal static Jalvavel.Logic.Objects.Nesting.Nesting NestingRowToNesting(NormeLin.Plm.Nesting.Nesting_Row nestingRow)
		{
			Jalvavel.Logic.Objects.Nesting.Nesting nesting = null;

			if (nestingRow != null)
			{
				nesting = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Nesting.Nesting>(nestingRow);

				nesting.Id = nestingRow.NES_ID.ToInt32(0);
				nesting.Number = nestingRow.NES_BON.ToInt32(0);
				nesting.CompanyId = nestingRow.CPY_ID.ToInt32(0);
			}

			return nesting;
		}

		/// <summary>
		/// Gives an empty list, never null, when the table is null or empty, and otherwise one
		/// mapped entry per row in enumeration order.
		/// </summary>
		internal static List<INesting> NestingTableToNestingsList(Nesting_Table nestingTable)
		{
			var nestings = new List<INesting>();

			if (nestingTable != null && nestingTable.Count > 0)
				foreach (Nesting_Row nestingRow in nestingTable)
					nestings.Add(NestingRowToNesting(nestingRow));
			return nestings;
		}
		#endregion
	}

}
