namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// The texts the templated-entity updaters log after their own text, by their names in the TradEx resource (whose .resx
    /// did not come with the commit): each its own name in words (chosen).
    /// </summary>
    internal static class TradEx
    {
        internal static string Updating => ": updating";

        internal static string ExceptionOccur => ": an exception occurred";
    }
}
