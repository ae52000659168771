using System;

namespace ZalneBex.Authorization
{
	/// <summary>
	/// The tokens the back-end's token route hands back (TokenClient.GetToken), as 158's GetTokenResponseDto names them.
	/// </summary>
	public class GetTokenResponseDto
	{
		public string AccessToken { get; set; }

		public DateTime ExpiresIn { get; set; }

		public string RefreshToken { get; set; }
	}
}
