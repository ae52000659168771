using System;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// The number format that ViewportAutocad2D writes mouse coordinates with, through its alias `Tools`. No part holds
    /// the class and nothing shows the format, so reading it throws.
    /// </summary>
    internal static class Tools
    {
        internal static string PrecisionFormat => throw new NotSupportedException("Tools.PrecisionFormat: its body did not come with the commit");
    }
}
