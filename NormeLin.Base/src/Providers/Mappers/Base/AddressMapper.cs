/*
 * Converts address rows into Address logic objects and back. ToAddress reads one row, and
 * ToAddressesList applies it to each row of a table. ToNewRow creates a row from the table's
 * GetTable result and fills it through ToRow, which copies an IAddressSave onto an existing row.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Address;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
	using Address = Jalvavel.Logic.Objects.Base.Address;

	internal static class AddressMapper
	{
		internal static Address ToAddress(this Address_Row addressRow)
		{
			// A null row gives null rather than an empty Address, so callers must check the
			// result.
			Address value = null;
			if (addressRow != null)
			{
				// The object comes from MapperHelper for this row before any field is set, and
				// each assignment below then overwrites that field.
				value = MapperHelper.GetLogicObjectReference<Address>(addressRow);
				value.Id = addressRow.ADR_ID.ToInt32(0);
				value.Address1 = addressRow.ADR_AD1.ToTrim();
				value.Address2 = addressRow.ADR_AD2.ToTrim();
				value.City = addressRow.ADR_CIT.ToTrim();
				value.CountryId = addressRow.CTY_ID.ToInt32(0);
				value.CountryName = addressRow.CTY_NAM.ToTrim();
				value.Email = addressRow.ADR_EML.ToTrim();
				value.Fax = addressRow.ADR_FAX.ToTrim();
				value.Phone = addressRow.ADR_TEL.ToTrim();
				value.ZipCode = addressRow.ADR_ZIP.ToTrim();
				value.Label = addressRow.ADR_LNK_NAM.ToTrim();
				value.Contact = addressRow.ADR_CNT.ToTrim();
				value.State = addressRow.ADR_STA.ToTrim();
				// Unlike the other ids, the company id stays nullable instead of being converted
				// with the 0 argument.
				value.CompanyId = addressRow.CPY_ID.ToInt32Nullable();
				value.Scope = addressRow.ADR_SCOPE.ToEnumType<AddressScope>();
			}
			return value;
		}
		internal static List<Address> ToAddressesList(this Address_Table addressTable)
		{
			List<Address> list = new List<Address>();
			// A null or empty table gives an empty list, never null.
			if (addressTable != null && addressTable.Count > 0)
			{
				using (IEnumerator<Address_Row> enumerator = addressTable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Address_Row addressRow = enumerator.Current;
						list.Add(addressRow.ToAddress());
					}
				}
			}
			return list;
		}
		internal static Address_Row ToNewRow(this IAddressSave address, Address_Table addressTable)
		{
			// The row is only created and filled here; this method does not add it to the table.
			var row = new Address_Row(addressTable.GetTable());
			address.ToRow(row);
			return row;
		}
		internal static void ToRow(this IAddressSave address, Address_Row addressRow)
		{
			// Only these columns are written: id, country name, label, company id and scope are
			// left as they are. The type column is written even though ToAddress never reads it.
			addressRow.LogicObject = address;
			addressRow.ADR_AD2 = address.Address2.ToTrimNullable();
			addressRow.ADR_CNT = address.Contact.ToTrimNullable();
			addressRow.ADR_CIT = address.City.ToTrimNullable();
			addressRow.CTY_ID = address.CountryId.ToInt32Nullable();
			addressRow.ADR_TEL = address.Phone.ToTrimNullable();
			addressRow.ADR_ZIP = address.ZipCode.ToTrimNullable();
			addressRow.ADR_AD1 = address.Address1.ToTrimNullable();
			addressRow.ADR_EML = address.Email.ToTrimNullable();
			addressRow.ADR_FAX = address.Fax.ToTrimNullable();
			addressRow.ADR_STA = address.State.ToTrimNullable();
			addressRow.ADR_TYP = address.AddressType.ToInt32();
		}
	}
}
