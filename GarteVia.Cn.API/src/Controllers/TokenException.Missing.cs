using System;

namespace GarteVia.Cn.API.Controllers
{
	/// <summary>
	/// The state of the access token that a failed call reports (BackendApiController.ExceptionContent logs a
	/// missing token as a warning). Written from its caller: no part holds it.
	/// </summary>
	public enum TokenStatus
	{
		NotValid,
		NotFound
	}

	/// <summary>
	/// A call refused for its access token; BackendApiController logs it (and a NotValid one as a warning too).
	/// </summary>
	public class TokenException : Exception
	{
		public TokenStatus TokenStatus { get; }

		public TokenException(TokenStatus tokenStatus, string message)
			: base(message)
		{
			TokenStatus = tokenStatus;
		}
	}

	/// <summary>
	/// A token whose status was not found; BackendApiController does not log it.
	/// </summary>
	public class TokenStatusNotFoundException : TokenException
	{
		public TokenStatusNotFoundException(string message)
			: base(TokenStatus.NotFound, message)
		{
		}
	}
}
