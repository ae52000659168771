/*
 * Reads companies and company parameters through Company_Factory and Param_Factory on the
 * inherited connection and maps the tables to ICompany or IParameter objects. Each list method
 * follows the same shape: it runs the query, maps the table, returns null when the mapped list is
 * null and otherwise casts each element to the interface.
 */
using NormeLin.Base.Company;
using NormeLin.Base.Param;
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Base
{
	public class CompanyProvider : ProviderBase, ICompanyProvider
	{
		#region Constructor
		public CompanyProvider(IDbParams dbParams) : base(dbParams) { }
		#endregion

		#region Public methods

		public List<ICompany> GetUserCompanies(int userId)
		{
			var companies = Company_Factory.GetCompaniesByUser(userId, Connection).CompanyTableToCompaniesList();

			// A null from the mapper is passed on as null rather than an empty list, so callers
			// must check for it; every list method here does the same.
			if (companies == null)
				return null;

			return companies.Cast<ICompany>().ToList();
		}

		public List<ICompany> GetCompanies(HashSet<int> cpyIds)
		{
			var companies = Company_Factory.GetByIds(cpyIds, Connection).CompanyTableToCompaniesList();

			if (companies == null)
				return null;

			return companies.Cast<ICompany>().ToList();
		}

		public ICompany GetCompany(int cpyId)
		{
			return Company_Factory.GetById(cpyId, Connection).GetFirst().CompanyRowToCompany();
		}

		public List<IParameter> GetParameters(int cpyId, IEnumerable<string> parameterNameList)
		{
			// The company id is wrapped in a list because the parameter query takes several
			// companies; parameterNameList limits which parameters are read.
			var parameters = Param_Factory.GetParams(new List<int> { cpyId }, parameterNameList, Connection).ParameterTableToParametersList();

			if (parameters == null)
				return null;

			return parameters.Cast<IParameter>().ToList();
		}

		public List<ICompany> GetEmployeeCompanies(int empId)
		{
			var companies = Company_Factory.GetByEmpId(empId, Connection).CompanyTableToCompaniesList();

			if (companies == null)
				return null;

			return companies.Cast<ICompany>().ToList();
		}

		public List<ICompany> GetAllCompanies()
		{
			var companies = Company_Factory.GetAll(Connection).CompanyTableToCompaniesList();

			if (companies == null)
				return null;

			return companies.Cast<ICompany>().ToList();
		}
		#endregion
	}
}
