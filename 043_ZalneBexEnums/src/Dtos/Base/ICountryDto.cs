namespace ZalneBex.Base
{
	/// <summary>
	/// A country.
	/// </summary>
	public interface ICountryDto
	{
		int? Id { get; set; }

		string Name { get; set; }
	}
}
