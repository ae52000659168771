namespace ZalneBex.Rights
{
	/// <summary>
	/// The rights of a contributor.
	/// </summary>
	public interface IContributorRightsDto
	{
		bool Visible { get; set; }
	}
}
