/*
 * Turns any exception into an ErrorResponse with an HTTP status that defaults to 500. For the two
 * recognised exception kinds it also fills the error code and the detailed message.
 */
using ValvoNia.Base.Exceptions;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Exceptions;
using System;
using System.Net;

namespace Jalvavel.Logic.Mappers.Exceptions
{
    internal static class ExceptionMapper
    {
        internal static ErrorResponse ToErrorResponse(this Exception ex, HttpStatusCode statusCode = HttpStatusCode.InternalServerError)
        {
            var errorResp = new ErrorResponse(ex);
            if (ex is LogicException logicException)
            {
                // Only this error code overrides the caller's status, with 409 Conflict; every
                // other logic error keeps the status that was passed in.
                if (logicException.ErrorCode == ZalneBex.Enums.ErrorCode.ExistingMachineCharacteristics)
                {
                    statusCode = HttpStatusCode.Conflict;
                }

                errorResp.ErrorCode = logicException.ErrorCode;
                errorResp.DetailedMessage = logicException.DetailedMessage;
            }
            else if (ex is BaseException)
            {
                BaseException specificException = (BaseException)ex;
                if (!string.IsNullOrWhiteSpace(specificException.MessageTitle))
                {
                    // With a title present, the message becomes the title plus a newline, and the
                    // detail is then appended, so title "A" and detail "B" give "A", newline, "B".
                    errorResp.DetailedMessage = specificException.MessageTitle + Environment.NewLine;
                }

                errorResp.DetailedMessage += specificException.MessageDetail;
            }

            // The status is assigned last, so the Conflict override chosen above is the one that
            // takes effect.
            errorResp.StatusCode = statusCode;
            return errorResp;
        }
    }
}
