namespace ZalneBex.Base
{
	/// <summary>
	/// A user (BaseInfosApiClient.GetUsers).
	/// </summary>
	public class UserDto : IUserDto
	{
	}
}
