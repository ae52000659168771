using QuavoRio.Api.Catalogs;
using System;

namespace QuavoRio.V2021.Catalogs
{
    //
    // Summary:
    //     Parametric profile
    [Serializable]
    public class TParametricProfileItem : TProfileItem
        , IParametricProfileItem
    {
        public string ProfilePrefix
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix
                    : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).ProfilePrefix = value;
            }
        }

        #region constructor

        public TParametricProfileItem() { obj = new global::Tekla.Structures.Catalogs.ParametricProfileItem(); }

        public TParametricProfileItem(object assembly) : base(assembly) { }

        #endregion

        #region public methods

        //
        // Summary:
        //     Gets the profile prefix for parametric profiles.
        //
        // Parameters:
        //   Subtype:
        //     Cross section number/profile subtype of the parametric profile
        //
        // Returns:
        //     The profile prefix
        public string GetParametricProfilePrefix(int Subtype)
        {
            // Static Tekla call. It works without obj and does not touch this item's state.
            return global::Tekla.Structures.Catalogs.ParametricProfileItem.GetParametricProfilePrefix(Subtype);
        }

        //
        // Summary:
        //     Selects a profile based on the profile name.
        //
        // Parameters:
        //   ProfileName:
        //     Profile name
        //
        // Returns:
        //     An indicator of success
        public bool Select(string ProfileName)
        {
            // Unguarded. It throws when obj is null.
            return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)obj).Select(ProfileName);
        }
        #endregion
    }
}
