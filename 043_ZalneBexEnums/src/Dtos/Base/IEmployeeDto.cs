namespace ZalneBex.Base
{
	/// <summary>
	/// An employee.
	/// </summary>
	public interface IEmployeeDto
	{
		string Badge { get; set; }

		string FirstName { get; set; }

		int Id { get; set; }

		string Name { get; set; }
	}
}
