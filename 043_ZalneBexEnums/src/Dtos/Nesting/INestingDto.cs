namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting.
	/// </summary>
	public interface INestingDto
	{
		int CompanyId { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		int Number { get; set; }
	}
}
