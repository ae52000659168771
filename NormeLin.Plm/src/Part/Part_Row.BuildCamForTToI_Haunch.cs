/*
 * Builds the CAM of a haunch and support assembly with an automatic marking macro taken from a
 * haunch cut, and moves a part row onto another profile when a new CAM shows the current section
 * turned a quarter turn. The CAM builder scans the first component's macros, then the second's,
 * for one of four cut names, turns that macro's a and c values into a marking macro and passes it
 * to BuildCamFile. The three Update methods share one pattern: they go on only when the new shape
 * equals the first part's profile with two dimensions swapped, within 0.01. They then search the
 * profile database, prefer a row whose name starts with the current prefix and whose unit matches,
 * and set PRF_ID. The tube version also reinitialises the CAM, and the angle and flat bar versions
 * create and save a new profile row when no row is found.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;
using Core = ValvoNia;
using Math = System.Math;

namespace NormeLin.Plm.Part;
    using CamMacro = ValvoNia.Cad.Cam.Blocs.CamMacro;

/// <summary>
/// Class that represent one part row of a project with his CAM definition
/// </summary>
public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
{
    /// <summary>
    /// Build the cam file for Trapezoidal top and inserted Haunch support.
    /// Special structure created by the user in THierarchy Pan.
    /// </summary>
    /// <param name="bradavanPart">Master Part (bradavanPart[0] is the haunch and bradavanPart[1] is the support)</param>
    /// <param name="profile">The master prtifile (T1 or T2)</param>
    /// <param name="partToolTable">Master part tool list</param>
    /// <param name="nbRev">number of Rev. for this part. Normally One but always two for T2 top profile</param>
    /// <param name="camBreak">Parameter for part break because this length is more thas the standard length</param>
    /// <param name="getCamAutoMark">Marking for this part</param>
    /// <param name="useScribing">True if autoMark must generates scribing</param>
    public void BuildCamForTToI_Haunch(List<Cam3DPartRowManager> bradavanPart, Profile_Row profile,
        PartTool_Table partToolTable, int nbRev, CamBreak camBreak, CamFromManager getCamAutoMark,
        bool useScribing)
    {
        PRF_ID = profile.PRF_ID;
        // Starts empty and is filled from the first matching cut, so BuildCamFile always receives
        // a macro, even one with no name when no cut matches.
        var auto = new CamMacro();
        // The list must hold at least one entry, because index 0 is read without a count check.
        if (bradavanPart[0] != null)
            foreach (var macro in bradavanPart[0].Cam.Macro)
            {
                // Only the first macro with one of these four names is used; the break below stops
                // the scan.
                if (macro.nom == "HGOP5" || macro.nom == "HGOP6" || macro.nom == "HGOP5I" ||
                    macro.nom == "HGOP5D")
                {
                    auto.nom = "MARKING5A";
                    if (macro.nom == "HGOP5" || macro.nom == "HGOP5I")
                    {
                        // Against the height of the profile passed in. Example with height 300:
                        // a=100, c=250 gives 350 > 300, so MARKING5C with a=200 and b=250. With
                        // a=100, c=150 the sum is 250, so MARKING5A with a=150 and b=100.
                        if (macro.c + macro.a > profile.PRF_H.ToDouble())
                        {
                            auto.nom = "MARKING5C";
                            auto.a = profile.PRF_H.ToDouble() - macro.a;
                            auto.b = macro.c;
                        }
                        else
                        {
                            auto.a = macro.c;
                            auto.b = macro.a;
                        }
                    }
                    else
                    {
                        // HGOP6 and HGOP5D are measured from the opposite side, so both values are
                        // mirrored against the height of this row's own profile rather than the
                        // parameter.
                        auto.a = GetProfile().PRF_H.ToDouble() - macro.c;
                        auto.b = GetProfile().PRF_H.ToDouble() - macro.a;
                    }

                    break;
                }

            }

        // Both null and empty are tested, so the fallback runs whatever default name a new
        // CamMacro carries.
        if (auto.nom == string.Empty || auto.nom == null)
        {
            // The support is used only when the haunch gave no match, and its values are copied
            // without any height check or mirroring.
            if (bradavanPart.Count > 1 && bradavanPart[1] != null)
                foreach (var macro in bradavanPart[1].Cam.Macro)
                    if (macro.nom == "HGOP5" || macro.nom == "HGOP6" || macro.nom == "HGOP5I" ||
                        macro.nom == "HGOP5D")
                    {
                        auto.nom = "MARKING5A";
                        auto.a = macro.c;
                        auto.b = macro.a;
                        break;
                    }
        }

        // The marking built above is passed as the auto-mark macro.
        BuildCamFile(bradavanPart, partToolTable, nbRev, auto, camBreak, true, getCamAutoMark, useScribing);
    }


    /// <summary>
    /// <para>Update the PRF_ID of this part row from the parameters newCam.Shape.H, newCam.Shape.B and newCam.Shape.A
    /// </para><para>if found in the database</para>
    /// </summary>
    /// <param name="newCam">the new cam</param>
    /// <returns><c>true</c> if the part was updated</returns>
    public bool UpdateRectangularTubeProfile(Core.Cad.Cam.CCam newCam)
    {
        int prf_id;
        var isExistingSaved = true;
        // The profile of the first part in the 3D project structure, not of this row, serves as
        // the reference.
        var current = GetManager().GetCam3D().ProjectStructure.Parts.GetFirst().GetProfile() as
            Core.Cad.Cam3D.BaseData.M_Profile;
        // Going on requires a rectangular, non-square tube whose new H equals the old B and whose
        // new B equals the old H. Any other case returns true without a lookup.
        if (current == null || current.IsSquareTube() || !(Math.Abs(newCam.Shape.H - current.B) < 0.01) ||
            !(Math.Abs(newCam.Shape.B - current.H) < 0.01))
            return isExistingSaved;
        var position = current.Name;
        System.Data.Common.DbDataReader dataReader = null;
        prf_id = -1;
        try
        {
        // A configured default auto-profile id is tried first. Zero or a negative value skips it.
        if (Param.DefaultPrfAutoRectTubeId > 0)
            dataReader = Profile_Factory.GetProfileAutoDataReader(Param.DefaultPrfAutoRectTubeId);
        if (dataReader != null && dataReader.HasRows)
        {
            // The factory reports whether it had to create the rotated profile. isExistingSaved
            // becomes its negation, and prf_id receives the chosen id.
            isExistingSaved = !Profile_Factory.CreateProfileTubeRotationIfNecessary(Param.RectangularTubesPrefix, dataReader, newCam,
                out prf_id);
        }
        else
        {
            // The prefix is the name up to the first '(' or '['; a name with neither is taken
            // whole.
            var separatorIndex = position.IndexOfAny(new[] { '(', '[' });
            // Example: a name of HSS[203x102] gives the prefix HSS, and the lookup below uses the
            // pattern HSS-*.
            var prefix = separatorIndex >= 0 ? position.Substring(0, separatorIndex) : position;
            // The default-id reader had no rows, so it is closed before the variable is reused.
            // The finally block only closes the last reader held.
            if (dataReader != null)
                dataReader.Close();
            dataReader = Profile_Factory.GetProfileAutoDataReader(prefix + "-*");
            if (dataReader.HasRows)
            {
                isExistingSaved = !Profile_Factory.CreateProfileTubeRotationIfNecessary(prefix, dataReader, newCam,
                    out prf_id);
            }
            else
            {
                if (dataReader != null)
                    dataReader.Close();
                // Last resort: a search by H, B and A with a 0.01 tolerance.
                dataReader = Profile_Factory.GetDataReaderFindTubeRect(newCam.Shape.H, newCam.Shape.B, newCam.Shape.A,
                    0.01);
                var foundWithSamePosition = 0;
                var foundWithDifferentPosition = 0;
                // When the reader runs out, a same-prefix match wins over a same-unit match. If
                // neither was found, prf_id keeps the id of the last row read, and with no rows at
                // all it stays -1.
                while (true)
                    if (!dataReader.Read())
                    {
                        // prf_id found
                        if (foundWithSamePosition > 0)
                            prf_id = foundWithSamePosition;
                        else if (foundWithDifferentPosition > 0) prf_id = foundWithDifferentPosition;
                        break;
                    }
                    else
                    {
                        // accept the first that is rotated
                        isExistingSaved = false;
                        // Any returned row marks the profile as changed.
                        prf_id = dataReader[Profile_Babord_Row.C_PRF_ID].ToInt32(0);
                        if (dataReader[Profile_Babord_Row.C_NAM].ToString().StartsWith(prefix))
                        {
                            foundWithSamePosition = prf_id;
                            // A row that has the same prefix and the same unit is final. This
                            // break leaves the loop directly, and prf_id already holds that row's
                            // id.
                            if (dataReader[Profile_Babord_Row.C_UNI].ToEnumType<Unite>() == current.Unit) break;
                            continue;
                        }

                        // Later rows of the same unit overwrite earlier ones, so the last such row
                        // is kept.
                        if (dataReader[Profile_Babord_Row.C_UNI].ToEnumType<Unite>() == current.Unit)
                            foundWithDifferentPosition = prf_id;
                    }
            }
        }

        }
        finally
        {
        if (dataReader != null)
        {
            dataReader.Close();
            dataReader.Dispose();
        }
        }

        // The CAM is rebuilt only when a different profile was chosen. It uses the new section and
        // this row's stored length, width and unit.
        if (isExistingSaved == false)
        {
            var pr = Profile_Factory.GetById(prf_id).GetFirst();
            newCam.InitCam(pr.ToProfileCam(), Convert.ToDouble(PCE_LEN), Convert.ToDouble(PCE_WDT),
                (Unite)Convert.ToInt32(PCE_UNI), false);
            PRF_ID = prf_id;
        }

        // True only when PRF_ID was changed.
        return isExistingSaved == false;
    }

    /// <summary>
    /// Update the Profile definition of the part row
    /// </summary>
    /// <param name="newCam">The new cam with the new profile</param>
    /// <returns>True if the profile was changed, false if not changed</returns>
    public bool UpdateAngleProfile(Core.Cad.Cam.CCam newCam)
    {
        var isExistingSaved = true;
        Core.Cad.Cam3D.BaseData.L_Profile current;
        current = GetManager().GetCam3D().ProjectStructure.Parts.GetFirst().GetProfile() as
            Core.Cad.Cam3D.BaseData.L_Profile;
        // Goes on only for an unequal-leg angle whose legs are swapped in the new shape. Otherwise
        // it returns true.
        if (current == null || current.IsEqualAngle() ||
            !(Math.Abs(newCam.Shape.H - current.B) < 0.01) ||
            !(Math.Abs(newCam.Shape.B - current.H) < 0.01)) return isExistingSaved;
        newCam.WriteHead("Change du profile pour csv", "");
        var iwProfileCam = newCam.GetProfileCam();
        string prefix;
        string refName;
        // A failed prefix parse leaves prefix null. That disables same-position matching and adds
        // nothing when the name is built below.
        if (Profile_Factory.GetPrefixe(current.Name, out prefix, out refName) == false) prefix = null;
        int prf_id = -1;
        // Candidate angles come from the current profile's category, matched on H, B and A within
        // 0.01.
        var dataReader = Profile_Factory.GetDataReaderFindAngle(current.GetProfileCategory(), newCam.Shape.H,
            newCam.Shape.B, newCam.Shape.A, 0.01);
        var foundWithDiferentPosition = 0;
        var foundWithSamePosition = 0;
        try
        {
            // Uses the same preference as the tube search: the first row with the same prefix and
            // the same unit ends the loop, and otherwise the last row of the same unit is kept.
            while (dataReader.Read())
            {
                isExistingSaved = false;
                prf_id = dataReader[Profile_Angle_Row.C_PRF_ID].ToInt32(0);
                // Take the same position else change after 
                if (prefix != null && dataReader[Profile_Angle_Row.C_NAM].ToString().StartsWith(prefix))
                {
                    foundWithSamePosition = prf_id;
                    if (dataReader[Profile_Angle_Row.C_UNI].ToEnumType<Unite>() == current.Unit)
                        break;
                }
                else
                {
                    if (dataReader[Profile_Angle_Row.C_UNI].ToEnumType<Unite>() == current.Unit)
                        foundWithDiferentPosition = prf_id;
                }
            }
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
                dataReader.Dispose();
            }
        }

        // If neither match was found, prf_id is the last row read, or -1 when the search was
        // empty.
        if (foundWithSamePosition > 0)
            prf_id = foundWithSamePosition;
        else if (foundWithDiferentPosition > 0) prf_id = foundWithDiferentPosition;

        var table = Profile_Factory.GetById(prf_id);
        // With no row for the id, a lookup by name is tried next.
        if (table.Count == 0)
        {
            if (string.IsNullOrEmpty(iwProfileCam.Name))
            {
                var newName = string.Empty;
                // The current profile's unit picks the format. Example in mm with prefix L and
                // H=100, B=75, A=8 gives L100X75X8. Other units use the feet-and-inches text form.
                if (current.Unit == Unite.Mm)
                    newName = prefix + iwProfileCam.H + "X" + iwProfileCam.B + "X" + iwProfileCam.A;
                else
                    newName = prefix + ConversionFunctions.SetPiedPouce(iwProfileCam.H) + "X" +
                              ConversionFunctions.SetPiedPouce(iwProfileCam.B) + "X" +
                              ConversionFunctions.SetPiedPouce(iwProfileCam.A);
                iwProfileCam.Name = newName;
            }

            table = Profile_Factory.GetByNam(iwProfileCam.Name);
        }

        var last = table.GetFirst();
        // No profile exists under that id or name, so one is built from the CAM section with its
        // weight and saved at once, and its PRF_ID is then read back.
        if (last == null)
        {
            isExistingSaved = false;
            last = new Profile_Row(table.GetTable());
            last.FromProfileCam(iwProfileCam);
            last.ComputeWeight();
            table.NewRow(last);
            table.FactorySave();
        }

        // PRF_ID is set on every path past the guard, including when an existing profile was found
        // by name only. In that case the method returns false.
        PRF_ID = last.PRF_ID;
        return isExistingSaved == false;
    }

    /// <summary>
    /// Update the profile definition of the part row
    /// </summary>
    /// <param name="newCam">New cam with the new profile</param>
    /// <returns>True if the profile was changed, false if not changed</returns>
    public bool UpdateFBProfile(Core.Cad.Cam.CCam newCam)
    {
        var isExistingSaved = true;
        var current = GetManager().GetCam3D().ProjectStructure.Parts.GetFirst().GetProfile() as
            Core.Cad.Cam3D.BaseData.FB_Profile;
        // Goes on only when the new H equals the old A and the new A equals the old H, which means
        // height and thickness are swapped.
        if (current == null || !(Math.Abs(newCam.Shape.H - current.A) < 0.01) || !(Math.Abs(newCam.Shape.A - current.H) < 0.01)) return isExistingSaved;
        var iwProfileCam = newCam.GetProfileCam();
        string prefix;
        string position1;
        if (Profile_Factory.GetPrefixe(current.Name, out prefix, out position1) == false) prefix = null;
        int prf_id = -1;
        // The search matches only H and A. The columns are then read through the angle-row
        // constants.
        var dataReader = Profile_Factory.GetDataReaderFindFilledBeam(current.GetProfileCategory(),
            newCam.Shape.H, newCam.Shape.A, 0.01);
        var foundWithDiferentPosition = 0;
        var foundWithSamePosition = 0;
        try
        {
            while (dataReader.Read())
            {
                isExistingSaved = false;
                prf_id = dataReader[Profile_Angle_Row.C_PRF_ID].ToInt32(0);
                // Take the same position else change after 
                if (prefix != null && dataReader[Profile_Angle_Row.C_NAM].ToString().StartsWith(prefix))
                {
                    foundWithSamePosition = prf_id;
                    if (dataReader[Profile_Angle_Row.C_UNI].ToEnumType<Unite>() == current.Unit)
                        break;
                }
                else
                {
                    if (dataReader[Profile_Angle_Row.C_UNI].ToEnumType<Unite>() == current.Unit)
                        foundWithDiferentPosition = prf_id;
                }
            }
        }
        finally
        {
            if (dataReader != null)
            {
                dataReader.Close();
                dataReader.Dispose();
            }
        }

        // Same fallback as the angle search: prefer the same prefix, then the same unit, then the
        // last row read.
        if (foundWithSamePosition > 0)
            prf_id = foundWithSamePosition;
        else if (foundWithDiferentPosition > 0) prf_id = foundWithDiferentPosition;
        var table = Profile_Factory.GetById(prf_id);
        if (table.Count == 0)
        {
            if (string.IsNullOrEmpty(iwProfileCam.Name))
            {
                var newName = string.Empty;
                // Here the unit comes from the new CAM's section, not from the current profile.
                // The name has the form prefix, H, X, A.
                if (iwProfileCam.Unit == Unite.Mm)
                    newName = prefix + iwProfileCam.H + "X" + iwProfileCam.A;
                else
                    newName = prefix + ConversionFunctions.SetPiedPouce(iwProfileCam.H) + "X" +
                              ConversionFunctions.SetPiedPouce(iwProfileCam.A);

                iwProfileCam.Name = newName;
            }

            table = Profile_Factory.GetByNam(iwProfileCam.Name);
        }

        var last = table.GetFirst();
        // As for angles, a missing profile is created from the CAM section, weighed and saved
        // before PRF_ID is assigned.
        if (last == null)
        {
            isExistingSaved = false;
            last = new Profile_Row(table.GetTable());
            last.FromProfileCam(iwProfileCam);
            last.ComputeWeight();
            table.NewRow(last);
            table.FactorySave();
        }

        PRF_ID = last.PRF_ID;
        return isExistingSaved == false;
    }
}
