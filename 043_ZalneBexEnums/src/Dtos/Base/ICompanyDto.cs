namespace ZalneBex.Base
{
	/// <summary>
	/// A company.
	/// </summary>
	public interface ICompanyDto
	{
		int Id { get; set; }

		string Name { get; set; }
	}
}
