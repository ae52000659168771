namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking to save.
	/// </summary>
	public interface IBookingSaveDto
	{
	}
}
