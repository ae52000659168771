namespace ZalneBex.Base
{
	/// <summary>
	/// A company.
	/// </summary>
	public interface ICompanyDto
	{
	}
}
