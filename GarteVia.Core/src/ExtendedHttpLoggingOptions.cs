using Microsoft.AspNetCore.HttpLogging;

namespace GarteVia.Core;

/// <summary>
/// The HTTP logging options of a backend, read from the "HttpLogging" section of its configuration.
/// </summary>
public class ExtendedHttpLoggingOptions(IConfiguration configuration)
{
    public HttpLoggingOptions HttpLoggingOptions { get; } = new();

    public ExtendedHttpLoggingOptions GetHttpLoggingOptions()
    {
        configuration.GetSection("HttpLogging").Bind(HttpLoggingOptions);
        return this;
    }
}
