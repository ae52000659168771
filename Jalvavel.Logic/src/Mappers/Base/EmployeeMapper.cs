/*
 * Converts employee records between the EmployeeDto form and the IEmployee/Employee form by
 * assigning the same six properties (Id, UserId, Name, FirstName, Badge, Matricule) one to one.
 * Each converter returns null for null input, and the list converter reuses the single-item one.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class EmployeeMapper
    {
        internal static class ToPoco
        {
            /// <summary>
            /// Takes the concrete EmployeeDto and returns null when it is null, so callers must
            /// handle a null Employee rather than an empty one.
            /// </summary>
            internal static Employee EmployeeDto(EmployeeDto employeeDto)
            {
                Employee Employee = null;

                if (employeeDto != null)
                {
                    Employee = new Employee
                    {
                        Name = employeeDto.Name,
                        Matricule = employeeDto.Matricule,
                        FirstName = employeeDto.FirstName,
                        Badge = employeeDto.Badge,
                        Id = employeeDto.Id,
                        UserId = employeeDto.UserId
                    };
                }
                return Employee;
            }
        }

        internal static class ToDto
        {
            /// <summary>
            /// Accepts any IEmployee implementation, not only Employee, and builds a concrete
            /// EmployeeDto from its interface properties; null in gives null out.
            /// </summary>
            internal static EmployeeDto Employee(IEmployee employee)
            {
                EmployeeDto employeeDto = null;
                if (employee != null)
                {
                    employeeDto = new EmployeeDto
                    {
                        Id = employee.Id,
                        FirstName = employee.FirstName,
                        Name = employee.Name,
                        Badge = employee.Badge,
                        Matricule = employee.Matricule,
                        UserId = employee.UserId
                    };
                }
                return employeeDto;
            }

            /// <summary>
            /// A null list gives null, and an empty list gives a new empty list. Each element goes
            /// through Employee in order, so a null element becomes a null entry at the same
            /// position.
            /// </summary>
            internal static List<IEmployeeDto> EmployeeList(List<IEmployee> employeeList)
            {
                List<IEmployeeDto> employeeDtoList = null;
                if (employeeList != null)
                {
                    employeeDtoList = new List<IEmployeeDto>();
                    if (employeeList.Count > 0)
                    {
                        foreach (IEmployee employee in employeeList)
                        {
                            employeeDtoList.Add(EmployeeMapper.ToDto.Employee(employee));
                        }
                    }
                }
                return employeeDtoList;
            }
        }
    }
}
