// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    /// <summary>The catalogs of the open model: the profiles, materials and bolts that the caller inserted since it was made.</summary>
    internal static class CatalogStore
    {
        internal static readonly List<ProfileItem> Profiles = new List<ProfileItem>();
        internal static readonly List<MaterialItem> Materials = new List<MaterialItem>();
        internal static readonly List<BoltItem> Bolts = new List<BoltItem>();

        /// <summary>A new model starts with empty catalogs.</summary>
        internal static void Clear()
        {
            Profiles.Clear();
            Materials.Clear();
            Bolts.Clear();
        }

        /// <summary>The height and width of a library profile: its parameters h and b (t and b for a plate).</summary>
        internal static bool GetProfileSize(string profile, out double height, out double width)
        {
            height = width = 0;
            LibraryProfileItem item = Profiles.Find(p => p is LibraryProfileItem && ((LibraryProfileItem)p).ProfileName == profile) as LibraryProfileItem;
            if (item == null)
                return false;
            bool found = false;
            foreach (ProfileItemParameter parameter in item.aProfileItemParameters)
            {
                string symbol = parameter.Symbol ?? string.Empty;
                if (symbol == "h" || symbol == "t")
                {
                    height = parameter.Value;
                    found = true;
                }
                else if (symbol == "b")
                    width = parameter.Value;
            }
            if (width == 0)
                width = height;
            return found;
        }
    }
}
