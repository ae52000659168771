// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
internal class MessageException : System.Exception
{
    public MessageException(string message, object[] args)
        : base(args == null || args.Length == 0 ? message : string.Format(message, args))
    {
    }

    public MessageException(ErrorCode errorCode, string message)
        : base(message)
    {
        ErrorCode = errorCode;
    }

    public ErrorCode ErrorCode { get; }
}
