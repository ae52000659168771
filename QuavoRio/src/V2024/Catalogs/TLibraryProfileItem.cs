/*
 * Adds library-profile members to the shared TProfileItem wrapper around a catalog
 * LibraryProfileItem, which the parameterless constructor creates. ProfileName reads empty and
 * ignores writes when nothing is wrapped.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TLibraryProfileItem : TProfileItem, Api.Catalogs.ILibraryProfileItem, Api.Catalogs.IProfileItem, Api.ITekla
    {
        public string ProfileName {
            get => (obj != null) ? ((LibraryProfileItem)obj).ProfileName : string.Empty;
            set { if (obj != null) ((LibraryProfileItem)obj).ProfileName = value; }
        }

        public TLibraryProfileItem() => this.obj = (object)new global::Tekla.Structures.Catalogs.LibraryProfileItem();

        public TLibraryProfileItem(object assembly)
            : base(assembly)
        {
        }

        /// <summary>
        /// Has no null guard, so it needs a wrapped item.
        /// </summary>
        public bool Select(string profileName) => ((LibraryProfileItem)this.obj).Select(profileName);
    }
}
