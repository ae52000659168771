/*
 * Carries the employees found by a read and a workstation test flag.
 */
using Jalvavel.Processes.Api.Model;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Employee
{
    public class EmployeeReaderResult
    {
        public List<Jalvavel.Processes.Api.Model.Employee> Employees { get; set; }

        public bool TestWorkstationResult { get; set; }

        public EmployeeReaderResult()
        {
        }

        public Jalvavel.Processes.Api.Model.Employee GetFirst()
        {
            // Returns null when Employees is null or empty, because ?. makes Count null and null >
            // 0 is false.
            return Employees?.Count > 0 ? Employees.First() : null;
        }
    }
}
