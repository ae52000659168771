// Members of another version that 053's base nesting manager calls on the profile row (FormNestingManager.OnFilterRequired's flat-profile
// filter, FormNesting.PniImport's profile-equality rows); written from those callers. No table or query of this tree gives
// the columns PRF_SHAPE and PRF_LENGTH, and no piece shows the two routines' work: each throws.
using System;
using System.Data;

namespace NormeLin.Base.Profile
{
    public partial class Profile_Row
    {
        public object PRF_SHAPE => throw new NotSupportedException("column in no part");

        public object PRF_LENGTH => throw new NotSupportedException("column in no part");

        /// <summary>Whether the profile is the panel helper's material (flat) profile; no piece shows the test.</summary>
        public bool PanelHelperMaterialProfile() => throw new NotImplementedException("Profile_Row.PanelHelperMaterialProfile: another version's test; no piece shows it");

        /// <summary>
        /// A new row of the given table made from this profile's metadata (the PNI import fills it column by column);
        /// returned as a row of that table (chosen); no piece shows how it is made.
        /// </summary>
        public DataRow CreateChildByMeta(DataTable table) => throw new NotImplementedException("Profile_Row.CreateChildByMeta: another version's routine; no piece shows it");
    }
}
