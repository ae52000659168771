// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class LibraryProfileItem : ProfileItem
    {
        public string ProfileName { get; set; } = string.Empty;

        internal override string Key { get { return ProfileName; } }

        public bool Select(string ProfileName)
        {
            this.ProfileName = ProfileName;
            return Select();
        }
    }
}
