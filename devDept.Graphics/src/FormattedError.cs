/// <summary>
/// Exception carrying a message, optionally with an ErrorCode, passed to MessageException.
/// </summary>
internal sealed class FormattedError : MessageException
{
    /// <summary>
    /// Passes an empty object array as the base constructor's argument list.
    /// </summary>
    public FormattedError(string message) : base(message, new object[0])
    {
    }

    public FormattedError(ErrorCode errorCode, string message) : base(errorCode, message)
    {
    }
}
