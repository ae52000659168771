using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Catalogs;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace QuavoRio.ExportCAM3D
{
    internal partial class Cam3DConverter
    {
        #region DEFINICIJE - PRIVATE ******************************************

        /// <summary>
        /// Owner whose Api turns each raw parameter object into an IProfileItemParameter while the
        /// I-profile dimensions are read.
        /// </summary>
        private ExportCAM3D ts;

        /// <summary>
        /// Tally of successful conversions keyed by profile type name; ConvertProfileI1OrI2 adds
        /// one under the PROFILE_I key for each I1 or I2 profile it builds.
        /// </summary>
        private Dictionary<string, int> convertedProfiles;

        /// <summary>
        /// Tally of items that ended as UnknownProfile, keyed by subtype name; user-defined and
        /// user-parametric types are left out, so a user-parametric name without W6X12 never shows
        /// up here.
        /// </summary>
        private Dictionary<string, int> unmanagedProfiles;

        /// <summary>
        /// Returns the live dictionary itself, so callers see counts that keep growing with later
        /// conversions and can also change them.
        /// </summary>
        internal Dictionary<string, int> ConvertedProfiles
        {
            get { return this.convertedProfiles; }
        }

        internal Dictionary<string, int> UnmanagedProfiles
        {
            get { return this.unmanagedProfiles; }
        }

        #endregion
        #region CONSTRUCTOR - ************************************************

        /// <summary>
        /// Both tallies start empty, so the counts cover only the calls made on this one instance.
        /// </summary>
        internal Cam3DConverter(ExportCAM3D ts)
        {
            this.ts = ts;
            this.convertedProfiles = new Dictionary<string, int>();

            this.unmanagedProfiles = new Dictionary<string, int>();
        }

        #endregion
        #region CONVERT FUNCTIONS - PROFILES *********************************

        /// <summary>
        /// The result is never null. The type and subtype pair, possibly overridden from
        /// parameters, chooses a converter, and a null from that converter or an unmatched type
        /// yields an UnknownProfile. part is passed only to GetSurfaceTreatments for plates, and
        /// width only to ConvertProfileHB.
        /// </summary>
        internal Profile ConvertProfile(IProfileItem item, string profileName, IPart part = null, double width = 0, Dictionary<string, object> parameters = null)
        {
            TProfileItem.ProfileItemTypeEnum profileItemType;

            TProfileItem.ProfileItemSubTypeEnum profileItemSubType;

            Profile p = null;


            profileItemType = item.ProfileItemType;

            profileItemSubType = item.ProfileItemSubType;

            // An override needs both keys: ProfileItemType must read exactly
            // PI_PROFILE_USER_PARAMETRIC and ProfileItemSubType must convert to zero or more;
            // otherwise the item's own type and subtype stay in force.
            if (parameters != null && parameters.Count > 0)
            {

                string profileitemTypeP = string.Empty;

                // -1 marks the subtype as absent, because the override below requires a value of
                // at least 0.
                int profileItemSubTypeP = -1;


                if (parameters.ContainsKey("ProfileItemType"))
                {

                    profileitemTypeP = parameters["ProfileItemType"].ToString();

                }


                if (parameters.ContainsKey("ProfileItemSubType"))
                {

                    profileItemSubTypeP = Convert.ToInt32(parameters["ProfileItemSubType"]);

                }



                if (profileitemTypeP == "PI_PROFILE_USER_PARAMETRIC" && profileItemSubTypeP > -1)
                {

                    // Maps the numeric code to a fixed type and subtype pair: for example 4 gives
                    // PROFILE_U with PROFILE_U_HOT_ROLLED and 9 gives PROFILE_C with
                    // PROFILE_C_HOT_ROLLED. Code 0 and any code above 10 give PROFILE_UNKNOWN,
                    // which later falls to the default case and is counted as unmanaged under
                    // PROFILE_UNKNOWN_SUBTYPE.
                    switch (profileItemSubTypeP)
                    { 
                        case 0://UNKNOWN
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
                            break;
                        case 1:

                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_I;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_HOT_ROLLED;
                            break;
                        case 2:

                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_L;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_L_HOT_ROLLED;
                            break;
                        case 3:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_Z;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_Z_COLD_ROLLED;
                            break;
                        case 4:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_U;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_U_HOT_ROLLED;
                            break;
                        case 5:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_PL;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_PL_DEFAULT;
                            break;
                        case 6:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_D;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_D_CIRCULAR;
                            break;
                        case 7:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_PD;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_PD_CIRCULAR;
                            break;
                        case 8:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_P;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_P_RECTANGULAR;
                            break;
                        case 9:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_C;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_HOT_ROLLED;
                            break;
                        case 10:
                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_T;
                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_HOT_ROLLED;
                            break;

                        default: //UNKNOWN

                            profileItemType = TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

                            profileItemSubType = TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
                            break;
                    }

                }

            }


            // A case leaves p null when its converter cannot build the shape, and that null is
            // resolved after the switch rather than inside it.
            switch (profileItemType)
            {
                case TProfileItem.ProfileItemTypeEnum.PROFILE_I:
                    {
                        p = ConvertProfileI(profileItemType, profileItemSubType, item);

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_L:
                    {
                        p = ConvertProfileL(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_U:
                    {
                        p = ConvertProfileU(profileItemType, profileItemSubType, item); ;
                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_PL:
                    {
                        Profile prof = null;

                        // A true result with a non-null profile replaces the plain plate
                        // conversion, while a false result or a null profile falls back to
                        // ConvertProfilePL. The break inside the if leaves the switch and skips
                        // that fallback.
                        if (GetSurfaceTreatments(part, profileItemType, profileItemSubType, item, out prof))
                        {
                            if (prof != null)
                            {
                                p = prof;

                                break;
                            }
                        }

                        p = ConvertProfilePL(profileItemType, profileItemSubType, item);

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_P:
                    {
                        p = ConvertProfileP(profileItemType, profileItemSubType, item);

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_PD:
                    {
                        p = ConvertProfilePD(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_D:
                    {
                        p = ConvertProfileD(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_T:
                    {
                        p = ConvertProfileT(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_HQ:
                    {
                        p = ConvertProfileHQ(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_Z:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_ZZ:
                    {
                        p = ConvertProfileZAndZZ(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_C:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_CC:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_CW:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_CU:
                    {
                        // Hot and cold rolled C sections share the U converter, so code 9 above
                        // ends up there; every other C subtype and the CC, CW and CU types go to
                        // the combined C converter.
                        if (profileItemType == TProfileItem.ProfileItemTypeEnum.PROFILE_C
                            && (profileItemSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_HOT_ROLLED
                            ||
                            profileItemSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_C_COLD_ROLLED))
                        {

                            p = ConvertProfileU(profileItemType, profileItemSubType, item);

                            break;
                        }

                        p = ConvertProfileCAndCCAndCUAndCW(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_BF:
                    {
                        p = ConvertProfileBF(profileItemType, profileItemSubType, item); ;

                        break;
                    }
                case TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC:
                    {
                        // Only user-parametric profiles whose name contains W6X12 get a shape,
                        // built from width alone; other names leave p null and become an
                        // UnknownProfile that is not counted.
                        if (profileName.Contains("W6X12"))
                        {

                            p = ConvertProfileHB(width);
                        }

                        break;
                    }
                // These types, and any type not listed, get no converter and end as
                // UnknownProfile.
                case TProfileItem.ProfileItemTypeEnum.PROFILE_HK:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_T_SAW:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_CH:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_EB:
                case TProfileItem.ProfileItemTypeEnum.PROFILE_USER_DEFINED:
                default:
                    break;
            }

            if (p == null)
            {
                p = new UnknownProfile();

                if (profileItemType != TProfileItem.ProfileItemTypeEnum.PROFILE_USER_DEFINED
                    && profileItemType != TProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC)
                {
                    // The subtype name is the key, and the first miss adds it at 0 so that the
                    // increment below leaves it at 1.
                    if (!this.unmanagedProfiles.ContainsKey(profileItemSubType.ToString()))
                        this.unmanagedProfiles.Add(profileItemSubType.ToString(), 0);

                    this.unmanagedProfiles[profileItemSubType.ToString()]++;
                }
            }

            if (p != null)
            {
                // The name given by the caller, not one taken from the item, ends up on the
                // profile, and this includes an UnknownProfile.
                p.Name = ValvoNia.Base.Tools.Encoding.ToUnicode(profileName);

                p.Description = "Path {}";
            }

            return p;
        }

        #endregion
        #region PRIVATE CONVERT FUNCTIONS - PROFILES *************************

        private I_Profile ConvertProfileI(TProfileItem.ProfileItemTypeEnum profileType, TProfileItem.ProfileItemSubTypeEnum profileSubType, IProfileItem item)
        {
            I_Profile profil = null;

            if (profileType == TProfileItem.ProfileItemTypeEnum.PROFILE_I)
            {
                #region I Profile **************************************

                if (TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_HOT_ROLLED == profileSubType)
                {
                    profil = ConvertProfileI1OrI2(profileType, profileSubType, item);
                }
                else if (profileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_WELDED_SYMMETRICAL
                    || profileSubType == TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_WELDED_UNSYMMETRICAL)
                {
                    profil = ConvertProfileI3(profileType, profileSubType, item);
                }

                #endregion
            }

            return profil;
        }

        private I_Profile ConvertProfileI1OrI2(TProfileItem.ProfileItemTypeEnum profileType, TProfileItem.ProfileItemSubTypeEnum profileSubType, IProfileItem item)
        {
            I_Profile profil = null;

            if (profileType == TProfileItem.ProfileItemTypeEnum.PROFILE_I)
            {
                if (TProfileItem.ProfileItemSubTypeEnum.PROFILE_I_HOT_ROLLED == profileSubType)
                {
                    #region I Hot Rolled ***************************************

                    ArrayList AP500ParameterList = item.aProfileItemParameters;

                    if (AP500ParameterList != null && AP500ParameterList.Count > 0)
                    {
                        #region Preverjanje in branje parametrov

                        IEnumerator er = AP500ParameterList.GetEnumerator();

                        // All dimensions default to 0, so a parameter that never appears still
                        // yields a value; a repeated property name overwrites the earlier value.
                        double H = 0d, A = 0d, B = 0d, E = 0d, R = 0d, R1 = 0d, PR = 0d;

                        try
                        {
                            while (er.MoveNext())
                            {
                                object o = (object)er.Current;

                                // A null result is skipped, but the cast throws if the API hands
                                // back an object that is not an IProfileItemParameter.
                                IProfileItemParameter ar = (IProfileItemParameter)this.ts.Api.CreateInstanceFrom(o);

                                if (ar != null)
                                {
                                    string s = ar.Property;

                                    if (!(s == null))
                                    {
                                        // Switching on length, and then on the last character for
                                        // 19-character names, narrows the candidates before the
                                        // exact string comparison. Names of other lengths, or of a
                                        // matching length but different text, are ignored.
                                        switch (s.Length)
                                        {
                                            default:
                                                break;

                                            case 19:
                                                switch (s[18])
                                                {
                                                    default:
                                                        break;

                                                    // Two 19-character names end in '1', so both are
                                                    // tested here: ProfileFlangeWidth1 feeds R and
                                                    // aInnerFilletRadius1 feeds PR.
                                                    case '1':

                                                        if (s == "ProfileFlangeWidth1")
                                                        {
                                                            R = ar.Value;
                                                        }
                                                        else if (s == "aInnerFilletRadius1")
                                                        {
                                                            PR = ar.Value;
                                                        }
                                                        break;

                                                    case '2':

                                                        if (s == "ProfileFlangeWidth2")
                                                        {
                                                            R1 = ar.Value;
                                                        }
                                                        break;
                                                }
                                                break;

                                            case 7:

                                                if (s == "aHeight")
                                                {
                                                    H = ar.Value;
                                                }
                                                break;
                                            case 4:

                                                if (s == "aWeb")
                                                {
                                                    B = ar.Value;
                                                }
                                                break;

                                            case 13:

                                                if (s == "aFlangeWidth1")
                                                {
                                                    A = ar.Value;
                                                }
                                                break;

                                            case 17:

                                                if (s == "aFlangeThickness1")
                                                {
                                                    E = ar.Value;
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Does what foreach would do: the enumerator is disposed if it
                            // supports it, even when a cast or API call inside the loop throws.
                            IDisposable disposable = er as IDisposable;

                            if (disposable != null)
                                disposable.Dispose();
                        }

                        #endregion

                        // A non-zero second flange value or inner fillet radius, beyond a 0.000001
                        // tolerance, selects the I2 shape that can carry them. With both
                        // effectively zero the simpler I1 is built, and R1 and PR are dropped.
                        if (Math.Abs(R1) > 0.000001 || Math.Abs(PR) > 0.000001)
                        {
                            I2_Profile profilI2 = new I2_Profile();

                            profilI2.H = Math.Round(H, 3);

                            profilI2.A = Math.Round(A, 3);

                            profilI2.B = Math.Round(B, 3);

                            profilI2.E = Math.Round(E, 3);

                            profilI2.R = Math.Round(R, 3);

                            profilI2.R1 = Math.Round(R1, 3);

                            // PR is rounded to three places and then scaled by 100, so 0.12345
                            // becomes 0.123 and then 12.3.
                            profilI2.PRC = Math.Round(Math.Round(PR, 3) * 100, 3);

                            profil = profilI2;
                        }
                        else
                        {
                            I1_Profile profilI1 = new I1_Profile();

                            profilI1.H = Math.Round(H, 3);

                            profilI1.A = Math.Round(A, 3);

                            profilI1.B = Math.Round(B, 3);

                            profilI1.E = Math.Round(E, 3);

                            profilI1.R = Math.Round(R, 3);

                            profil = profilI1;
                        }

                        // Counting happens only after a profile is built. Both I1 and I2 are
                        // counted under the single PROFILE_I key, and the first one adds that key
                        // at 0.
                        if (!this.convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()))
                            this.convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString(), 0);

                        this.convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_I.ToString()]++;
                    }
                    #endregion
                }
            }

            return profil;
        }
        #endregion
    }
}
