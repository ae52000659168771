namespace ZalneBex.Analysis
{
	/// <summary>
	/// A dashboard card.
	/// </summary>
	public interface IDashboadCardDto
	{
	}
}
