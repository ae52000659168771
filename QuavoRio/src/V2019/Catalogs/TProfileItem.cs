/*
 * Abstract base for the library and parametric profile wrappers. It exposes the members common to
 * Tekla 2019 profile items by casting the inherited obj to ProfileItem. Subclasses supply the
 * concrete Tekla object in their parameterless constructors, because the one here assigns nothing.
 * Getters return defaults when no object is wrapped, and the three methods forward without a
 * guard. The sub-type property is the one enum conversion that tolerates Tekla values the neutral
 * enum has no name for.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TProfileItem Object
    [Serializable]
    public abstract class TProfileItem : QuavoRio.Api.Catalogs.TProfileItem
    {
        #region Properties
        public override ArrayList aProfileItemParameters 
        { 
            get 
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).aProfileItemParameters;
                }
                
                // Unlike the string and enum getters, this returns null rather than an empty
                // value, so callers that iterate it must check for null first.
                return null;
            } 
        }
        public override string ParameterString 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ParameterString;
                }
                
                return string.Empty;
            } 
        }
        public override ProfileItemSubTypeEnum ProfileItemSubType 
        { 
            get
            {
                if (this.obj != null)
                {
                    global::Tekla.Structures.Catalogs.ProfileItem.ProfileItemSubTypeEnum Result = ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ProfileItemSubType;
                    
                    // GetName returns null when ProfileItemSubTypeEnum has no constant with the
                    // Tekla value's underlying number.
                    string name = Enum.GetName(typeof(ProfileItemSubTypeEnum), Result);
                    
                    // That null case maps to PROFILE_UNKNOWN_SUBTYPE instead of reaching
                    // Enum.Parse, which would throw on null. The result therefore means either no
                    // object or an unmatched sub-type.
                    if (!String.IsNullOrEmpty(name))
                    {
                        return (ProfileItemSubTypeEnum)Enum.Parse(typeof(ProfileItemSubTypeEnum), name);
                    }
                    else
                    {
                        return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
                    }
                }
                
                return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
            }
        }
        public override ProfileItemTypeEnum ProfileItemType 
        { 
            get 
            { 
                if (this.obj != null)
                {
                    // This getter has no such fallback: a profile type with no name in
                    // ProfileItemTypeEnum makes Enum.Parse throw.
                    return (ProfileItemTypeEnum)Enum.Parse(typeof(ProfileItemTypeEnum), Enum.GetName(typeof(ProfileItemTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ProfileItemType));
                }
                
                return ProfileItemTypeEnum.PROFILE_UNKNOWN;
            } 
        }
        #endregion
        #region Constructor & Destructor
        /// <summary>
        /// Assigns nothing itself; TLibraryProfileItem and TParametricProfileItem set obj after
        /// this returns.
        /// </summary>
        public TProfileItem() : base() { }

        public TProfileItem(object obj) : base(obj) { }
		#endregion
        #region Methods
        public override bool IsProfileUserDefined()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).IsProfileUserDefined();
        }
        
        public override bool IsProfileUserParametric()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).IsProfileUserParametric();
        }
        
        /// <summary>
        /// Parameterless, unlike the subclasses' Select(string) members. With nothing wrapped it
        /// throws NullReferenceException.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).Select();
        }
        #endregion
    }
    #endregion
}
