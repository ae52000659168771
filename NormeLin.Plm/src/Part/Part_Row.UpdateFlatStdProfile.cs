/*
 * Keeps a part row's stored profile and piece fields in step with the CAM data that the row's
 * manager holds, and edits that data. Flat profile matching looks up a profile record by name, or
 * by height and A dimension, and stores the rotation id it finds in PRF_ID. Contour analysis,
 * rotation and double-cut conversion each rework a CCam that is taken from the manager or built
 * from its first Cam3D part. Those three write the analysis mode, length, width or macro
 * parameters back into the row, then pass the resulting cam to UpdateCam3DWithCam. Only contour
 * analysis catches exceptions; the other methods let them reach the caller.
 */
using System;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Extensions;
using NormeLin.Base.MacroTechnologies;
using NormeLin.Base.Profile;


namespace NormeLin.Plm.Part
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
	public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Returns true when nothing needed doing (no B_Profile, or heights within 0.01) or when a
        /// rotation id was found and stored in PRF_ID. Returns false only when a lookup ran and
        /// gave no usable result. Here ok means failure, which is why the method returns its
        /// negation.
        /// </summary>
        public bool UpdateFlatStdProfile(CCam newCam)
        {
            bool ok = false;
            int RotationType = -1;
            DbDataReader dataReader = null;

            // Geometry and contours are requested before the first part's profile is read. If that
            // profile is not a B_Profile, the as-cast yields null and the method returns true
            // without changes.
            B_Profile cam3D = GetManager().GetCam3D(Cam3DUpdateLevel.Geometry | Cam3DUpdateLevel.Contours).ProjectStructure.Parts.GetFirst().GetProfile() as B_Profile;
            if (cam3D != null)
            {
                // Only a height change of at least 0.01 triggers a lookup. For example, 10 against
                // 10.005 differs by 0.005 and leaves PRF_ID untouched.
                if (Math.Abs(newCam.Shape.H - cam3D.H) >= 0.01)
                {
                    string ProfileName = cam3D.Name;
                    try
                    {
                    // An empty prefix skips the first lookup and leaves dataReader null, so the
                    // name-based lookup in the else branch runs.
                    if (Param.StandardFlatsPrefix != string.Empty)
                    {
                        dataReader = Profile_Factory.GetProfileAutoDataReader(Param.StandardFlatsPrefix + lm.iwe(2456403));
                    }

                    if (dataReader != null && dataReader.HasRows)
                    {
                        // The factory result is inverted into ok: when the call returns true, ok
                        // stays false and its RotationType out value is later stored in PRF_ID.
                        ok = Profile_Factory.CreateProfileFlatStdRotationIfNecessary(Param.StandardFlatsPrefix, dataReader, newCam, out RotationType) == false;
                    }
                    else
                    {
                        // Cuts the profile name at the first separator character, so the second
                        // lookup uses only the leading part of the name. A name without any
                        // separator is used whole.
                        int SeparatorIndex = ProfileName.IndexOfAny(lm.iwe(2456405).ToCharArray());
                        if (SeparatorIndex >= 0)
                        {
                            ProfileName = ProfileName.Substring(0, SeparatorIndex);
                        }
                        // The earlier reader is closed before the variable is reassigned, because
                        // the finally block disposes only the reader the variable holds last.
                        if (dataReader != null)
                        {
                            dataReader.Close();
                            dataReader.Dispose();
                        }

                        dataReader = Profile_Factory.GetProfileAutoDataReader(ProfileName + lm.iwe(2456403));
                        if (dataReader.HasRows)
                        {
                            ok = Profile_Factory.CreateProfileFlatStdRotationIfNecessary(ProfileName, dataReader, newCam, out RotationType) == false;
                        }
                        else
                        {
                            if (dataReader != null)
                            {
                                dataReader.Close();
                                dataReader.Dispose();
                            }

                            // As a last resort, standard flats are searched by the new shape's
                            // height and A dimension, and the rotation id is taken from the first
                            // row read.
                            dataReader = Profile_Factory.GetDataReaderFindFlatStd(newCam.Shape.H, newCam.Shape.A);
                            if (dataReader.Read())
                            {
                                RotationType = Convert.ToInt32(dataReader[lm.iwe(2456352)]);
                            }
                            else
                            {
                                // No match anywhere marks failure, so PRF_ID keeps its current
                                // value and the method returns false.
                                ok = true;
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

                    // PRF_ID is written only when some lookup succeeded; a failed lookup never
                    // overwrites it.
                    if (ok == false)
                    {
                        PRF_ID = RotationType;
                    }
                }
            }

            return !ok;
        }

        /// <summary>
        /// Applies the analysis mode stored in PCE_ANL to the manager's cam, then copies the cam's
        /// analysis value and length back into the row. Returns false when there is no cam or when
        /// any step throws; the exception is logged.
        /// </summary>
        public bool AnalyzeContours(ContourAnalysisAction action)
        {
            try
            {
                CCam newCam = GetManager().Cam;
                if (newCam == null)
                {
                    return false;
                }

                if (newCam.type == CamEntitee.Line)
                {
                    // PCE_ANL is parsed as an integer and cast to PartAnalysis. An integer with no
                    // matching member passes through the switch below with no action.
                    PartAnalysis Analysis = (PartAnalysis)Enum.ToObject(typeof(PartAnalysis), ObjectExtensions.ToInt32(PCE_ANL));
                    newCam.WriteHead(lm.iwe(2456359), ((int)Analysis).ToString());
                    // None runs a cut analysis with the first flag set, and Manual and Automatic
                    // dispatch on the requested action. The remaining listed modes leave the cam
                    // as it is.
                    switch (Analysis)
                    {
                        case PartAnalysis.None:
                            newCam.AnalyzeCuts(true, false, true, false);
                            break;
                        case PartAnalysis.Manual:
                        case PartAnalysis.Automatic:
                            switch (action)
                            {
                                case ContourAnalysisAction.Contours:
                                    newCam.AnalyzeCuts(false, false, true, false);
                                    break;
                                case ContourAnalysisAction.MacrosToLeadcuts:
                                    newCam.ConvertMacrosToLeadcuts();
                                    break;
                                case ContourAnalysisAction.LeadcutsToMacros:
                                    newCam.ConvertLeadcutsToMacros();
                                    break;
                                case ContourAnalysisAction.RemoveContourNumbers:
                                    newCam.RemoveAnalysis();
                                    break;
                            }

                            break;
                        case PartAnalysis.ContourAndCuts:
                        case PartAnalysis.CutsOnly:
                        case PartAnalysis.ContourOnly:
                        case PartAnalysis.Partial:
                            break;
                    }
                }

                // Reads back the header entry under the same key written above. An empty or
                // missing entry makes PCE_ANL fall back to a fixed default string.
                string AnalysisValue = newCam.ReadHead(lm.iwe(2456359));
                if (string.IsNullOrEmpty(AnalysisValue) == false)
                {
                    PCE_ANL = AnalysisValue;
                }
                else
                {
                    PCE_ANL = lm.iwe(2456383);
                }

                if (ObjectExtensions.ToDouble(PCE_LEN, -1) > 0 && ObjectExtensions.ToDouble(newCam.ReadHead(lm.iwe(2456369)), -1) > 0 && Math.Abs(ObjectExtensions.ToDouble(PCE_LEN, -1) - ObjectExtensions.ToDouble(newCam.ReadHead(lm.iwe(2456369)), -1)) > 0.0001)
                {
                    PCE_LEN = ObjectExtensions.ToDouble(newCam.ReadHead(lm.iwe(2456369)), -1);
                }

                UpdateCam3DWithCam(newCam);
                if (Param.PartChecking)
                {
                    // With part checking enabled, every successful contour analysis resets the
                    // check status to 0.
                    PCE_CHK = 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return false;
        }

        /// <summary>
        /// Rotates a clone of the manager's Cam3D, so the manager's model changes only through
        /// UpdateCam3DWithCam at the end. On false, transformation holds identity if no clone or
        /// part was available, and otherwise whatever the rotate calls produced.
        /// </summary>
        public bool Rotate(RotationType rotation, out Transformation3D transformation)
        {
            Transformation3D transformation2 = null;

            transformation = new Identity3D();

            Cam3D cam3D = GetManager().GetCam3D().Clone() as Cam3D;
            if (cam3D != null)
            {

                var part = cam3D.ProjectStructure.Parts.GetFirst();
                if (part != null)
                {
                    bool result = false;

                    // For Section profiles the requested rotation is ignored. A V rotation and
                    // then a UVU rotation are applied, success needs both, and the reported
                    // transformation is the product of the two in that order.
                    if (part.GetProfile().Type == SectionType.Section)
                    {
                        transformation2 = null;

                        bool ret1 = part.Rotate(ValvoNia.Cad.Cam3D.RotationType.V, out transformation2, true);
                        Transformation3D transf2 = null;
                        bool ret2 = part.Rotate(ValvoNia.Cad.Cam3D.RotationType.UVU, out transf2, true);

                        result = ret1 && ret2;
                        transformation = transformation2 * transf2;
                    }
                    else
                    {
                        result = part.Rotate(rotation, out transformation, true);
                    }

                    if (result)
                    {
                        CCam camPart = part.ToCam();
                        // Only a line cam updates the row. A null cam or any other cam type makes
                        // the method return false even though the rotation succeeded.
                        if (camPart != null && camPart.type == CamEntitee.Line)
                        {
                            // Length is always refreshed from the rotated shape, but width is
                            // refreshed only when the part's own profile is an Angle.
                            PCE_LEN = camPart.Shape.Length;

                            var Section = part.GetProfile();
                            if (Section != null && Section.Type == SectionType.Angle)
                            {
                                PCE_WDT = camPart.Shape.Width;
                            }
                            // The profile-specific refresh is chosen from the row's PRF_CAT, which
                            // is read separately from the part profile type tested above.
                            if (PRF_CAT.ToProfileSection() == SectionType.Section)
                            {
                                UpdateAngleProfile(camPart);
                            }
                            else if (PRF_CAT.ToProfileSection() == SectionType.TubeRect)
                            {
                                UpdateRectangularTubeProfile(camPart);
                            }
                            else if (PRF_CAT.ToProfileSection() == SectionType.BFlat)
                            {
                                UpdateFBProfile(camPart);
                            }

                            // Every category except LFlat has its existing analysis removed before
                            // cuts are analysed again; LFlat keeps its analysis.
                            if (PRF_CAT.ToProfileSection() != SectionType.LFlat)
                            {
                                camPart.RemoveAnalysis();
                            }
                            camPart.AnalyzeCuts(false, false, true, false);

                            UpdateCam3DWithCam(camPart);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Turns macro 506 instances whose Alpha and Beta parameters sum to the profile height into
        /// another macro form, then rebuilds the part's contours and stores the regenerated cam.
        /// Returns true whenever the rebuilt cam is a line cam, whether or not any macro was
        /// converted.
        /// </summary>
        public bool ConvertDoubleCutsToCopingMacro()
        {
            bool ok = false;

            double Alpha = 0;
            double Beta = 0;
            double Gamma = 0;
            CCam newCam = GetManager().Cam;
            if (newCam != null)
            {
                Cam3D cam3D = CamConverter.ToCam3D(newCam);
                if (cam3D != null)
                {
                    var part = cam3D.ProjectStructure.Parts.GetFirst();
                    if (part != null)
                    {
                        var section = part.GetProfile();
                        if (section != null)
                        {
                            // Each macro numbered 506 is judged on its own. The flag and the three
                            // captured values are cleared per macro, so values from an earlier
                            // macro never carry over.
                            foreach (PartMacro partMacro in part.GetToolings().Macros)
                            {
                                if (partMacro.GetNumber() == 506)
                                {
                                    ok = false;
                                    Alpha = 0;
                                    Beta = 0;
                                    Gamma = 0;
                                    // A macro with no parameters never enters this loop, so ok
                                    // stays false and the macro is not converted.
                                    foreach (string key in partMacro.Parameters.Dictionary.Keys)
                                    {
                                        // ok becomes true when this parameter is missing or is
                                        // zero within 0.0001. It is reset for each macro.
                                        if (key == lm.iwe(2456329) && Math.Abs(partMacro.Parameters.Dictionary[key]) < 0.0001 || partMacro.Parameters.Dictionary.ContainsKey(lm.iwe(2456329)) == false)
                                        {
                                            ok = true;
                                        }

                                        if (key == lm.iwe(2456331))
                                        {
                                            Alpha = partMacro.Parameters.Dictionary[key];
                                        }

                                        if (key == lm.iwe(2456333))
                                        {
                                            Beta = partMacro.Parameters.Dictionary[key];
                                        }

                                        if (key == lm.iwe(2456335))
                                        {
                                            Gamma = partMacro.Parameters.Dictionary[key];
                                        }
                                    }

                                    // Conversion needs Alpha plus Beta to equal the profile
                                    // height, together with the flag from the loop; & evaluates
                                    // both sides. For example, with height 100, Alpha 60 and Beta
                                    // 40 qualify, but Alpha 60 and Beta 30 do not.
                                    if (Alpha + Beta == part.GetProfile().GetHeight() & ok)
                                    {
                                        partMacro.Type = PartMacroType.Macro;
                                        // Only the two listed macro names are renamed. The process
                                        // comes from the macro table entry for the new name and
                                        // the section's category, or is the default process when
                                        // the table has no entry. Other qualifying macros keep
                                        // their name but still get the type and parameter changes.
                                        if (partMacro.Name == lm.iwe(2456321))
                                        {
                                            partMacro.Name = lm.iwe(2456345);
                                            IMacroTechnologies macroItem = MacroTable.Find(lm.iwe(2456345), section.GetProfileCategory());
                                            if (macroItem == null)
                                            {
                                                partMacro.Process = default(PartMacroProcess);
                                            }
                                            else
                                            {
                                                partMacro.Process = macroItem.GetDefaultCam3DMacroType();
                                            }
                                        }
                                        else if (partMacro.Name == lm.iwe(2456336))
                                        {
                                            partMacro.Name = lm.iwe(2456296);
                                            IMacroTechnologies macroItem = MacroTable.Find(lm.iwe(2456296), section.GetProfileCategory());
                                            if (macroItem == null)
                                            {
                                                partMacro.Process = default(PartMacroProcess);
                                            }
                                            else
                                            {
                                                partMacro.Process = macroItem.GetDefaultCam3DMacroType();
                                            }
                                        }

                                        // The parameters are rearranged: Alpha's value goes to the
                                        // key Gamma was read from, Gamma's value to the key Alpha
                                        // was read from, and Beta's key is set to zero. With Alpha
                                        // 60, Beta 40 and Gamma 15, the Alpha, Beta and Gamma keys
                                        // end as 15, 0 and 60.
                                        partMacro.Parameters.Dictionary[lm.iwe(2456335)] = Alpha;
                                        partMacro.Parameters.Dictionary[lm.iwe(2456331)] = Gamma;
                                        partMacro.Parameters.Dictionary[lm.iwe(2456333)] = 0;
                                    }
                                }
                            }

                            // Contours are regenerated from the edited macros on every run. Libere
                            // is called on the old cam before the variable is replaced by the
                            // part's new cam.
                            part.CreateContours();
                            newCam.Libere();
                            newCam = part.ToCam();
                            if (newCam != null && newCam.type == CamEntitee.Line)
                            {
                                // The regenerated cam gets the same cut analysis as after a
                                // rotation before it is stored.
                                newCam.AnalyzeCuts(false, false, true, false);
                                UpdateCam3DWithCam(newCam);
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }
    }
}
