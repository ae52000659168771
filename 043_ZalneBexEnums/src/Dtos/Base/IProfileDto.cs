namespace ZalneBex.Base
{
	/// <summary>
	/// A profile.
	/// </summary>
	public interface IProfileDto
	{
	}
}
