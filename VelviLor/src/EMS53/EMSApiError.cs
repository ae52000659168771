/*
 * Groups an HTTP status, a numeric error code and a message; the setters are private, so outside
 * code cannot change them after construction.
 */
namespace VelviLor.EMS53
{
    internal class EMSApiError
    {
        internal int HttpStatus { get; private set; }

        internal int ErrorCode { get; private set; }

        internal string ErrorMessage { get; private set; }

        internal EMSApiError(int status, int code, string message)
        {
            HttpStatus = status;
            ErrorCode = code;
            ErrorMessage = message;
        }
    }
}
