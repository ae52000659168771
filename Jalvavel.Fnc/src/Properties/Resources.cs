namespace Jalvavel.Fnc.Properties
{
    /// <summary>
    /// The strings of this assembly's Properties.Resources, whose .resx did not come with the commit: each its own name in
    /// words (chosen).
    /// </summary>
    internal static class Resources
    {
        internal static string ARGUMENT_NULL => "The argument is null";
        internal static string IDS_HOLE_ARGUMENT_NULL => "The hole is null";
        internal static string IDS_MARK_ARGUMENT_NULL => "The marking is null";
    }
}
