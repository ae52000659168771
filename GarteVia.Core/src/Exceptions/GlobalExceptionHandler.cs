/*
 * Turns an unhandled exception into a problem details response. It logs the exception, sets 400
 * for ApplicationException or BadHttpRequestException and 500 for anything else, then writes the
 * body through the injected problem details service and returns whether that write succeeded.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;


namespace GarteVia.Core.Exceptions;
#pragma warning disable ASP0029, ASP0027;
internal sealed class GlobalExceptionHandler(
    IProblemDetailsService problemDetailsService, 
    ILogger<GlobalExceptionHandler> logger
) : IExceptionHandler {

    public async ValueTask<bool> TryHandleAsync(
        HttpContext httpContext,
        Exception exception,
        CancellationToken cancellationToken
    ) {
        logger.LogError(exception, @"‣ Global exception handler :: `" + exception.Message);
        httpContext.Response.StatusCode = exception switch {
            ApplicationException or BadHttpRequestException => StatusCodes.Status400BadRequest,
            _ => StatusCodes.Status500InternalServerError
        };
        return await problemDetailsService.TryWriteAsync(context: new ProblemDetailsContext {
            HttpContext = httpContext,
            Exception = exception,
            ProblemDetails = new ProblemDetails {
                Title = @"Internal server error.",
                Type = exception.GetType().Name,
                Detail = httpContext.Response.StatusCode == StatusCodes.Status400BadRequest ? exception.Message : null,
                Status = httpContext.Response.StatusCode,
            }
        });
    }
}
