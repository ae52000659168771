/*
 * Base for profile wrappers. It reads parameters, parameter string, type and subtype from a
 * wrapped catalog ProfileItem and forwards the user-defined checks and Select. Properties fall
 * back to defaults when obj is null, whereas the three methods cast and call it directly.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public abstract class TProfileItem : Api.Catalogs.TProfileItem
    {
        /// <summary>
        /// Gives null rather than an empty list when nothing is wrapped.
        /// </summary>
        public override System.Collections.ArrayList aProfileItemParameters => this.obj != null ? ((ProfileItem)this.obj).aProfileItemParameters : null;

        public override string ParameterString => (obj != null) ? ((ProfileItem)obj).ParameterString : string.Empty;

        public override Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType {
            get {
                if (obj == null)
                    return Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;

                ProfileItem.ProfileItemSubTypeEnum profileItemSubType = ((ProfileItem)this.obj).ProfileItemSubType;
                // The name is looked up in the Api enum. A value with no name there yields
                // PROFILE_UNKNOWN_SUBTYPE instead of reaching Enum.Parse.
                string str = Enum.GetName(typeof (Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum), (object)profileItemSubType);

                return !string.IsNullOrEmpty(str) ? (Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum)Enum.Parse(typeof (Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum), str) : Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
            }
        }

        public override Api.Catalogs.TProfileItem.ProfileItemTypeEnum ProfileItemType => (obj != null) ? (Api.Catalogs.TProfileItem.ProfileItemTypeEnum)Enum.Parse(typeof (Api.Catalogs.TProfileItem.ProfileItemTypeEnum), Enum.GetName(typeof (Api.Catalogs.TProfileItem.ProfileItemTypeEnum), (object)((ProfileItem)obj).ProfileItemType)) : Api.Catalogs.TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

        /// <summary>
        /// Leaves obj unset. TLibraryProfileItem and TParametricProfileItem assign it in their own
        /// parameterless constructors.
        /// </summary>
        public TProfileItem()
        {
        }

        public TProfileItem(object obj)
            : base(obj)
        {
        }

        public override bool IsProfileUserDefined() => ((ProfileItem)this.obj).IsProfileUserDefined();

        public override bool IsProfileUserParametric() => ((ProfileItem)this.obj).IsProfileUserParametric();

        public override bool Select() => ((ProfileItem)this.obj).Select();
    }
}
