using System;

namespace ZalneBex.Authorization
{
	/// <summary>
	/// The renewed tokens (TokenClient.RefreshToken), as 158's RefreshTokenResponseDto names them.
	/// </summary>
	public class RefreshTokenResponseDto
	{
		public string AccessToken { get; set; }

		public string RefreshToken { get; set; }

		public DateTime ExpiresIn { get; set; }
	}
}
