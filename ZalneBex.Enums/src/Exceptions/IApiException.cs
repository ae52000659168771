namespace ZalneBex.Exceptions
{
	/// <summary>
	/// An exception raised by a back-end API client call; it hands on what the server answered.
	/// </summary>
	public interface IApiException
	{
		/// <summary>
		/// Gets the server's answer: an <see cref="ErrorResponse"/>, the (truncated) response body, or null.
		/// </summary>
		object GetResponse();
	}
}
