// The grid-layout names the packaging manager's count-column rewrite reads (ApsIn_NP_ENTITIES, in no part), written from its caller.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the names of a saved grid layout that FormMainPackagingManager's
    /// ReplaceCountControlAttributes reads: the control tag and its name attribute, the count column's name, its 33
    /// attribute names and the 10 values it sets. Their texts did not come with the commit: each is read by its entry
    /// name from the table "ApsIn_NP_ENTITIES" (the table beside this file, ApsIn_NP_ENTITIES.Missing.resx, holds the
    /// entries read here with empty values). Nothing calls the rewrite yet.
    /// </summary>
    internal static class ApsIn_NP_ENTITIES
    {
        private static ResourceManager resourceManager;

        private static string GetString(string name)
        {
            if (resourceManager == null)
            {
                resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.ApsIn_NP_ENTITIES", typeof(ApsIn_NP_ENTITIES).Assembly);
            }
            return resourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }

        internal static string DATA_CONTROL => GetString(nameof(DATA_CONTROL));
        internal static string DATA_CONTROL_NAME => GetString(nameof(DATA_CONTROL_NAME));
        internal static string COMPTAGE => GetString(nameof(COMPTAGE));
        internal static string COMPTAGE_ATTRIBUTE_01 => GetString(nameof(COMPTAGE_ATTRIBUTE_01));
        internal static string COMPTAGE_ATTRIBUTE_02 => GetString(nameof(COMPTAGE_ATTRIBUTE_02));
        internal static string COMPTAGE_ATTRIBUTE_03 => GetString(nameof(COMPTAGE_ATTRIBUTE_03));
        internal static string COMPTAGE_ATTRIBUTE_04 => GetString(nameof(COMPTAGE_ATTRIBUTE_04));
        internal static string COMPTAGE_ATTRIBUTE_05 => GetString(nameof(COMPTAGE_ATTRIBUTE_05));
        internal static string COMPTAGE_ATTRIBUTE_06 => GetString(nameof(COMPTAGE_ATTRIBUTE_06));
        internal static string COMPTAGE_ATTRIBUTE_07 => GetString(nameof(COMPTAGE_ATTRIBUTE_07));
        internal static string COMPTAGE_ATTRIBUTE_08 => GetString(nameof(COMPTAGE_ATTRIBUTE_08));
        internal static string COMPTAGE_ATTRIBUTE_09 => GetString(nameof(COMPTAGE_ATTRIBUTE_09));
        internal static string COMPTAGE_ATTRIBUTE_10 => GetString(nameof(COMPTAGE_ATTRIBUTE_10));
        internal static string COMPTAGE_ATTRIBUTE_11 => GetString(nameof(COMPTAGE_ATTRIBUTE_11));
        internal static string COMPTAGE_ATTRIBUTE_12 => GetString(nameof(COMPTAGE_ATTRIBUTE_12));
        internal static string COMPTAGE_ATTRIBUTE_13 => GetString(nameof(COMPTAGE_ATTRIBUTE_13));
        internal static string COMPTAGE_ATTRIBUTE_14 => GetString(nameof(COMPTAGE_ATTRIBUTE_14));
        internal static string COMPTAGE_ATTRIBUTE_15 => GetString(nameof(COMPTAGE_ATTRIBUTE_15));
        internal static string COMPTAGE_ATTRIBUTE_16 => GetString(nameof(COMPTAGE_ATTRIBUTE_16));
        internal static string COMPTAGE_ATTRIBUTE_17 => GetString(nameof(COMPTAGE_ATTRIBUTE_17));
        internal static string COMPTAGE_ATTRIBUTE_18 => GetString(nameof(COMPTAGE_ATTRIBUTE_18));
        internal static string COMPTAGE_ATTRIBUTE_19 => GetString(nameof(COMPTAGE_ATTRIBUTE_19));
        internal static string COMPTAGE_ATTRIBUTE_20 => GetString(nameof(COMPTAGE_ATTRIBUTE_20));
        internal static string COMPTAGE_ATTRIBUTE_21 => GetString(nameof(COMPTAGE_ATTRIBUTE_21));
        internal static string COMPTAGE_ATTRIBUTE_22 => GetString(nameof(COMPTAGE_ATTRIBUTE_22));
        internal static string COMPTAGE_ATTRIBUTE_23 => GetString(nameof(COMPTAGE_ATTRIBUTE_23));
        internal static string COMPTAGE_ATTRIBUTE_24 => GetString(nameof(COMPTAGE_ATTRIBUTE_24));
        internal static string COMPTAGE_ATTRIBUTE_25 => GetString(nameof(COMPTAGE_ATTRIBUTE_25));
        internal static string COMPTAGE_ATTRIBUTE_26 => GetString(nameof(COMPTAGE_ATTRIBUTE_26));
        internal static string COMPTAGE_ATTRIBUTE_27 => GetString(nameof(COMPTAGE_ATTRIBUTE_27));
        internal static string COMPTAGE_ATTRIBUTE_28 => GetString(nameof(COMPTAGE_ATTRIBUTE_28));
        internal static string COMPTAGE_ATTRIBUTE_29 => GetString(nameof(COMPTAGE_ATTRIBUTE_29));
        internal static string COMPTAGE_ATTRIBUTE_30 => GetString(nameof(COMPTAGE_ATTRIBUTE_30));
        internal static string COMPTAGE_ATTRIBUTE_31 => GetString(nameof(COMPTAGE_ATTRIBUTE_31));
        internal static string COMPTAGE_ATTRIBUTE_32 => GetString(nameof(COMPTAGE_ATTRIBUTE_32));
        internal static string COMPTAGE_ATTRIBUTE_33 => GetString(nameof(COMPTAGE_ATTRIBUTE_33));
        internal static string COMPTAGE_VALUE_01 => GetString(nameof(COMPTAGE_VALUE_01));
        internal static string COMPTAGE_VALUE_02 => GetString(nameof(COMPTAGE_VALUE_02));
        internal static string COMPTAGE_VALUE_03 => GetString(nameof(COMPTAGE_VALUE_03));
        internal static string COMPTAGE_VALUE_04 => GetString(nameof(COMPTAGE_VALUE_04));
        internal static string COMPTAGE_VALUE_05 => GetString(nameof(COMPTAGE_VALUE_05));
        internal static string COMPTAGE_VALUE_06 => GetString(nameof(COMPTAGE_VALUE_06));
        internal static string COMPTAGE_VALUE_07 => GetString(nameof(COMPTAGE_VALUE_07));
        internal static string COMPTAGE_VALUE_08 => GetString(nameof(COMPTAGE_VALUE_08));
        internal static string COMPTAGE_VALUE_09 => GetString(nameof(COMPTAGE_VALUE_09));
        internal static string COMPTAGE_VALUE_10 => GetString(nameof(COMPTAGE_VALUE_10));
    }
}
