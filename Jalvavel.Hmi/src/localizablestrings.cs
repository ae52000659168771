using System;

namespace Jalvavel.Hmi
{
    /// <summary>
    /// Localizable messages of this part's machine processes. Written here: the class did not come with the commit,
    /// nor did its texts.
    /// </summary>
    internal static class localizablestrings
    {
        public static string ArgShouldBeNull => throw new NotSupportedException("localizablestrings.ArgShouldBeNull: its value did not come with the commit");
    }
}
