/*
 * Adds parametric-profile members to the TProfileItem wrapper around a catalog
 * ParametricProfileItem. ProfilePrefix reads empty and ignores writes when nothing is wrapped.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TParametricProfileItem : TProfileItem, Api.Catalogs.IParametricProfileItem, Api.Catalogs.IProfileItem, Api.ITekla
    {
        public string ProfilePrefix {
            get => (obj != null) ? ((ParametricProfileItem)obj).ProfilePrefix : string.Empty;
            set { if (obj != null) ((ParametricProfileItem)obj).ProfilePrefix = value; }
        }

        public TParametricProfileItem() => this.obj = (object)new global::Tekla.Structures.Catalogs.ParametricProfileItem();

        public TParametricProfileItem(object assembly)
            : base(assembly)
        {
        }

        /// <summary>
        /// Calls the catalog's static method and never touches obj, so it also works on an instance
        /// that wraps nothing.
        /// </summary>
        public string GetParametricProfilePrefix(int Subtype) => ParametricProfileItem.GetParametricProfilePrefix(Subtype);

        public bool Select(string ProfileName) => ((ParametricProfileItem)this.obj).Select(ProfileName);
    }
}
