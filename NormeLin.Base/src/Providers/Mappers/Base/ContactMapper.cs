/*
 * Builds Contact logic objects from contact rows, either one row or a whole table. The row method
 * returns null for a null row and otherwise fills an object taken from MapperHelper. The table
 * method maps each row in enumeration order into a new list, which is empty for a null or empty
 * table.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contact;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
	using Contact = Jalvavel.Logic.Objects.Base.Contact;

	internal static class ContactMapper
	{
		internal static Contact ContactRowToContact(this Contact_Row contactRow)
		{
			Contact value = null;
			if (contactRow != null)
			{
				value = MapperHelper.GetLogicObjectReference<Contact>(contactRow);
				value.Id = contactRow.CON_ID.ToInt32(0);
				value.Name = contactRow.CON_NAME.ToTrim();
				// The stored civility value becomes the Civility enum through ToEnumType, while
				// every text field around it uses the plain trim.
				value.Title = contactRow.CON_CIV.ToEnumType<ValvoNia.Base.Enums.Civility>();
				value.Phone = contactRow.CON_TEL.ToTrim();
				value.Email = contactRow.CON_EML.ToTrim();
				value.Fax = contactRow.CON_FAX.ToTrim();
				value.Function = contactRow.CON_FUNC.ToTrim();
				value.FirstName = contactRow.CON_1ST_NAME.ToTrim();
				value.Comment1 = contactRow.CON_CMT1.ToTrim();
				value.Comment2 = contactRow.CON_CMT2.ToTrim();
				value.Comment3 = contactRow.CON_CMT3.ToTrim();
				value.Description = contactRow.CON_DES.ToTrim();
			}
			return value;
		}
		internal static List<Contact> ContactTableToContactsList(this Contact_Table contactTable)
		{
			List<Contact> list = new List<Contact>();
			if (contactTable != null && contactTable.Count > 0)
			{
				using (IEnumerator<Contact_Row> enumerator = contactTable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Contact_Row contactRow = enumerator.Current;
						list.Add(ContactRowToContact(contactRow));
					}
				}
			}
			return list;
		}
	}
}
