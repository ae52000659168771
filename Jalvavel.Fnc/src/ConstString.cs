using System;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The exception messages of this assembly. The class did not come with the commit, so an
    /// error path that reads a message fails here.
    /// </summary>
    internal static class ConstString
    {
        public static string exc_001 => throw new NotSupportedException("ConstString.exc_001: its value did not come with the commit");
    }
}
