namespace ZalneBex.Base
{
	/// <summary>
	/// A material code.
	/// </summary>
	public interface IMaterialCodeDto
	{
		int? CompanyId { get; set; }

		int Id { get; set; }
	}
}
