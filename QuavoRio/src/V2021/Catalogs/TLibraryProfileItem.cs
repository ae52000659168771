/*
 * Wraps a Tekla Structures library profile item. It adds the profile name and a name-based Select
 * on top of the shared profile members in TProfileItem.
 */
using QuavoRio.Api.Catalogs;
using System;
using System.Linq;

namespace QuavoRio.V2021.Catalogs
{
    //
    // Summary:
    //     Structural library profile
    [Serializable]
    public class TLibraryProfileItem : TProfileItem
        , ILibraryProfileItem
    {
        public string ProfileName
        {
            get
            {
                // Gives an empty string rather than null when no library object is held; the
                // setter below then ignores writes.
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName
                    : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName = value;
            }
        }

        #region constructor

        public TLibraryProfileItem() { obj = new global::Tekla.Structures.Catalogs.LibraryProfileItem(); }

        public TLibraryProfileItem(object assembly) : base(assembly) { }

        #endregion

        #region public methods

        //
        // Summary:
        //     Selects the specified profile
        //
        // Parameters:
        //   profileName:
        //     Profile name
        //
        // Returns:
        //     An indicator of success
        public bool Select(string profileName)
        {
            // Select reads obj without a null check, so it needs a wrapped item, such as the one
            // the parameterless constructor provides.
            return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).Select(profileName);
        }

        #endregion
    }
}
