/*
 * Holds the profile members shared by the library, parametric and other profile wrappers. Each
 * getter casts obj to the Tekla Structures ProfileItem and reads the matching value, falling back
 * to null, an empty string or an UNKNOWN enum member when obj is null. The class is abstract and
 * its parameterless constructor assigns nothing, so a derived constructor must put the library
 * object into obj. The enum getters translate library values into the wrapper's enums by member
 * name, and the methods call the library object directly.
 */
using QuavoRio.Api.Catalogs;
using System;
using System.Collections;

namespace QuavoRio.V2021.Catalogs
{
    [Serializable]
    public abstract class TProfileItem : Api.Catalogs.TProfileItem
    {
        public override ArrayList aProfileItemParameters
        {
            get
            {
                // Unlike the string getter, this one returns null rather than an empty list when
                // obj is null, so callers must check before iterating.
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItem)obj).aProfileItemParameters
                    : null;
            }
        }

        public override string ParameterString
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ParameterString
                    : string.Empty;
            }
        }

        public override ProfileItemSubTypeEnum ProfileItemSubType
        {
            get
            {
                if (obj != null)
                {
                    global::Tekla.Structures.Catalogs.ProfileItem.ProfileItemSubTypeEnum profileItemSubTypeEnum = 
                        ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemSubType;
                    // The library subtype's name is looked up in the wrapper enum; when no name is
                    // found, PROFILE_UNKNOWN_SUBTYPE is returned instead of letting Enum.Parse
                    // throw.
                    string Name = Enum.GetName(
                        typeof(Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum)
                        , profileItemSubTypeEnum);
                    if (!string.IsNullOrEmpty(Name))
                        return (Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum)Enum.Parse(
                            typeof(Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum)
                            , Name);
                    else
                        return Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
                }
                return Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
            }
        }

        public override ProfileItemTypeEnum ProfileItemType
        {
            get
            {
                if (obj == null)
                    return Api.Catalogs.TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

                // This getter has no such guard: a library type with no name in the wrapper enum
                // makes Enum.Parse fail on a null name.
                return (Api.Catalogs.TProfileItem.ProfileItemTypeEnum)Enum.Parse(
                    typeof(Api.Catalogs.TProfileItem.ProfileItemTypeEnum)
                    , Enum.GetName(typeof(Api.Catalogs.TProfileItem.ProfileItemTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemType));
            }
        }

        #region constructor

        /// <summary>
        /// Leaves obj untouched; TLibraryProfileItem's parameterless constructor, for one, assigns
        /// a new library object itself.
        /// </summary>
        public TProfileItem() {
        }

        public TProfileItem(object obj) : base(obj) { }

        #endregion

        #region public methods

        //
        // Summary:
        //     Tests whether the current profile is user-defined.
        //
        // Returns:
        //     An indicator of success
        public override bool IsProfileUserDefined()
        {
            // Not guarded by a null check of obj.
            return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserDefined();
        }

        //
        // Summary:
        //     Tests whether the current profile is a user-defined parametric one.
        //
        // Returns:
        //     An indicator of success
        public override bool IsProfileUserParametric()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserParametric();
        }

        //
        // Summary:
        //     Selects a profile based on its instance.
        //
        // Returns:
        //     An indicator of success
        public override bool Select()
        {
            return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).Select();
        }
        #endregion
    }
}
