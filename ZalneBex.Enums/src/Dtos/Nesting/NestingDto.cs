namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting.
	/// </summary>
	public class NestingDto : INestingDto
	{
		public int CompanyId { get; set; }

		public string Description { get; set; }

		public int Id { get; set; }

		public int Number { get; set; }
	}
}
