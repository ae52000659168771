namespace ZalneBex.Base
{
	/// <summary>
	/// A country (BaseInfosApiClient.GetCountries).
	/// </summary>
	public class CountryDto : ICountryDto
	{
		public int? Id { get; set; }

		public string Name { get; set; }
	}
}
