/*
 * Specializes the shared TProfileItem wrapper for library profiles. It adds the profile name and a
 * select-by-name call on the wrapped Tekla LibraryProfileItem. It implements ILibraryProfileItem
 * itself, so ProfileName and Select are plain members, not overrides of the base.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TLibraryProfileItem Object
    [Serializable]
    public class TLibraryProfileItem : TProfileItem, ILibraryProfileItem
    {
        #region Properties
        public string ProfileName 
        { 
            get 
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)this.obj).ProfileName;
                }
                
                return string.Empty;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.LibraryProfileItem)this.obj).ProfileName = value;
                }
            }
        }
        #endregion
        #region Constructor & Destructor   
        /// <summary>
        /// TProfileItem's parameterless constructor assigns nothing, so this constructor supplies a
        /// new Tekla LibraryProfileItem.
        /// </summary>
        public TLibraryProfileItem() : base() { this.obj = new global::Tekla.Structures.Catalogs.LibraryProfileItem(); }
        
        /// <summary>
        /// The argument goes unchanged to TProfileItem(object). Inherited members later cast it to
        /// ProfileItem and this class casts it to LibraryProfileItem.
        /// </summary>
        public TLibraryProfileItem(object assembly) : base(assembly) { }
		#endregion
        #region Methods
        public bool Select(string profileName)
        {
            // Unlike ProfileName, this has no null guard, and the Boolean result comes straight
            // from Tekla.
            return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)this.obj).Select(profileName);
        }
        #endregion
    }	
	#endregion
}
