namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// The export texts Cam3DProjectImportManager's log items read by name from the ResExport resource (whose .resx did not
    /// come with the commit): the messages each its own name in words (chosen); ProgarlaVelPart, a suffix of the profile
    /// code that nothing shows, throws.
    /// </summary>
    internal static class ResExport
    {
        internal static string AssemblyHaveNoParts => "The assembly has no parts";

        internal static string ProfilIsMissing => "The profile is missing";

        internal static string ProgarlaVelPart => throw new System.NotSupportedException("ResExport.ProgarlaVelPart: its value did not come with the commit");
    }

    /// <summary>
    /// The log texts Cam3DProjectImportManager writes, by name in the ResLog resource (whose .resx did not come with the
    /// commit): each its own name in words (chosen), the part's name following.
    /// </summary>
    internal static class ResLog
    {
        internal static string ExceptionDuringCreatingLog => "Exception while creating the log of the part ";
    }
}
