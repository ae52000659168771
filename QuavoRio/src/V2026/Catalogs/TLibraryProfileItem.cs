using QuavoRio.Api.Catalogs;
using System;
using System.Linq;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// A class that represents one profile item contained in the profile library catalog.
    /// </summary>
[Serializable]public class TLibraryProfileItem : TProfileItem, ILibraryProfileItem
    {
        /// <summary>
        /// Gets or sets the profile name associated with this item.
        /// </summary>
        public string ProfileName
        {
            get
            {
                if (obj == null)
                {
                    // An empty string stands in for a missing platform item.
                    return string.Empty;
                }
                return ((P.LibraryProfileItem)obj).ProfileName;
            }
            set
            {
                if (obj != null)
                {
                    ((P.LibraryProfileItem)obj).ProfileName = value;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the LibraryProfileItem class.
        /// </summary>
        public TLibraryProfileItem() : base() 
        {
            // Sets obj after the base constructor has run, which leaves it unset.
            obj = new P.LibraryProfileItem();
        }
        /// <summary>
        /// Initializes a new instance of the LibraryProfileItem class.
        /// </summary>
        /// <param name="assembly"></param>
        public TLibraryProfileItem(Object assembly) : base(assembly) { }
        /// <summary>
        /// Gets the selected profile when the profile file is processed.
        /// </summary>
        /// <param name="profileName">The profile name, e.g. C15</param>
        /// <returns></returns>
        public bool Select(string profileName)
        {
            // Throws when obj is null. The result is the platform's success flag for the name
            // given.
            return ((P.LibraryProfileItem)obj).Select(profileName);
        }
    }
}
