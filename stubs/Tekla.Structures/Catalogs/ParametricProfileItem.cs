// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class ParametricProfileItem : ProfileItem
    {
        public string ProfilePrefix { get; set; } = string.Empty;

        internal override string Key { get { return ProfilePrefix; } }

        /// <summary>Selects the parametric profile whose prefix begins the profile name ("PL" for "PL10*200").</summary>
        public bool Select(string ProfileName)
        {
            ProfileItem found = CatalogStore.Profiles.Find(p => p is ParametricProfileItem && !string.IsNullOrEmpty(((ParametricProfileItem)p).ProfilePrefix)
                && (ProfileName ?? string.Empty).StartsWith(((ParametricProfileItem)p).ProfilePrefix, StringComparison.Ordinal)
                && (ProfileName.Length == ((ParametricProfileItem)p).ProfilePrefix.Length || char.IsDigit(ProfileName[((ParametricProfileItem)p).ProfilePrefix.Length])));
            if (found == null)
                return false;
            ProfilePrefix = ((ParametricProfileItem)found).ProfilePrefix;
            return Select();
        }

        /// <summary>The prefix of the catalog's parametric profile of this subtype, or "".</summary>
        public static string GetParametricProfilePrefix(int Subtype)
        {
            ProfileItem found = CatalogStore.Profiles.Find(p => p is ParametricProfileItem && (int)p.ProfileItemSubType == Subtype);
            return found == null ? string.Empty : ((ParametricProfileItem)found).ProfilePrefix;
        }
    }
}
