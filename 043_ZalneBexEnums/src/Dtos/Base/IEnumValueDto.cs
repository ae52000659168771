namespace ZalneBex.Base
{
	/// <summary>
	/// A value of a back-end enum.
	/// </summary>
	public interface IEnumValueDto
	{
	}
}
