namespace ZalneBex.Analysis
{
	/// <summary>
	/// A dashboard card.
	/// </summary>
	public class DashboadCardDto : IDashboadCardDto
	{
	}
}
