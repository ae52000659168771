using System;

namespace Jalvavel.Solrozo.Api
{
    /// <summary>
    /// The CAM program's automation server names the 3.8 exporter creates its nesting and path servers from (a ProgID and
    /// a class id). No part gives their values, so each read throws.
    /// </summary>
    internal static class Constants
    {
        internal static string ServerId => throw new NotSupportedException("Jalvavel.Solrozo.Api.Constants.ServerId: no part gives its value");

        internal static string PathFinderServerId => throw new NotSupportedException("Jalvavel.Solrozo.Api.Constants.PathFinderServerId: no part gives its value");
    }
}
