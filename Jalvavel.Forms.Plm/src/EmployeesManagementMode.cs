/*
 * Internal management modes with default values: Employees is 0, Workstations 1.
 */
namespace Jalvavel.Forms.Plm
{
	internal enum EmployeesManagementMode
	{
		Employees, Workstations,
	}
}
