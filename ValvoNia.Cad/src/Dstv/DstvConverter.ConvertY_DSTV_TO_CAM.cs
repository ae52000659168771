/*
 * Converts DSTV profile data into CAM terms. A DSTV Y coordinate on a given face becomes CAM Y and
 * Z offsets measured from the shape's height H or width B. A DSTV profile code, with an optional
 * profile name and prefix-to-category link list, becomes a CAM category, a possibly narrowed DSTV
 * code and an origin. The two conversions share no state. Prefix links are searched in list order,
 * and the first match decides.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;
using System;
using ValvoNia.Base.Collections;

namespace ValvoNia.Cad.Dstv
{

    public static partial class DstvConverter
    {
        /// <summary>
        /// Sets at most one of y and z; the other stays 0. A face (niv) outside the web and the two
        /// flanges leaves both at 0.
        /// </summary>
        public static void ConvertY_DSTV_TO_CAM(DstvProfil prf, Niveau niv, CamShape shape, double dstvY, out double y, out double z)
        {
            y = 0;
            z = 0;

            // Plates ignore the face. Only PROF_B and PROFIL_D shapes are shifted by the height;
            // for example, H = 10 and dstvY = 4 gives y = -6.
            if (prf == DstvProfil.PRF_B)
            {
                if (shape.Category == Profile_Category.PROF_B || shape.Category == Profile_Category.PROFIL_D)
                {
                    y = -shape.H + dstvY;
                }
                else
                {
                    y = dstvY;
                }
                return;
            }

            // The default face is treated as the web, so only Y is set here.
            if (niv == default(Niveau) || niv == Niveau.AME_ARRIERE)
            {
                z = 0;
                if (prf == DstvProfil.PRF_I || prf == DstvProfil.PRF_M)
                {
                    y = -shape.H + dstvY;
                    return;
                }
                // Round and rectangular tubes measure from mid-height: H = 200 and dstvY = 50 give
                // y = -50.
                if (prf == DstvProfil.PRF_RO || prf == DstvProfil.PRF_RU)
                {
                    y = -shape.H / 2 + dstvY;
                    return;
                }
                // Any other profile keeps the DSTV value with its sign flipped.
                y = -dstvY;
                return;
            }

            // On either flange, the DSTV value runs across the width, so it becomes Z. The same
            // formula applies to the top and bottom flange.
            if (niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF)
            {
                y = 0;
                if (prf == DstvProfil.PRF_I || prf == DstvProfil.PRF_T)
                {
                    // Centred on the flange: B = 100 and dstvY = 20 give z = -30.
                    z = -shape.B / 2 + dstvY;
                    return;
                }
                if (prf == DstvProfil.PRF_M)
                {
                    // M sections measure from the full width: B = 100 and dstvY = 20 give z = -80.
                    z = -shape.B + dstvY;
                    return;
                }
                if (prf == DstvProfil.PRF_RO || prf == DstvProfil.PRF_RU)
                {
                    z = -shape.B / 2 + dstvY;
                    return;
                }
                // Any other profile flips the sign, as on the web.
                z = -dstvY;
            }
        }

        public static Profile_Category ConvertPrf_DSTV_TO_CAM(DstvProfil dstvCategory)
        {
            // No name or links are passed, so every prefix lookup fails and each code gets its
            // fixed default category. PRF_SO therefore yields S.
            return ConvertProfileDstvToCam(dstvCategory, null, null).Item1;
        }

        /// <summary>
        /// Returns the CAM category, the DSTV code (changed only for PRF_SO when a link resolves
        /// it), and the origin. Unknown codes give Profile_Category.Null.
        /// </summary>
        public static Tuple<Profile_Category, DstvProfil, Origine> ConvertProfileDstvToCam(DstvProfil dstvCategory, string profileName = null, SortableBindingList<PrefixCategoryLink> prefixCategoryLinkList = null)
        {
            DstvProfil item = dstvCategory;
            Origine origine = Origine.NULL;
            Profile_Category profile_Category;

            // Index of the first link whose prefix starts the profile name (case-insensitive),
            // restricted to the given categories when any are given; -1 if none matches.
            int FindPrefixIndex(params Profile_Category[] categories)
            {
                if (prefixCategoryLinkList == null || prefixCategoryLinkList.Count == 0 || profileName == null)
                {
                    return -1;
                }

                for (int index = 0; index < prefixCategoryLinkList.Count; index++)
                {
                    PrefixCategoryLink link = prefixCategoryLinkList[index];
                    // An empty category list (as used for PRF_SO) accepts a link of any category.
                    if (categories.Length > 0 && Array.IndexOf(categories, link.ProfileCategory) < 0)
                    {
                        continue;
                    }

                    int length = link.ProfilePrefix.Length;
                    // Names shorter than the prefix are skipped, which keeps Substring in range.
                    // Both sides are upper-cased, so "hea" matches "HEA200".
                    if (profileName.Length >= length && link.ProfilePrefix.ToUpper() == profileName.Substring(0, length).ToUpper())
                    {
                        return index;
                    }
                }
                return -1;
            }

            // Falls back to defaultCategory when the list or name is null, the list is empty, or
            // no link of the allowed categories matches.
            Profile_Category FindCategory(Profile_Category defaultCategory, params Profile_Category[] categories)
            {
                int index = FindPrefixIndex(categories);
                return index < 0 ? defaultCategory : prefixCategoryLinkList[index].ProfileCategory;
            }

            switch (dstvCategory)
            {
                case DstvProfil.PRF_B:
                    // A matching link may turn a plate code into any of these seven categories,
                    // such as a tube or a D profile.
                    profile_Category = FindCategory(Profile_Category.B,
                        Profile_Category.PROF_B, Profile_Category.PROF_PLAQUE, Profile_Category.PROFIL_RU_50,
                        Profile_Category.PROFIL_RO_50, Profile_Category.O, Profile_Category.PROF_D,
                        Profile_Category.PROFIL_D);
                    break;
                // C, M, RO and RU map to fixed categories without consulting the links.
                case DstvProfil.PRF_C:
                    profile_Category = Profile_Category.C;
                    break;
                case DstvProfil.PRF_I:
                    profile_Category = FindCategory(Profile_Category.I,
                        Profile_Category.PROF_I, Profile_Category.I, Profile_Category.PROF_H);
                    break;
                case DstvProfil.PRF_L:
                    profile_Category = FindCategory(Profile_Category.L, Profile_Category.PROF_L);
                    break;
                case DstvProfil.PRF_M:
                    profile_Category = Profile_Category.M;
                    break;
                case DstvProfil.PRF_RO:
                    profile_Category = Profile_Category.O;
                    break;
                case DstvProfil.PRF_RU:
                    profile_Category = Profile_Category.R;
                    break;
                case DstvProfil.PRF_T:
                    profile_Category = FindCategory(Profile_Category.T,
                        Profile_Category.PROF_T, Profile_Category.T);
                    break;
                case DstvProfil.PRF_U:
                    profile_Category = FindCategory(Profile_Category.U,
                        Profile_Category.U, Profile_Category.PROF_U, Profile_Category.PROF_C);
                    break;
                case DstvProfil.PRF_SO:
                    // Special profiles accept a link of any category, and the matched category
                    // then picks the DSTV code used for later coordinate handling.
                    int soIndex = FindPrefixIndex();
                    if (soIndex < 0)
                    {
                        // With no matching link, the code stays PRF_SO.
                        profile_Category = Profile_Category.S;
                        break;
                    }

                    profile_Category = prefixCategoryLinkList[soIndex].ProfileCategory;
                    switch (profile_Category)
                    {
                        case Profile_Category.PROF_I:
                        case Profile_Category.I:
                        case Profile_Category.PROF_H:
                            item = DstvProfil.PRF_I;
                            break;
                        case Profile_Category.U:
                        case Profile_Category.PROF_U:
                        case Profile_Category.PROF_C:
                            item = DstvProfil.PRF_U;
                            break;
                        case Profile_Category.L:
                        case Profile_Category.PROF_L:
                            item = DstvProfil.PRF_L;
                            break;
                        case Profile_Category.M:
                            item = DstvProfil.PRF_M;
                            break;
                        // Both round (O) and rectangular (R) categories narrow to PRF_RO.
                        // Categories not listed below keep PRF_SO.
                        case Profile_Category.O:
                        case Profile_Category.R:
                            item = DstvProfil.PRF_RO;
                            break;
                        case Profile_Category.B:
                        case Profile_Category.PROF_B:
                            item = DstvProfil.PRF_B;
                            break;
                        case Profile_Category.C:
                            item = DstvProfil.PRF_C;
                            break;
                        case Profile_Category.PROF_T:
                        case Profile_Category.T:
                            item = DstvProfil.PRF_T;
                            break;
                    }
                    break;
                default:
                    profile_Category = Profile_Category.Null;
                    break;
            }

            // The origin is looked up from the resolved category whenever it still holds the
            // enum's default value.
            if (origine == default(Origine))
            {
                origine = CCam.GetOriForProfileCat(profile_Category);
            }

            return new Tuple<Profile_Category, DstvProfil, Origine>(profile_Category, item, origine);
        }
    }
}
