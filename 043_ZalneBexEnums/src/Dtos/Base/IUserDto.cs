namespace ZalneBex.Base
{
	/// <summary>
	/// A user.
	/// </summary>
	public interface IUserDto
	{
	}
}
