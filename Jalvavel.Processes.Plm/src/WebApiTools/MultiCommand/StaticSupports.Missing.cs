namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    /// <summary>
    /// The shared texts of the web API helpers that WaWaitForm compares the test-result answer with (the class did not come
    /// with the commit). The answer of a test that has ended is the JSON body of a true result.
    /// </summary>
    internal static class StaticSupports
    {
        internal const string TrueString = "true";
    }
}
