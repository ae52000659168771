namespace ZalneBex.Base
{
	/// <summary>
	/// A country.
	/// </summary>
	public interface ICountryDto : IDto
	{
		int? Id { get; set; }

		string Name { get; set; }
	}
}
