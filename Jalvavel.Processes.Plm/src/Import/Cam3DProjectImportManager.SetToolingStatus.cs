/*
 * Checks the toolings of an imported CAM 3D part against its profile section and flags those that
 * fall outside it. For each part with at least one flagged tooling, it logs one message and adds
 * the part to an error list. SetToolingStatus applies the default macro type, then runs the
 * marking check and then the hole check. Both checks read the profile category, section size and
 * part length, and both write ToolingStatus.OutOfProfil directly on the tooling objects. When
 * drill checking is on, the hole check also flags same-diameter holes closer than the configured
 * gap. Separate helpers rename a profile from a user selection or its CAM shape, and convert STEP
 * files of project parts into geometry objects while reporting progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI.Forms;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Base.Tools;
using NormeLin.Base.UserGroup;
using NormeLin.Plm;
using NormeLin.Plm.Extensions;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;


namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        #region SetToolingStatus

        /// <summary>
        /// Set Status property of each tooling when the tooling is out of section
        /// </summary>
        private void SetToolingStatus(Part pPart)
        {
            // The default macro type is applied before the status checks, and only when _macroModel is
            // set.
            if (_macroModel != null)
                _macroModel.SetDefaultMacroType(pPart);

            // Markings are checked before holes. The two checks share no local state, and each
            // appends to its own error list, _listPartMarkError or _listPartHoleError.
            SetMarkingStatus(pPart);
            SetHoleStatus(pPart);
        }

        /// <summary>
        /// Set Status property of each marking when the marking is out of section
        /// </summary>
        private void SetMarkingStatus(Part pPart)
        {
            // halfHeight and halfWidth are the upper and lower limits of the cross-section
            // coordinate, not a height and a width. The lower limit is always the negative of the
            // upper one.
            double halfHeight, halfWidth, pH_ShapeBottomFlan;

            // Parts without a profile, or with a marking-only profile, are skipped entirely, so
            // their markings keep whatever status they already had.
            if (pPart.GetProfile() != null && pPart.GetProfile().GetProfileCategory() != Profile_Category.MarkingOnly)
            {
                // Trailer and wheel profiles are also left unchecked.
                if (pPart.GetProfile().GetProfileCategory() != Profile_Category.TrailerProfile &&
                    pPart.GetProfile().GetProfileCategory() != Profile_Category.WheelProfile)
                {
                    // Becomes true only when at least one marking changes to OutOfProfil during
                    // this call. A part whose markings were all flagged earlier produces no new
                    // log line.
                    bool bToolingStatus = false;

                    if (pPart.GetToolings() != null)
                    {
                        if (pPart.GetToolings().Markings != null)
                        {
                            string projectName = StringFunctions.SP_Substring(pPart.GetProject().Name.ToUpper(), 0, 31);
                            string barName = StringFunctions.SP_Substring(pPart.Name.ToUpper(), 0, 31);

                            foreach (PartMarking vMarking in pPart.GetToolings().Markings)
                            {
                                halfHeight = 0;
                                halfWidth = 0;
                                // Y is the cross-section coordinate by default; the C/D case
                                // switches it to Z.
                                pH_ShapeBottomFlan = vMarking.Point.Y;

                                // For a plane other than H, I, C or D both limits stay 0, so such
                                // a marking passes the section test only when its Y is exactly 0.
                                switch (vMarking.Plane)
                                {
                                    case PartPlane.H:
                                    case PartPlane.I:
                                        {
                                            double dHeight = pPart.GetProfile().GetHeight();

                                            halfHeight = dHeight / 2;
                                            halfWidth = -dHeight / 2;

                                            break;
                                        }
                                    // C and D markings are bounded by the profile width and
                                    // measured on Z instead of Y.
                                    case PartPlane.C:
                                    case PartPlane.D:
                                        {
                                            double dWidth = pPart.GetProfile().GetWidth();

                                            halfHeight = dWidth / 2;
                                            halfWidth = -dWidth / 2;

                                            pH_ShapeBottomFlan = vMarking.Point.Z;

                                            break;
                                        }
                                }

                                // The length test uses the profile item length, so X must lie
                                // between 0 and that length inclusive.
                                double pX_ShapeLength = pPart.GetProfileItem().Length;

                                if (vMarking.Point.X > pX_ShapeLength ||
                                    vMarking.Point.X < 0 ||
                                    pH_ShapeBottomFlan > halfHeight ||
                                    pH_ShapeBottomFlan < halfWidth)
                                {
                                    // The status is rewritten, and the flag raised, only when the
                                    // status actually changes. This keeps repeated calls from
                                    // logging the same part again.
                                    if (vMarking.Status != ToolingStatus.OutOfProfil)
                                    {
                                        vMarking.Status = ToolingStatus.OutOfProfil;
                                        bToolingStatus = true;
                                    }
                                }
                            }

                            if (bToolingStatus)
                            {
                                // One message is written per part, whatever the number of flagged
                                // markings, using the upper-cased project and bar names.
                                string vMessage = string.Format("[{0}][{1}] {2}", projectName, barName, Traduction.TradWord(VC_ValvoNia_Base_Exceptions_TitleException.cOutOfProfil));
                                AddLogMessage(vMessage + System.Environment.NewLine);
                                // Each entry is the project name, a comma and a double quote,
                                // followed by the bar name.
                                _listPartMarkError.Add(projectName + ",\"" + barName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set Status property of each hole when the hole is out of profil or overlaps another hole
        /// </summary>
        private void SetHoleStatus(Part pPart)
        {
            if (pPart.GetProfile() != null && pPart.GetProfile().GetProfileCategory() != Profile_Category.MarkingOnly)
            {
                if (pPart.GetProfile().GetProfileCategory() != Profile_Category.TrailerProfile &&
                    pPart.GetProfile().GetProfileCategory() != Profile_Category.WheelProfile)
                {
                    if (pPart.GetToolings() != null)
                    {
                        if (pPart.GetToolings().Holes != null)
                        {
                            List<PartHole> lHoles = pPart.GetToolings().Holes;

                            string projectName = StringFunctions.SP_Substring(pPart.GetProject().Name.ToUpper(), 0, 31);
                            string barName = StringFunctions.SP_Substring(pPart.Name.ToUpper(), 0, 31);

                            // Inch diameters of every hole except free holes are rounded to a
                            // fraction before any check, whether or not drill checking is enabled.
                            // The overlap comparisons below therefore use the rounded values.
                            if (pPart.Unit == Unite.Inch)
                            {
                                foreach (PartHole vHole in lHoles)
                                {
                                    // Convert Hole.Diameter if is not freeHole
                                    if (vHole.Geometry != PartHoleGeometry.Free_Hole)
                                        vHole.Diameter = ConversionFunctions.SetFraction(vHole.Diameter, import.NbUnitRnd);
                                }
                            }

                            // This flag is shared by every hole of the part. Once any hole is
                            // flagged, the overlap scan is skipped for all remaining reference
                            // holes, though their out-of-profile test still runs.
                            bool bTooloingStatus = false;

                            // Check overlap holes range
                            if (import.DrillChecking)
                            {
                                double pX_ShapeLength = pPart.GetProfileItem().Length;
                                double pH_ShapeBottomFlan, pH_ShapeTopTopFlan;
                                // H sections use the full height and width as limits, other
                                // sections half of them. For a height of 300 the allowed range is
                                // ±300 on an H section and ±150 otherwise.
                                if (pPart.GetProfile().Type == SectionType.H_Section)
                                {
                                    pH_ShapeBottomFlan = pPart.GetProfile().GetHeight();
                                    pH_ShapeTopTopFlan = pPart.GetProfile().GetWidth();

                                }
                                else
                                {
                                    pH_ShapeBottomFlan = pPart.GetProfile().GetHeight() / 2;
                                    pH_ShapeTopTopFlan = pPart.GetProfile().GetWidth() / 2;
                                }

                                // Index of vHoleRef in lHoles, so the pairwise scan starts just
                                // after it and each pair of holes is compared once.
                                int vHoleNum = -1;
                                foreach (PartHole vHoleRef in lHoles)
                                {
                                    vHoleNum++;
                                    Path3D vContourRef = vHoleRef.GetContour();

                                    BoundingBox2D boundingBoxRef = null;
                                    double pH_ShapeBottomFlanPose = 0;
                                    double pH_ShapeBottomFlanNeg = 0;

                                    // A hole with a contour is tested by the extent of its
                                    // contour. Without a contour, its first reference point is
                                    // used as a box of zero size.
                                    if (vContourRef != null)
                                    {
                                        // Use bounding box for the holes
                                        BoundingBox3D facesBoundingBox = vContourRef.BoundingBox;

                                        // H/I holes are projected onto X/Y and use the height
                                        // limit; C/D holes are projected onto X/Z and use the
                                        // width limit. For C/D, the Z values are then read through
                                        // the box's Y members.
                                        switch (vHoleRef.Plane)
                                        {
                                            case PartPlane.H:
                                            case PartPlane.I:
                                                pH_ShapeBottomFlanPose = pH_ShapeBottomFlan;
                                                pH_ShapeBottomFlanNeg = -pH_ShapeBottomFlan;

                                                boundingBoxRef = new BoundingBox2D(facesBoundingBox.Min.X, facesBoundingBox.Min.Y, facesBoundingBox.Max.X, facesBoundingBox.Max.Y);

                                                break;
                                            case PartPlane.C:
                                            case PartPlane.D:
                                                pH_ShapeBottomFlanPose = pH_ShapeTopTopFlan;
                                                pH_ShapeBottomFlanNeg = -pH_ShapeTopTopFlan;

                                                boundingBoxRef = new BoundingBox2D(facesBoundingBox.Min.X, facesBoundingBox.Min.Z, facesBoundingBox.Max.X, facesBoundingBox.Max.Z);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // hole point
                                        Point3D pointRef = vHoleRef.RefPoints.PointList[0, 0];
                                        // For any other plane, boundingBoxRef remains null in
                                        // either branch, so the out-of-profile test below is
                                        // skipped for that hole.
                                        switch (vHoleRef.Plane)
                                        {
                                            case PartPlane.H:
                                            case PartPlane.I:
                                                pH_ShapeBottomFlanPose = pH_ShapeBottomFlan;
                                                pH_ShapeBottomFlanNeg = -pH_ShapeBottomFlan;

                                                boundingBoxRef = new BoundingBox2D(pointRef.X, pointRef.Y, pointRef.X, pointRef.Y);
                                                break;
                                            case PartPlane.C:
                                            case PartPlane.D:
                                                pH_ShapeBottomFlanPose = pH_ShapeTopTopFlan;
                                                pH_ShapeBottomFlanNeg = -pH_ShapeTopTopFlan;

                                                boundingBoxRef = new BoundingBox2D(pointRef.X, pointRef.Z, pointRef.X, pointRef.Z);
                                                break;
                                        }
                                    }

                                    // A hole is out of profile only when its whole box lies beyond
                                    // one of the limits; a box that straddles an edge still
                                    // passes. Example: with length 1000, a box with X from 995 to
                                    // 1010 is kept, because Min.X 995 is not beyond 1000.
                                    if (boundingBoxRef != null && (((boundingBoxRef.Min.X > pX_ShapeLength) || (boundingBoxRef.Max.X < 0)
                                        || (boundingBoxRef.Min.Y > pH_ShapeBottomFlanPose) || (boundingBoxRef.Max.Y < pH_ShapeBottomFlanNeg))))
                                    {
                                        if (vHoleRef.Status != ToolingStatus.OutOfProfil)
                                        {
                                            vHoleRef.Status = ToolingStatus.OutOfProfil;
                                            bTooloingStatus = true;
                                        }
                                    }

                                    if (!bTooloingStatus)
                                    {
                                        // Cleared to stop the scan for this reference hole once a
                                        // later hole lies within touching distance and is not
                                        // treated as a duplicate.
                                        bool boolRef = true;

                                        int j = vHoleNum + 1;
                                        while (boolRef && j < lHoles.Count)
                                        {
                                            // calculate distance between two holes
                                            // Only with the same Plane
                                            if (vHoleRef.Plane == lHoles[j].Plane)
                                            {
                                                // The distance is measured between the first
                                                // reference points of the two holes, not between
                                                // their contours.
                                                double distance = Point3D.Distance(vHoleRef.RefPoints.PointList[0, 0], lHoles[j].RefPoints.PointList[0, 0], 8);
                                                // Two holes of equal diameter (within 0.001) closer
                                                // than the gap count as duplicates. With diameters
                                                // 20 and 20 and a gap of 5, a distance of 3 flags
                                                // the later hole. A gap of 0 disables this branch.
                                                if (import.DrillCheckingGap > 0 &&
                                                    System.Math.Abs(vHoleRef.Diameter - lHoles[j].Diameter) < 0.001 &&
                                                    distance < import.DrillCheckingGap)
                                                {
                                                    // The later hole is flagged even if it was already
                                                    // OutOfProfil, and the scan goes on to further
                                                    // holes.
                                                    lHoles[j].Status = ToolingStatus.OutOfProfil;
                                                    bTooloingStatus = true;
                                                }
                                                else if (vHoleRef.Diameter > 0 &&
                                                    distance < (vHoleRef.Diameter / 2) + (lHoles[j].Diameter / 2) + import.DrillCheckingGap)
                                                {
                                                    // A nearby hole that is not a duplicate ends the
                                                    // scan for this reference hole. With diameters 20
                                                    // and 20, a gap of 5 and a distance of 15, the check
                                                    // 15 < 10 + 10 + 5 holds, so later holes are no
                                                    // longer compared with it. A reference hole of
                                                    // diameter 0 never ends the scan.
                                                    boolRef = false;
                                                }
                                            }

                                            j = j + 1;
                                        }
                                    }
                                }
                            }

                            if (bTooloingStatus)
                            {
                                // Out-of-profile holes and duplicate holes share the same overlap
                                // message and the same error list entry.
                                string vMessage = string.Format("[{0}][{1}] {2}", projectName, barName, Traduction.TradWord(VC_ValvoNia_Base_Exceptions_TitleException.cHolesOverlap));
                                AddLogMessage(vMessage + System.Environment.NewLine);
                                _listPartHoleError.Add(projectName + ",\"" + barName);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region ConvertMarkingsProfil

        /// <summary>
        /// Convert profile of markings to case profil or profile for cs
        /// </summary>
        private void ConvertMarkingsProfile(Profile pProfile, ImportManager.SelectProfileUnitList pSelectProfileUnitList)
        {
            string vNewName = string.Empty;

            // A profile for which the user picked a replacement takes that name; any other profile
            // gets a name derived from its CAM shape.
            if (pSelectProfileUnitList != null && pSelectProfileUnitList.Contains(pProfile.Name))
            {
                vNewName = pSelectProfileUnitList[pProfile.Name].GetSelectedProfileName();
            }
            else
            {
                vNewName = Profile_Row.GetProfileNameFromProfileAuto(CamConverter.GetCamShape(pProfile));
            }

            // When neither source yields a name, the profile keeps its current name.
            if (!string.IsNullOrEmpty(vNewName))
            {
                // Change pProfile.Name to original case ("HE 400 A" for example)
                pProfile.Name = vNewName;
            }
        }
        #endregion

        #region ConvertCadFileToGeometryObject

        /// <summary>
        /// Converts the STEP files of parts in every project-type Cam3D entry of _link into
        /// geometry objects, reporting progress as it goes.
        /// </summary>
        private void ConvertCadFileToGeometryObject()
        {
            import.ReportProgress(0);

            int pPercentage = 0;
            AddLogMessage(Traduction.TradWord("Conversion of CAD files") + " ..." + System.Environment.NewLine);

            List<ValvoNia.Cad.Cam3D.Cam3D> vCam3DList = _link.Cam3D;
            if (vCam3DList != null && vCam3DList.Count > 0)
            {
                for (int i = 0; i < vCam3DList.Count; i++)
                {
                    // Progress is the share of entries already passed. With 4 entries the values
                    // are 0, 25, 50 and 75, so this loop never reports 100.
                    pPercentage = (int)System.Math.Round((double) i/ (double) vCam3DList.Count*100);
                    import.ReportProgress(pPercentage);

                    if (vCam3DList[i].Type == Cam3DType.Project)
                    {
                        ValvoNia.Cad.Cam3D.Cam3D vCam3D = vCam3DList[i];
                        foreach (Part vPart in vCam3D.ProjectStructure.Parts)
                        {
                            bool isAssemblyWeld = false;

                            // Only joint parts are tested for assembly welds, and a joint part
                            // that is an assembly weld is not converted.
                            if (vPart.DefaultCadGeometry == DefaultCadGeometry.JointPart)
                                isAssemblyWeld = IsAssemblyWeldPartAssembly(vPart);

                            // Only parts with a STEP CAD file are converted; parts with other file
                            // types or without a file are left as they are.
                            if (!isAssemblyWeld && vPart.GetCadFile() != null && vPart.GetCadFile().FileType == CadFileType.STEP)
                                ConvertPartExternalFileToPartGeometryObject(vPart);
                        }

                        // After retyping, a later call of this method skips this entry, because
                        // only Project entries are processed.
                        vCam3D.Type = Cam3DType.ProjectToOpen;
                    }
                }
            }
        }
        #endregion
    }
}
