/*
 * Reads employee records through Employee_Factory on the provider's Connection, converts the
 * returned table or row with EmployeeMapper into concrete Employee objects, and returns them typed
 * as IEmployee. Each list method returns null when the mapper yields null, instead of an empty
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Employee;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using ZalneBex.Enums.ProjectManager;
using IEmployee = Jalvavel.Logic.Objects.Base.IEmployee;
using NormeLin.Base.Providers.Mappers.Base;

namespace NormeLin.Base.Providers.Base
{
    public class EmployeeProvider : ProviderBase, IEmployeeProvider
    {

        public EmployeeProvider(IDbParams dbParams) : base(dbParams)
        {

        }
        public List<IEmployee> GetAll()
        {
            List<Jalvavel.Logic.Objects.Base.Employee> emps = EmployeeMapper.EmployeeTableToEmployeesList(Employee_Factory.GetAll(Connection));
            if (emps == null)
                return null;

            // ToList<IEmployee> builds a new list typed by the interface, because a List<Employee>
            // cannot be returned where List<IEmployee> is expected.
            return emps.ToList<IEmployee>();
        }
        /// <summary>
        /// The three nullable filters and the EmployeeFilter are passed to the factory unchanged,
        /// so how a null filter is treated is decided there.
        /// </summary>
        public List<IEmployee> GetEmployees(int? companyId, int? userId, int? employeeFunction, EmployeeFilter employeeFilter)
        {
            List<Jalvavel.Logic.Objects.Base.Employee> emps = EmployeeMapper.EmployeeTableToEmployeesList(Employee_Factory.GetEmployees(companyId, userId, employeeFunction, employeeFilter, Connection));

            if (emps == null)
                return null;

            return emps.ToList<IEmployee>();
        }
        public IEmployee GetEmployee(int empId)
        {
            // Only the row returned by GetFirst is mapped into the employee.
            return EmployeeMapper.EmployeeRowToEmployee(Employee_Factory.GetById(empId, Connection).GetFirst());
        }
        public List<IEmployee> GetEmployeesByIds(HashSet<int> empIds)
        {
            List<Jalvavel.Logic.Objects.Base.Employee> emps = EmployeeMapper.EmployeeTableToEmployeesList(Employee_Factory.GetByIds(empIds, Connection));
            if (emps == null)
                return null;

            return emps.ToList<IEmployee>();
        }
    }
}
