/*
 * Registers Razor Pages services so the host can serve page-based UI. It logs a trace line and
 * returns the builder for chaining.
 */
using NLog;

namespace GarteVia.Core.Extensions.Builder;

public static class UserInterfaceBuilderExtensions
{
    public static TBuilder AddUserInterfaceServices<TBuilder>(this TBuilder builder)
        where TBuilder : IHostApplicationBuilder
    {
        Logger logger = LogManager.GetCurrentClassLogger();

        logger.Trace("AddUserInterfaceServices");

        builder.Services.AddRazorPages();

        return builder;
    }
}
