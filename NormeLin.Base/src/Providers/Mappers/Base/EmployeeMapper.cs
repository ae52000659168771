/*
 * Converts employee data rows into logic-layer Employee objects, for one row or a whole table; the
 * table method passes each row to the row method, so both share one field mapping.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using Jalvavel.Logic.Objects.Base;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Base
{
	internal static class EmployeeMapper
	{
		internal static Logic.Objects.Base.Employee EmployeeRowToEmployee(Employee_Row employeeRow)
		{
			Logic.Objects.Base.Employee employee = null;

			// A null row yields null, so callers must check the result.
			if (employeeRow != null)
			{
				employee = MapperHelper.GetLogicObjectReference<Logic.Objects.Base.Employee>(employeeRow);
				employee.Badge = employeeRow.EMP_BADGE_NUM.ToTrim();
				employee.Name = employeeRow.EMP_NAME.ToTrim();
				employee.FirstName = employeeRow.EMP_1ST_NAME.ToTrim();
				employee.Matricule = employeeRow.EMP_REG_NUM.ToTrim();
				employee.Id = employeeRow.EMP_ID.ToInt32(0);
				employee.UserId = employeeRow.USR_ID.ToInt32Nullable();
			}

			return employee;
		}

		internal static List<Logic.Objects.Base.Employee> EmployeeTableToEmployeesList(Employee_Table employeeTable)
		{
			var employees = new List<Logic.Objects.Base.Employee>();
			// A null or empty table yields an empty list, never null; otherwise the list holds one
			// entry per row in table order.
			if (employeeTable != null && employeeTable.Count > 0)
			{
				employees = new List<Logic.Objects.Base.Employee>();
				foreach (var employeeRow in employeeTable)
				{
					employees.Add(EmployeeRowToEmployee(employeeRow));
				}
			}
			return employees;
		}
	}
}
