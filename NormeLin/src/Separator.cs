namespace NormeLin
{
    /// <summary>
    /// Separators put between the parts of a log line.
    /// </summary>
    public static class Separator
    {
        public const string Star = " * ";
    }
}
