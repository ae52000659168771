namespace ZalneBex.Base
{
	/// <summary>
	/// A company (BaseInfosApiClient.GetCompanies).
	/// </summary>
	public class CompanyDto : ICompanyDto
	{
		public string Description { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }
	}
}
