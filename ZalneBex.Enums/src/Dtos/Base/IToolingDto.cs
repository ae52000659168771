namespace ZalneBex.Base
{
	/// <summary>
	/// A tooling.
	/// </summary>
	public interface IToolingDto
	{
		int? CompanyId { get; set; }

		int Id { get; set; }

		ValvoNia.Base.Enums.Usinage Machining { get; set; }
	}
}
