/*
 * Converts catalog profile items into CAM3D profile objects, with one method per profile type.
 * Each method checks the type and subtype it handles, reads the item's parameter list and picks
 * out the named dimensions it needs. It rounds those values to three decimals and fills a new
 * profile object. Dimensions matched by no parameter stay zero. Each conversion that creates an
 * object bumps a per-type counter in the shared convertedProfiles dictionary, keyed by the type
 * enum's name; an unhandled type or subtype, or a null or empty list, yields null and leaves the
 * counters alone. ConvertProfileT passes its two supported subtypes to ConvertProfileT1OrT2, which
 * chooses between T2_Profile and T1_Profile from the parsed values.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using QuavoRio.Api.Catalogs;
using System;
using System.Collections;

namespace QuavoRio.ExportCAM3D
{
    partial class Cam3DConverter
    {
        /// <summary>
        /// Builds an RO_Profile only for a PROFILE_PD item with the circular subtype, taking H from
        /// the diameter and A from the wall thickness.
        /// </summary>
        RO_Profile ConvertProfilePD(TProfileItem.ProfileItemTypeEnum profileTypeEnum, TProfileItem.ProfileItemSubTypeEnum profileSubTypeEnum, IProfileItem mProfile)
        {
            // Both start at zero, so a parameter list without DIAMETER or THICKNESS still produces
            // a profile, with that dimension exported as 0.
            double A = 0;
            double H = 0;
            RO_Profile retVal = null;
            // A type other than PROFILE_PD skips everything below and returns null.
            if (profileTypeEnum == TProfileItem.ProfileItemTypeEnum.PROFILE_PD)
            {
                switch (profileSubTypeEnum)
                {
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_PD_CIRCULAR:
                        {
                            // mProfile is dereferenced here without a check, so callers must pass
                            // a non-null item.
                            ArrayList aProfileItemParameters = mProfile.aProfileItemParameters;

                            // A null or empty list returns null and does not touch the counter.
                            if (null != aProfileItemParameters && aProfileItemParameters.Count > 0)
                            {
                                // The object is created before the loop, so a list whose entries
                                // are all skipped still returns a zero-filled profile and is
                                // counted.
                                retVal = new RO_Profile();
                                foreach (object item in aProfileItemParameters)
                                {
                                    // Entries that ts.Api.CreateInstanceFrom turns into null are
                                    // ignored rather than aborting the conversion.
                                    IProfileItemParameter iProfileItemParameter = (IProfileItemParameter)ts.Api.CreateInstanceFrom(item);
                                    if (null == iProfileItemParameter)
                                    {
                                        continue;
                                    }

                                    // Matching is an exact, case-sensitive string comparison. If a
                                    // property appears twice, the later value overwrites the
                                    // earlier one, and unknown properties are ignored.
                                    switch (iProfileItemParameter.Property)
                                    {
                                        case "DIAMETER":
                                            {
                                                H = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "THICKNESS":
                                            {
                                                A = iProfileItemParameter.Value;
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }

                                // Values are rounded to three decimals with Math.Round's default
                                // midpoint-to-even rule, e.g. 48.2996 becomes 48.3.
                                retVal.H = Math.Round(H, 3);
                                retVal.A = Math.Round(A, 3);

                                // The key is created with 0 on first use so that the increment
                                // below works: the first PD conversion leaves the count at 1, the
                                // next at 2.
                                if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_PD.ToString()))
                                {
                                    convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_PD.ToString(), 0);
                                }

                                convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_PD.ToString()]++;
                            }
                        }
                        break;

                    // Hexagonal and elliptical subtypes fall through to return null, and they are
                    // not counted.
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_PD_HXAGONAL:
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_PD_ELLIPTICAL:
                        break;

                    default:
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds an RU_Profile for a PROFILE_D item with the circular subtype. Only H is filled,
        /// and any other subtype or type returns null.
        /// </summary>
        RU_Profile ConvertProfileD(TProfileItem.ProfileItemTypeEnum profileTypeEnum, TProfileItem.ProfileItemSubTypeEnum profileSubTypeEnum, IProfileItem mProfile)
        {
            RU_Profile profile = null;
            if (profileTypeEnum == TProfileItem.ProfileItemTypeEnum.PROFILE_D)
            {
                switch (profileSubTypeEnum)
                {
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_D_CIRCULAR:
                        {
                            ArrayList aProfileItemParameters = mProfile.aProfileItemParameters;

                            if (null != aProfileItemParameters && aProfileItemParameters.Count > 0)
                            {
                                // As in ConvertProfilePD, the profile exists before parsing, so a
                                // non-empty list without a usable DIAMETER entry still yields a
                                // profile with H = 0.
                                profile = new RU_Profile();
                                double H = 0;
                                foreach (object item in aProfileItemParameters)
                                {
                                    IProfileItemParameter iProfileItemParameter = (IProfileItemParameter)ts.Api.CreateInstanceFrom(item);
                                    if (null == iProfileItemParameter)
                                    {
                                        continue;
                                    }

                                    // Only DIAMETER is read, and every other property, THICKNESS
                                    // included, is ignored. The last DIAMETER entry wins.
                                    if ("DIAMETER" == iProfileItemParameter.Property)
                                    {
                                        H = iProfileItemParameter.Value;
                                    }
                                }
                                profile.H = Math.Round(H, 3);

                                // Counts under the PROFILE_D name, a separate key from the
                                // PROFILE_PD counter.
                                if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_D.ToString()))
                                {
                                    convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_D.ToString(), 0);
                                }

                                convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_D.ToString()]++;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            return profile;
        }

        /// <summary>
        /// Dispatches T items by subtype: hot-rolled and parametric go to ConvertProfileT1OrT2,
        /// while formed, HQ, PD and any other subtype return null.
        /// </summary>
        T_Profile ConvertProfileT(TProfileItem.ProfileItemTypeEnum profileTypeEnum, TProfileItem.ProfileItemSubTypeEnum profileSubTypeEnum, IProfileItem mProfile)
        {
            T_Profile profile = null;

            if (profileTypeEnum == TProfileItem.ProfileItemTypeEnum.PROFILE_T)
            {
                switch (profileSubTypeEnum)
                {
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_FORMED:
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_HQ:
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_PD:
                        break;

                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_HOT_ROLLED:
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_PARAMETRIC:
                        {
                            // Counting happens inside ConvertProfileT1OrT2, so nothing is
                            // incremented here; adding a count at this point would count T
                            // profiles twice.
                            profile = ConvertProfileT1OrT2(profileTypeEnum, profileSubTypeEnum, mProfile);
                        }
                        break;

                    default:
                        break;
                }
            }

            return profile;
        }

        /// <summary>
        /// Parses a hot-rolled or parametric T item into either a T2_Profile or a T1_Profile.
        /// Because it re-checks type and subtype itself, it can be called directly, and it returns
        /// null for anything else.
        /// </summary>
        T_Profile ConvertProfileT1OrT2(TProfileItem.ProfileItemTypeEnum profileTypeEnum, TProfileItem.ProfileItemSubTypeEnum profileSubTypeEnum, IProfileItem mProfile)
        {
            T_Profile profile = null;

            if (profileTypeEnum == TProfileItem.ProfileItemTypeEnum.PROFILE_T)
            {
                if (profileSubTypeEnum == TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_HOT_ROLLED ||
                    profileSubTypeEnum == TProfileItem.ProfileItemSubTypeEnum.PROFILE_T_PARAMETRIC)
                {
                    // A null or empty list returns null without counting. mProfile itself must not
                    // be null.
                    ArrayList aProfileItemParameters = mProfile.aProfileItemParameters;

                    if (null != aProfileItemParameters && aProfileItemParameters.Count > 0)
                    {
                        // All seven dimensions default to zero. A missing parameter therefore both
                        // exports as 0 and, for R1 and PRC, decides the choice of T1 below.
                        double H = 0;
                        double B = 0;
                        double A = 0;
                        double R = 0;
                        double R1 = 0;
                        double PRC = 0;
                        double E = 0;

                        foreach (object item in aProfileItemParameters)
                        {
                            IProfileItemParameter iProfileItemParameter = (IProfileItemParameter)ts.Api.CreateInstanceFrom(item);
                            if (null == iProfileItemParameter)
                            {
                                continue;
                            }

                            // Maps WIDTH to B, HEIGHT to H, WEB_THICKNESS to A, FILLET_RADIUS to
                            // R, TOE_RADIUS to R1, TAPER to PRC and FLANGE_THICKNESS to E. Later
                            // duplicates overwrite earlier values.
                            switch (iProfileItemParameter.Property)
                            {
                                case "WIDTH":
                                    {
                                        B = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "HEIGHT":
                                    {
                                        H = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "WEB_THICKNESS":
                                    {
                                        A = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "FILLET_RADIUS":
                                    {
                                        R = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "TOE_RADIUS":
                                    {
                                        R1 = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "TAPER":
                                    {
                                        PRC = iProfileItemParameter.Value;
                                    }
                                    break;

                                case "FLANGE_THICKNESS":
                                    {
                                        E = iProfileItemParameter.Value;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        // A toe radius or taper larger in magnitude than 1e-6 selects T2_Profile;
                        // otherwise T1_Profile is used. For example, R1 = 3 with PRC = 0 gives T2,
                        // while R1 = 0 with PRC = 0.0000005 gives T1.
                        if (Math.Abs(R1) > 0.000001 || Math.Abs(PRC) > 0.000001)
                        {
                            // In the lines below, R, R1 and PRC go onto the T2 object, and PRC is
                            // rounded to three decimals before being scaled by 100. A taper of
                            // 0.125 is stored as 12.5, and 0.14 as 14.
                            profile = new T2_Profile();

                            ((T2_Profile)profile).R = Math.Round(R, 3);
                            ((T2_Profile)profile).R1 = Math.Round(R1, 3);
                            ((T2_Profile)profile).PRC = Math.Round(Math.Round(PRC, 3)*100, 3);
                        }
                        else
                        {
                            // T1 keeps only R, so any R1 or PRC below the threshold is dropped.
                            profile = new T1_Profile();

                            ((T1_Profile)profile).R = Math.Round(R, 3);
                        }

                        // These shared dimensions are set through the T_Profile base after the
                        // branch, so both T1 and T2 get them.
                        profile.H = Math.Round(H, 3);
                        profile.B = Math.Round(B, 3);
                        profile.A = Math.Round(A, 3);
                        profile.E = Math.Round(E, 3);

                        // T1 and T2 results share the single PROFILE_T counter.
                        if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_T.ToString()))
                        {
                            convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_T.ToString(), 0);
                        }

                        convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_T.ToString()]++;
                    }
                }
            }

            return profile;
        }

        /// <summary>
        /// Builds a W_Profile for a PROFILE_HQ item with the centered subtype. The not-centered
        /// subtype and any other subtype or type return null.
        /// </summary>
        W_Profile ConvertProfileHQ(TProfileItem.ProfileItemTypeEnum profileTypeEnum, TProfileItem.ProfileItemSubTypeEnum profileSubTypeEnum, IProfileItem mProfile)
        {
            W_Profile profile = null;
            if (profileTypeEnum == TProfileItem.ProfileItemTypeEnum.PROFILE_HQ)
            {
                switch (profileSubTypeEnum)
                {
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_HQ_CENTERED:
                        {
                            ArrayList aProfileItemParameters = mProfile.aProfileItemParameters;

                            // A null or empty list returns null and leaves the counter unchanged.
                            // mProfile must be non-null.
                            if (null != aProfileItemParameters && aProfileItemParameters.Count > 0)
                            {
                                // The profile is created before parsing, so unusable entries still
                                // lead to a counted, zero-filled result.
                                profile = new W_Profile();
                                double H = 0;
                                double A = 0;
                                double B1 = 0;
                                double B2 = 0;
                                double R = 0;
                                double R2 = 0;

                                foreach (object item in aProfileItemParameters)
                                {
                                    IProfileItemParameter iProfileItemParameter = (IProfileItemParameter)ts.Api.CreateInstanceFrom(item);
                                    if (null == iProfileItemParameter)
                                    {
                                        continue;
                                    }

                                    // Maps WALL_THICKNESS to A, the two flange values to B1 and
                                    // B2, DEPTH to H and INTERNAL_RADIUS to R. Matching is
                                    // case-sensitive, and a repeated property keeps its last
                                    // value.
                                    switch (iProfileItemParameter.Property)
                                    {
                                        case "WALL_THICKNESS":
                                            {
                                                A = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "FLANGE_THICKNESS_1":
                                            {
                                                B1 = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "FLANGE_THICKNESS_2":
                                            {
                                                B2 = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "DEPTH":
                                            {
                                                H = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "INTERNAL_RADIUS":
                                            {
                                                R = iProfileItemParameter.Value;
                                            }
                                            break;

                                        case "EXTERNAL_RADIUS":
                                            {
                                                R2 = iProfileItemParameter.Value;
                                            }
                                            break;

                                        default:
                                            break;
                                    }

                                }

                                profile.H = Math.Round(H, 3);
                                // B takes the smaller of the two flange values, and C below is
                                // half their difference plus the wall thickness. For example, B1 =
                                // 10, B2 = 14 and A = 2 give B = 10 and C = (14 − 10) / 2 + 2 = 4.
                                // With equal flanges, C equals A. Using Min and Max makes the
                                // result independent of which flange is listed first.
                                profile.B = Math.Round(Math.Min(B1, B2), 3);
                                profile.C = Math.Round((Math.Max(B1, B2) - Math.Min(B1, B2)) / 2 + A, 3);
                                profile.A = Math.Round(A, 3);
                                profile.R = Math.Round(R, 3);

                                // Counts under the PROFILE_HQ name, creating the entry at 0 on
                                // first use so that the increment yields 1.
                                if (!convertedProfiles.ContainsKey(TProfileItem.ProfileItemTypeEnum.PROFILE_HQ.ToString()))
                                {
                                    convertedProfiles.Add(TProfileItem.ProfileItemTypeEnum.PROFILE_HQ.ToString(), 0);
                                }

                                convertedProfiles[TProfileItem.ProfileItemTypeEnum.PROFILE_HQ.ToString()]++;
                            }
                        }
                        break;

                    // The not-centered subtype returns null and is not counted.
                    case TProfileItem.ProfileItemSubTypeEnum.PROFILE_HQ_NOT_CENTERED:
                        break;

                    default:
                        break;
                }
            }

            return profile;
        }
    }
}
