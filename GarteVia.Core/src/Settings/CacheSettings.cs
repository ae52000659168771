/*
 * Holds a cache expiration in minutes, which is zero unless set.
 */
namespace GarteVia.Core.Settings;

public class CacheSettings
{
    internal const string Section = "Cache";

    public int ExpirationInMinutes { get; init; }
}
