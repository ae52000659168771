/*
 * Specializes the shared TProfileItem wrapper for parametric profiles, adding the profile prefix,
 * a prefix lookup by sub-type and a select-by-name call. It implements IParametricProfileItem
 * directly, so these are plain members rather than overrides.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TParametricProfileItem Object
    [Serializable]
    public class TParametricProfileItem : TProfileItem, IParametricProfileItem
    {
        #region Properties
        public string ProfilePrefix 
        { 
            get 
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)this.obj).ProfilePrefix;
                }
                
                return string.Empty;
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Catalogs.ParametricProfileItem)this.obj).ProfilePrefix = value;
                }
            }
        }  
        #endregion
        #region Constructor & Destructor   
        /// <summary>
        /// TProfileItem's parameterless constructor assigns nothing, so this constructor supplies a
        /// new Tekla ParametricProfileItem.
        /// </summary>
        public TParametricProfileItem() : base() { this.obj = new global::Tekla.Structures.Catalogs.ParametricProfileItem(); }
        
        public TParametricProfileItem(object assembly) : base(assembly) { }
		#endregion
        #region Methods
        /// <summary>
        /// Reads nothing from this instance; it forwards to a static Tekla method, so it works even
        /// when no object is wrapped.
        /// </summary>
        public string GetParametricProfilePrefix(int Subtype)
        {
            return global::Tekla.Structures.Catalogs.ParametricProfileItem.GetParametricProfilePrefix(Subtype);
        }

        public bool Select(string ProfileName)
        {
            // No null guard, unlike ProfilePrefix; the result comes straight from Tekla.
            return ((global::Tekla.Structures.Catalogs.ParametricProfileItem)this.obj).Select(ProfileName);
        }
        #endregion
    }
    #endregion
}
