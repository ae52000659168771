using System;

namespace GarteVia.API
{
    /// <summary>
    /// Named by Startup as the session name of the file log it starts when hosted under IIS (never in the self-hosted
    /// service). Nothing shows what it holds, so it throws.
    /// </summary>
    internal static class YearOfSignintJsonSerializer
    {
        internal static string Instance => throw new NotSupportedException("YearOfSignintJsonSerializer.Instance: nothing in the commit shows its value");
    }
}
