// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public abstract class ProfileItem
    {
        public enum ProfileItemTypeEnum { ALL_PROFILES = -1, PROFILE_UNKNOWN = 0, PROFILE_I = 1, PROFILE_L = 2, PROFILE_FPL = 2, PROFILE_Z = 3, PROFILE_U = 4, PROFILE_PL = 5, PROFILE_D = 6, PROFILE_PD = 7, PROFILE_P = 8, PROFILE_C = 9, PROFILE_T = 10, PROFILE_HK = 11, PROFILE_HQ = 13, PROFILE_ZZ = 15, PROFILE_CC = 16, PROFILE_CW = 17, PROFILE_CU = 18, PROFILE_EB = 19, PROFILE_BF = 20, PROFILE_SPD = 21, PROFILE_EC = 22, PROFILE_ED = 23, PROFILE_EE = 24, PROFILE_EF = 25, PROFILE_EZ = 26, PROFILE_EW = 27, PROFILE_POLYGON_PLATE = 51, PROFILE_SP = 101, PROFILE_RCDL = 102, PROFILE_RCXX = 103, PROFILE_RCL = 104, PROFILE_RCDX = 105, PROFILE_RCX = 106, PROFILE_USER_DEFINED = 998, PROFILE_USER_PARAMETRIC = 999 }
        public enum ProfileItemSubTypeEnum { PROFILE_UNKNOWN_SUBTYPE, PROFILE_I_HOT_ROLLED = 1001, PROFILE_I_WELDED_SYMMETRICAL, PROFILE_I_WELDED_UNSYMMETRICAL, PROFILE_I_WELDED_SYMMETRICAL2, PROFILE_I_WELDED_UNSYMMETRICAL2, PROFILE_L_HOT_ROLLED = 2001, PROFILE_L_COLD_ROLLED, PROFILE_Z_COLD_ROLLED = 3001, PROFILE_U_HOT_ROLLED = 4001, PROFILE_U_COLD_ROLLED, PROFILE_PL_DEFAULT = 5001, PROFILE_D_CIRCULAR = 6001, PROFILE_D_ELLIPTICAL, PROFILE_PD_CIRCULAR = 7001, PROFILE_PD_ELLIPTICAL, PROFILE_PD_CIRCULAR_TAPERED, PROFILE_P_SQUARE = 8001, PROFILE_P_RECTANGULAR, PROFILE_P_ALTERING_HEIGHT, PROFILE_C_HOT_ROLLED = 9001, PROFILE_C_COLD_ROLLED, PROFILE_T_HOT_ROLLED = 10001, PROFILE_T_PARAMETRIC, PROFILE_HK_SYMMETRICAL = 11001, PROFILE_HK_UNSYMMETRICAL, PROFILE_HQ_CENTERED = 13001, PROFILE_HQ_NOT_CENTERED, PROFILE_ZZ_SYMMETRICAL = 15001, PROFILE_ZZ_NOT_SYMMETRICAL, PROFILE_CC_SYMMETRICAL = 16001, PROFILE_CC_NOT_SYMMETRICAL, PROFILE_CW_SYMMETRICAL = 17001, PROFILE_CW_UNSYMMETRICAL, PROFILE_CU_SYMMETRICAL = 18001, PROFILE_CU_NOT_SYMMETRICAL, PROFILE_EB_SYMMETRICAL = 19001, PROFILE_EB_NOT_SYMMETRICAL, PROFILE_BF_DEFAULT = 20001, PROFILE_SPD_CIRCULAR = 21001, PROFILE_SPD_ELLIPTICAL, PROFILE_SPD_CIRCULAR_TAPERED, PROFILE_EC_SYMMETRICAL = 22001, PROFILE_EC_NOT_SYMMETRICAL, PROFILE_ED_DEFAULT = 23001, PROFILE_EE_DEFAULT = 24001, PROFILE_EF_DEFAULT = 25001, PROFILE_EZ_DEFAULT = 26001, PROFILE_EW_DEFAULT = 27001, PROFILE_RCDL_SYMMETRICAL = 102001, PROFILE_RCDL_UNSYMMETRICAL, PROFILE_RCXX_DEFAULT = 103001, PROFILE_RCL_DEFAULT = 104001, PROFILE_RCDX_SYMMETRICAL = 105001, PROFILE_RCDX_UNSYMMETRICAL, PROFILE_RCDX_UNSYMMETRICAL2, PROFILE_RCX_DEFAULT = 106001 }

        public ProfileItemTypeEnum ProfileItemType { get; set; }
        public ProfileItemSubTypeEnum ProfileItemSubType { get; set; }
        public string ParameterString { get; set; } = string.Empty;
        public ArrayList aProfileItemParameters { get; set; } = new ArrayList();
        public bool UserDefined { get; set; }

        public bool IsProfileUserDefined() { return UserDefined; }

        public bool IsProfileUserParametric() { return UserDefined && this is ParametricProfileItem; }

        /// <summary>Adds the profile to the catalog.</summary>
        public bool Insert()
        {
            if (CatalogStore.Profiles.Exists(p => p.Key == Key))
                return false;
            CatalogStore.Profiles.Add(this);
            return true;
        }

        internal abstract string Key { get; }

        /// <summary>Reads the catalog's profile of this name into this item.</summary>
        public bool Select()
        {
            ProfileItem found = CatalogStore.Profiles.Find(p => p.GetType() == GetType() && p.Key == Key);
            if (found == null)
                return false;
            ProfileItemType = found.ProfileItemType;
            ProfileItemSubType = found.ProfileItemSubType;
            ParameterString = found.ParameterString;
            aProfileItemParameters = new ArrayList(found.aProfileItemParameters);
            UserDefined = found.UserDefined;
            return true;
        }
    }
}
