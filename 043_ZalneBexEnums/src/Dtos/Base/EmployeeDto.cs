namespace ZalneBex.Base
{
	/// <summary>
	/// An employee (ProjectManagerApiClient.GetEmployees).
	/// </summary>
	public class EmployeeDto : IEmployeeDto
	{
	}
}
