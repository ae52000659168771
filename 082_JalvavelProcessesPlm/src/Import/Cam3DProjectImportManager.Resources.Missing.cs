namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// The export texts Cam3DProjectImportManager's log items read by name from the ResExport resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as PartActionTraductions does.
    /// </summary>
    internal static class ResExport
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.Import.ResExport", typeof(ResExport).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AssemblyHaveNoParts => ResourceManager.GetString("AssemblyHaveNoParts", Culture);

        internal static string ProfilIsMissing => ResourceManager.GetString("ProfilIsMissing", Culture);

        internal static string ProgarlaVelPart => ResourceManager.GetString("ProgarlaVelPart", Culture);
    }

    /// <summary>
    /// The log texts Cam3DProjectImportManager writes, read by name from the ResLog resource (whose .resx did not come with
    /// the commit: a read fails until it is there).
    /// </summary>
    internal static class ResLog
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.Import.ResLog", typeof(ResLog).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ExceptionDuringCreatingLog => ResourceManager.GetString("ExceptionDuringCreatingLog", Culture);
    }
}
