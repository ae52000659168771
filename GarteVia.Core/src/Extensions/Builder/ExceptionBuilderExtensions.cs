using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using GarteVia.Core.Exceptions;

namespace GarteVia.Core.Extensions.Builder;

/// <summary>
/// Registers the problem-details response format and the global exception handler used for request
/// errors.
/// </summary>
public static class ExceptionBuilderExtensions
{
    /// <summary>
    /// Each error response gets the request id, and when a bad-request exception has an inner
    /// exception, that inner exception's type and message are added too.
    /// </summary>
    public static TBuilder AddErrorServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        var logger = LogManager.GetCurrentClassLogger();
        logger.Trace("Setting up error services...");

        // Register exception handling
        builder.Services.AddProblemDetails(options =>
            options.CustomizeProblemDetails = context =>
            {
                // TryAdd leaves an existing "Request identifier" entry in place and does not throw
                // on a duplicate key. TraceIdentifier lets a response be matched to server log
                // entries.
                context.ProblemDetails.Extensions.TryAdd("Request identifier", context.HttpContext.TraceIdentifier);

                // Only the inner exception of a bad request is reported; an exception without one,
                // a server error, or a response with no exception at all, gets just the request id.
                if (context.Exception?.InnerException != null
                    && context.HttpContext.Response.StatusCode == StatusCodes.Status400BadRequest)
                    context.ProblemDetails.Extensions.TryAdd("Exception",
                        new Dictionary<string, object?>
                        {
                            { "Type", context.Exception.InnerException?.GetType().Name },
                            { "Message", context.Exception.InnerException?.Message }
                        });
            });

        // The handler is called through the exception-handling middleware, so it only works if the
        // app pipeline also calls UseExceptionHandler.
        builder.Services.AddExceptionHandler<GlobalExceptionHandler>();

        // Returns the same builder so calls can be chained.
        return builder;
    }
}
