namespace Jalvavel.Setup.Assist
{
    /// <summary>
    /// The strongly typed texts of the setup steps' log entries and titles (Res.resx).
    /// </summary>
    internal static class Res
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Setup.Assist.Res", typeof(Res).Assembly);
                return resourceMan;
            }
        }

        // The culture follows the one chosen for Properties.Resources in the form's constructor.
        private static global::System.Globalization.CultureInfo Culture => global::Jalvavel.Setup.Assist.Properties.Resources.Culture;

        internal static string errSetIDDBMess => ResourceManager.GetString("errSetIDDBMess", Culture);

        internal static string errSetIDDBTitle => ResourceManager.GetString("errSetIDDBTitle", Culture);

        internal static string errSetVerDBMess => ResourceManager.GetString("errSetVerDBMess", Culture);

        internal static string lblCheckPath01NewWiz => ResourceManager.GetString("lblCheckPath01NewWiz", Culture);

        internal static string lblCheckPath01NewWizKOOther => ResourceManager.GetString("lblCheckPath01NewWizKOOther", Culture);

        internal static string lblCheckPath01NewWizOKNullPath => ResourceManager.GetString("lblCheckPath01NewWizOKNullPath", Culture);

        internal static string lblCheckPath01NewWizOKOther => ResourceManager.GetString("lblCheckPath01NewWizOKOther", Culture);

        internal static string lblTestDBConMessKO => ResourceManager.GetString("lblTestDBConMessKO", Culture);

        internal static string lblTestDBConTitleKO => ResourceManager.GetString("lblTestDBConTitleKO", Culture);

        internal static string msgNotFullDbName => ResourceManager.GetString("msgNotFullDbName", Culture);

        internal static string testDBConMess0 => ResourceManager.GetString("testDBConMess0", Culture);

        internal static string testDBConMess1p2Plus => ResourceManager.GetString("testDBConMess1p2Plus", Culture);

        internal static string testDBConTitle0 => ResourceManager.GetString("testDBConTitle0", Culture);

        internal static string wNewDBJonDisplayDropDatabaseMessageTitle => ResourceManager.GetString("wNewDBJonDisplayDropDatabaseMessageTitle", Culture);
    }
}
