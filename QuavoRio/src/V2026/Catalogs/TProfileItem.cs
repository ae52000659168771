using QuavoRio.Api.Catalogs;
using System;
using System.Collections;
using System.Linq;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// The base class of the profile items.
    /// </summary>
[Serializable]public abstract class TProfileItem : Api.Catalogs.TProfileItem
    {
        /// <summary>
        /// Gets a list of the optional parameters associated with this profile item.
        /// </summary>
        public override ArrayList aProfileItemParameters
        {
            get
            {
                if (obj == null)
                {
                    // Null here, unlike the empty string from ParameterString. Callers must handle
                    // both.
                    return null;
                }
                // Returns the platform ArrayList itself, not a copy.
                return ((P.ProfileItem)obj).aProfileItemParameters;
            }
        }
        /// <summary>
        /// Gets a comma-separated list of the optional parameters enclosed in parentheses.
        /// </summary>
        public override string ParameterString
        {
            get
            {
                if (obj == null)
                {
                    // An empty string stands in for a missing platform item.
                    return string.Empty;
                }
                return ((P.ProfileItem)obj).ParameterString;
            }
        }
        /// <summary>
        /// Gets the subtype of the profile.
        /// </summary>
        public override ProfileItemSubTypeEnum ProfileItemSubType
        {
            get
            {
                if (obj != null)
                {
                    P.ProfileItem.ProfileItemSubTypeEnum subType = ((P.ProfileItem)obj).ProfileItemSubType;
                    // Looks up the name in the wrapper enum so that a platform subtype with no
                    // wrapper name falls back to PROFILE_UNKNOWN_SUBTYPE instead of throwing.
                    string name = Enum.GetName(typeof(ProfileItemSubTypeEnum), subType);
                    return string.IsNullOrEmpty(name) ?
                        ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE :
                        (ProfileItemSubTypeEnum)Enum.Parse(typeof(ProfileItemSubTypeEnum), name);
                }

                // Also returned when there is no platform item.
                return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
            }
        }
        
        /// <summary>
        /// Gets the type of the profile.
        /// </summary>
        public override ProfileItemTypeEnum ProfileItemType 
        {
            get
            {
                if (obj == null)
                {
                    return ProfileItemTypeEnum.PROFILE_UNKNOWN;
                }
                // Unlike the subtype, a type with no matching name is not guarded here, and
                // Enum.Parse throws.
                return (ProfileItemTypeEnum)Enum.Parse(typeof(ProfileItemTypeEnum), Enum.GetName(typeof(ProfileItemTypeEnum), ((P.ProfileItem)obj).ProfileItemType));
            }
        }
        /// <summary>
        /// Initializes a new instance of the ProfileItem class.
        /// </summary>
        public TProfileItem() : base() 
        {
        }
        /// <summary>
        /// Initializes a new instance of the ProfileItem class.
        /// </summary>
        /// <param name="obj"></param>
        public TProfileItem(Object obj) : base(obj) { }
        /// <summary>
        /// Returns true if the profile is user defined.
        /// </summary>
        /// <returns></returns>
        public override bool IsProfileUserDefined()
        {
            // Throws when obj is null.
            return ((P.ProfileItem)obj).IsProfileUserDefined();
        }
        /// <summary>
        /// Returns true if the profile is user parametric defined.
        /// </summary>
        /// <returns></returns>
        public override bool IsProfileUserParametric()
        {
            // Throws when obj is null.
            return ((P.ProfileItem)obj).IsProfileUserParametric();
        }
        /// <summary>
        /// Defines the current profile item as the selected profile.
        /// </summary>
        /// <returns></returns>
        public override bool Select()
        {
            // Throws when obj is null.
            return ((P.ProfileItem)obj).Select();
        }
    }
}
