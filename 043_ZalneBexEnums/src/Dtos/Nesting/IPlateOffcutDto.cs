namespace ZalneBex.Nesting
{
	/// <summary>
	/// A plate offcut.
	/// </summary>
	public interface IPlateOffcutDto
	{
	}
}
