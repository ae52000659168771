namespace ZalneBex.Base
{
	/// <summary>
	/// An employee (ProjectManagerApiClient.GetEmployees).
	/// </summary>
	public class EmployeeDto : IEmployeeDto
	{
		public string Badge { get; set; }

		public string FirstName { get; set; }

		public int Id { get; set; }

		public string Matricule { get; set; }

		public string Name { get; set; }

		public int? UserId { get; set; }
	}
}
