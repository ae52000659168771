/*
 * Reads employees in full, by id or id set, or filtered by optional company, user and function ids
 * plus an EmployeeFilter.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IEmployeeProvider {
		List<IEmployee> GetAll();
		List<IEmployee> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter);
		IEmployee GetEmployee(int empId);
		List<IEmployee> GetEmployeesByIds(HashSet<int> empIds);
	}
}
