namespace Jalvavel.Processes.Base
{
    using System;

    /// <summary>
    /// The CAD regular expressions (in no part; its namespace is 156's): only the normalized piece-mark pattern that
    /// SapExtension.NormalizePartMark reads. No piece shows the pattern, so reading it throws.
    /// </summary>
    internal static class RegExpCad
    {
        /// <summary>The pattern of a normalized piece mark (not shown by any piece).</summary>
        internal static string PieceMarkNormalizedRegEx =>
            throw new NotImplementedException("The normalized piece-mark pattern is in no part.");
    }
}
