namespace ZalneBex.Base
{
	/// <summary>
	/// A company (BaseInfosApiClient.GetCompanies).
	/// </summary>
	public class CompanyDto : ICompanyDto
	{
	}
}
