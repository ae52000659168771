/*
 * Retrieves companies for a user, for an employee, for a set of ids, for one id or in full, and
 * reads named parameters of one company.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface ICompanyProvider {
		List<ICompany> GetUserCompanies(int userId);
		List<ICompany> GetCompanies(HashSet<int> cpyIds);
		ICompany GetCompany(int cpyId);
		List<IParameter> GetParameters(int cpyId, IEnumerable<string> parameterNameList);
		List<ICompany> GetEmployeeCompanies(int empId);
		List<ICompany> GetAllCompanies();
	}
}
