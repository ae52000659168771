namespace ZalneBex.Base
{
	/// <summary>
	/// A country.
	/// </summary>
	public interface ICountryDto
	{
	}
}
