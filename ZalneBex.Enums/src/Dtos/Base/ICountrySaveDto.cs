namespace ZalneBex.Base
{
	/// <summary>
	/// A country to save.
	/// </summary>
	public interface ICountrySaveDto
	{
		int Id { get; set; }

		string Name { get; set; }
	}
}
