namespace ZalneBex.Base
{
	/// <summary>
	/// An employee.
	/// </summary>
	public interface IEmployeeDto : IDto
	{
		string Badge { get; set; }

		string FirstName { get; set; }

		int Id { get; set; }

		string Name { get; set; }

		// held by EmployeeDto (the one implementation); 053's stock view models read it through this interface
		string Matricule { get; set; }

		int? UserId { get; set; }
	}
}
