namespace ZalneBex.Base
{
	/// <summary>
	/// A company.
	/// </summary>
	public interface ICompanyDto : IDto
	{
		int Id { get; set; }

		string Name { get; set; }

		// the company's description, which CompanyDto holds (172's CompanyViewModel shows it)
		string Description { get; set; }
	}
}
