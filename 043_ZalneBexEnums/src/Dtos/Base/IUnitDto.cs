namespace ZalneBex.Base
{
	/// <summary>
	/// A unit.
	/// </summary>
	public interface IUnitDto
	{
	}
}
