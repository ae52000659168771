namespace ZalneBex.Authorization
{
	/// <summary>
	/// The renewal request of the back-end's token route (TokenClient.RefreshToken), as 158's RefreshTokenQueryDto names it.
	/// </summary>
	public class RefreshTokenQueryDto
	{
		public string AccessToken { get; set; }

		public string RefreshToken { get; set; }
	}
}
