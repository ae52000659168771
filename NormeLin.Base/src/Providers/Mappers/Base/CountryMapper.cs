/*
 * Converts country rows into country logic objects, and country save objects back into rows. The
 * table overload maps each row through the single-row ToPOCO. ToNewRow builds a row for the
 * table's GetTable() result and leaves the column copying to ToRow.
 */
using System.Collections.Generic;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Country;
using Jalvavel.Logic.Objects.Base;


namespace NormeLin.Base.Providers.Mappers.Base
{
	internal static class CountryMapper
	{
		internal static Jalvavel.Logic.Objects.Base.Country ToPOCO(
			this Country_Row countryRow)
		{
			Jalvavel.Logic.Objects.Base.Country countryPoco = null;
			if (countryRow != null)
			{
				countryPoco = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Country>(countryRow);
				countryPoco.Id = countryRow.CTY_ID.ToInt32(0);
				countryPoco.Name = countryRow.CTY_NAM.ToTrim();
			}

			return countryPoco;
		}



		internal static List<ICountry> ToPOCO(
			this Country_Table countryTable)
		{
			// Stays null for a null or empty table, so callers get null rather than an empty list.
			List<ICountry> countryPocoList = null;

			if (countryTable != null)
			{
				if (countryTable.Count > 0)
				{
					countryPocoList = new List<ICountry>();

					foreach (Country_Row row in countryTable)
					{
						countryPocoList.Add(row.ToPOCO());
					}
				}
			}
			return countryPocoList;
		}



		internal static void ToRow(
			this ICountrySave country,
				Country_Row countryRow)
		{
			countryRow.LogicObject = country;
			// Only the name is written, and it is not trimmed; CTY_ID is never set here, so the
			// row keeps whatever id it already holds.
			countryRow.CTY_NAM = country.Name;
		}



		internal static Country_Row ToNewRow(
			this ICountrySave country,
				Country_Table countryTable)
		{
			var countryRow = new Country_Row(countryTable.GetTable());
			country.ToRow(countryRow);
			return countryRow;
		}
	}
}
