namespace ZalneBex.Analysis
{
	/// <summary>
	/// A key performance indicator answer for one key.
	/// </summary>
	public interface IKpiKeyResponseDto
	{
	}
}
