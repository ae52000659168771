namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation.Base.Resources
{
    /// <summary>
    /// The user check's message class, in no part: its texts did not come with the commit: each its own name in words (chosen).
    /// </summary>
    internal class CommonResources
    {
        internal static CommonResources Instance { get; } = new CommonResources();

        internal string UnableToFindUser => "Unable to find the user";
    }
}
