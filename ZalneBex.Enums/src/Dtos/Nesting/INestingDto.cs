namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting.
	/// </summary>
	public interface INestingDto : IDto
	{
		int CompanyId { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		int Number { get; set; }
	}
}
