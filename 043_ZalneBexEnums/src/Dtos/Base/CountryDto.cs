namespace ZalneBex.Base
{
	/// <summary>
	/// A country (BaseInfosApiClient.GetCountries).
	/// </summary>
	public class CountryDto : ICountryDto
	{
	}
}
