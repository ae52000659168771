namespace ZalneBex.Base
{
	/// <summary>
	/// A profile (BaseInfosApiClient.GetProfiles).
	/// </summary>
	public class ProfileDto : IProfileDto
	{
	}
}
