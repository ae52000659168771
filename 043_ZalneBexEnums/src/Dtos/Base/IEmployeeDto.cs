namespace ZalneBex.Base
{
	/// <summary>
	/// An employee.
	/// </summary>
	public interface IEmployeeDto
	{
	}
}
