/*
 * Registers SignalR with the JSON hub protocol, with detailed client errors only in development
 * and a raised limit on incoming messages.
 */
using NLog;

namespace GarteVia.Core.Extensions.Builder;

public static class SignalRBuilderExtensions
{
    public static TBuilder AddSignalRServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        Logger logger = LogManager.GetCurrentClassLogger();

        logger.Trace("AddSignalRServices");

        builder.Services.AddSignalR((options) =>
                        {
                            // Detailed errors send exception messages to clients only in
                            // the development environment.
                            options.EnableDetailedErrors = builder.Environment.IsDevelopment();
                            // The largest incoming hub message, in bytes. 102400000 / 1048576 is
                            // about 97.7 MiB.
                            options.MaximumReceiveMessageSize = 102400000;
                        })
                        .AddJsonProtocol((options) =>
                        {
                        });

        return builder;
    }
}
