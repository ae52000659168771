namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
    /// <summary>
    /// The texts of the FNC import (its name, file filter, progress and end messages and the profile row filter), read by their
    /// names from the Fnc_Interfaces_Str resource, whose .resx did not come with the commit: a read fails until it is there
    /// (as 082's PartActionTraductions).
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

        internal static string _1 => ResourceManager.GetString("_1", Culture);

        internal static string _3 => ResourceManager.GetString("_3", Culture);

        internal static string Msg_1106 => ResourceManager.GetString("Msg_1106", Culture);

        internal static string Filter_1136 => ResourceManager.GetString("Filter_1136", Culture);

        internal static string End_1 => ResourceManager.GetString("End_1", Culture);
    }
}
