namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
    /// <summary>
    /// The texts of the FNC import (its name, file filter, progress and end messages and the profile row filter), read by their
    /// names from the Fnc_Interfaces_Str resource, whose .resx did not come with the commit: the name and the progress message
    /// each their name in words (chosen); the file filter, the end message's translation key and the row filter are read from
    /// the resource, which fails until it is there.
    /// </summary>
    internal static class Fnc_Interfaces_Str
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Fnc.Import.Fnc_Interfaces_Str", typeof(Fnc_Interfaces_Str).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        // the import's name
        internal static string _1 => "FNC import";

        internal static string _3 => ResourceManager.GetString("_3", Culture);

        internal static string Msg_1106 => "File {0} of {1}: {2}";

        internal static string Filter_1136 => ResourceManager.GetString("Filter_1136", Culture);

        internal static string End_1 => ResourceManager.GetString("End_1", Culture);
    }
}
