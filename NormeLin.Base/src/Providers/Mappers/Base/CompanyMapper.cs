/*
 * Builds Company and Parameter logic objects from their rows. Each row method returns null for a
 * null row; otherwise it takes an object from MapperHelper for that row and fills its fields. Each
 * table method walks the table in enumeration order and collects one mapped object per row. It
 * returns an empty list for a null or empty table.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Param;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
	using Company = Jalvavel.Logic.Objects.Base.Company;

	internal static class CompanyMapper
	{
		internal static Company CompanyRowToCompany(this Company_Row companyRow)
		{
			Company value = null;
			if (companyRow != null)
			{
				value = MapperHelper.GetLogicObjectReference<Company>(companyRow);
				value.Id = companyRow.CPY_ID.ToInt32(0);
				value.Name = companyRow.CPY_NAM.ToTrim();
				// Description uses the nullable trim, while Name uses the plain one.
				value.Description = companyRow.CPY_DES.ToTrimNullable();
			}
			return value;
		}

		internal static List<Company> CompanyTableToCompaniesList(this Company_Table companyTable)
		{
			List<Company> list = new List<Company>();
			if (companyTable != null && companyTable.Count > 0)
			{
				using (IEnumerator<Company_Row> enumerator = companyTable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Company_Row company = enumerator.Current;
						list.Add(CompanyMapper.CompanyRowToCompany(company));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Despite its name, this maps a parameter row to a Parameter. Unlike the other mappers it
		/// is a plain static method, not an extension, so it is called with the row as an argument.
		/// </summary>
		internal static Parameter ParameterRowToCompany(Param_Row parameterRow)
		{
			Parameter value = null;
			if (parameterRow != null)
			{
				value = MapperHelper.GetLogicObjectReference<Parameter>(parameterRow);
				value.Id = parameterRow.PRM_ID.ToInt32(0);
				value.Name = parameterRow.PRM_NAM.ToTrim();
				value.Description = parameterRow.PRM_DES.ToTrimNullable();
				// The parameter's company id is converted with the 0 argument, while AddressMapper
				// keeps the company id nullable.
				value.CompanyId = parameterRow.CPY_ID.ToInt32(0);
				value.Value = parameterRow.GetValParam(null);
			}
			return value;
		}
		internal static List<Parameter> ParameterTableToParametersList(this Param_Table parameterTable)
		{
			List<Parameter> list = new List<Parameter>();
			if (parameterTable != null && parameterTable.Count > 0)
			{
				using (IEnumerator<Param_Row> enumerator = parameterTable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Param_Row parameterRow = enumerator.Current;
						list.Add(ParameterRowToCompany(parameterRow));
					}
				}
			}
			return list;
		}
	}
}
