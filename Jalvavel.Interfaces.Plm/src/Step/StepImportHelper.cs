/*
 * Matches the profiles found by 3D analysis of an imported STEP part against a profile table and
 * then trims the part's result list. UpdateProfiles passes each result's profile through
 * FindBaseProfile. That method names it with GetProfileName and looks it up by name, falling back
 * to a dimension scan with HaveSameDim. UpdateProfiles then runs CleanupResultList and finally
 * copies the default result's profile into the part's nomenclature.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Step;
using NormeLin.Base.Profile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Step
{
    public static class StepImportHelper
    {
        /// <summary>
        /// Does nothing when the part or its analysis results are null. Each result's profile is
        /// replaced, possibly by the same object when no table row matches. Cleanup runs with no
        /// forced profile, so name presence alone decides which duplicates survive.
        /// </summary>
        public static void UpdateProfiles(Profile_Table profileTable, StepPart part, double precision = 0.0001)
        {
            if (part != null && part.AnalysisResult != null)
            {
                foreach (Analyzer3DResultItem r in part.AnalysisResult)
                {
                    r.Profile = StepImportHelper.FindBaseProfile(profileTable, r.Profile, precision);
                }

                StepImportHelper.CleanupResultList(part);
                // The nomenclature is updated only when a default result exists and a result is
                // selected; otherwise it keeps its previous profile.
                if (part.GetDefaultResultItem() != null && part.SelectedResultIndex >= 0)
                {
                    ((CadImportPart)part).Nomenclature.Profile = part.GetDefaultResultItem().Profile.GetView();
                    ((CadImportPart)part).Nomenclature.CheckValues();
                }
            }
        }

        /// <summary>
        /// The profile must be non-null, since its Type is read at once. Plates other than flat
        /// bars are returned unchanged. Any other profile is returned as a renamed clone when a
        /// table row matches, or as itself (possibly renamed) when none does.
        /// </summary>
        public static Profile FindBaseProfile(Profile_Table profileTable, Profile profile, double precision)
        {
            if (profile.Type != SectionType.Plate || (profile.Type == SectionType.Plate && profile.SubType == SectionSubType.FlatBar))
            {
                Profile_Row row = null;
                // Renames the caller's profile object in place when an automatic name is
                // available, even if no row is matched afterwards.
                StepImportHelper.GetProfileName(profile);
                if (profileTable.TryFindProfileAuto(profile.Name))
                {
                    row = Profile_Factory.CreateProfileAutoRow(profileTable, profile.Name);
                }
                else
                {
                    // Exact name match; the length check keeps an unnamed profile from matching
                    // unnamed rows.
                    IEnumerable<Profile_Row> source = from r in profileTable
                                                      where r.Name == profile.Name && r.Name.Length > 0
                                                      select r;
                    row = source.FirstOrDefault();
                }
                if (row == null)
                {
                    row = new Profile_Row(profileTable.GetTable());
                    row.SetWithCam3D(profile);
                    bool found = false;
                    // Converts each table row back to a profile and stops at the first whose
                    // dimensions match within the precision; if the loop finishes without a match,
                    // the result is no row.
                    for (int i = 0; !found && i < profileTable.Count; i++)
                    {
                        Profile candidate = profileTable[i].ToCam3D(new object[0]) as Profile;
                        found = StepImportHelper.HaveSameDim(profile, candidate, precision);
                        if (found)
                        {
                            row = profileTable[i];
                        }
                    }
                    if (!found)
                    {
                        row = null;
                    }
                }
                if (row != null)
                {
                    // The clone takes the row's name and unit but keeps the original profile's Id,
                    // so callers can still relate it to the analyzed geometry.
                    Profile clone = ((Cam3DList<ICam3DItem>)profile).Clone() as Profile;
                    clone.Name = row.Name;
                    clone.Unit = (Unite)Enum.ToObject(typeof(Unite), row.PRF_UNI.ToInt32(0));
                    ((Cam3DList<ICam3DItem>)clone).Id = ((Cam3DList<ICam3DItem>)profile).Id;
                    return clone;
                }
            }
            return profile;
        }

        /// <summary>
        /// Requires equal category and height, width and web thickness each within precision,
        /// inclusive. With the default 0.0001, heights 100.00005 and 100 match.
        /// </summary>
        public static bool HaveSameDim(Profile prf1, Profile prf2, double precision)
        {
            if (prf1.GetProfileCategory() == prf2.GetProfileCategory() && Math.Abs(prf1.GetHeight() - prf2.GetHeight()) <= precision)
            {
                if (Math.Abs(prf1.GetWidth() - prf2.GetWidth()) <= precision && Math.Abs(prf1.GetWebThickness(false) - prf2.GetWebThickness(false)) <= precision)
                {
                    if (prf1.GetProfileCategory() == Profile_Category.RND)
                    {
                        // Round profiles use a strict 10% tolerance on the first profile's flange
                        // thickness: 5.0 against 4.6 gives 0.4 < 0.5 and matches, while 4.5 gives
                        // 0.5 and does not. Two zero thicknesses never match here.
                        return Math.Abs(prf1.GetFlangeThickness(false) - prf2.GetFlangeThickness(false)) < Math.Abs(prf1.GetFlangeThickness(false) * 10.0 / 100.0);
                    }
                    return Math.Abs(prf1.GetFlangeThickness(false) - prf2.GetFlangeThickness(false)) <= precision;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns nothing; its only effect is overwriting profile.Name, and an empty automatic
        /// name leaves the existing name intact.
        /// </summary>
        public static void GetProfileName(Profile profile)
        {
            string profileNameFromProfileAuto = Profile_Row.GetProfileNameFromProfileAuto((IProfileDim)(object)CamConverter.GetCamShape(profile));
            if (!string.IsNullOrEmpty(profileNameFromProfileAuto))
            {
                profile.Name = profileNameFromProfileAuto;
            }
        }

        /// <summary>
        /// Repeats until no two results share both Type and SubType, so at most one survives per
        /// pair. With one result or none, nothing changes.
        /// </summary>
        public static void CleanupResultList(StepPart part, string forceProfile = "")
        {
            if (part.AnalysisResult != null && part.AnalysisResult.Count > 1)
            {
                for (int i = 0; i < part.AnalysisResult.Count; i++)
                {
                    Analyzer3DResultItem item = part.AnalysisResult[i];
                    for (int j = 0; j < part.AnalysisResult.Count; j++)
                    {
                        if (i == j)
                        {
                            continue;
                        }
                        Analyzer3DResultItem other = part.AnalysisResult[j];
                        if (item.Profile.SubType != other.Profile.SubType || item.Profile.Type != other.Profile.Type)
                        {
                            continue;
                        }
                        // A non-empty name equal to forceProfile always wins. If neither name
                        // matches it, a named result beats an unnamed one, and otherwise the
                        // later-indexed one is removed. With a named A at index 0 and an unnamed B
                        // at index 1, B is removed.
                        if (item.Profile.Name != "" && item.Profile.Name == forceProfile)
                        {
                            part.AnalysisResult.RemoveAt(j);
                        }
                        else if (other.Profile.Name != "" && other.Profile.Name == forceProfile)
                        {
                            part.AnalysisResult.RemoveAt(i);
                        }
                        else if (item.Profile.Name == "" && other.Profile.Name != "")
                        {
                            part.AnalysisResult.RemoveAt(i);
                        }
                        else
                        {
                            part.AnalysisResult.RemoveAt(j);
                        }
                        // Removal shifts the indices, so setting i to -1 makes the outer loop's
                        // increment restart the scan from index 0 with the new count.
                        i = -1;
                        break;
                    }
                }
            }
        }
    }
}
