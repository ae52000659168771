/*
 * Reconciles a part's CAM drilling with a table of drilling rules, for parts whose CAM is not of
 * the normal type. UpdateDrilling first groups the table's rows by attribute. It then matches
 * drilling macros and internal contours of a cloned 3D part against those rows within 0.01, and
 * converts the matched ones into CAM hole blocks or removes them. Next it rebuilds the CAM from
 * the edited part and looks each hole up in the table by exact values, so the matched row's
 * destination can update the block or turn it into contours, scribing or a removal. Finally
 * changed holes are swapped out, new contours are cut-analysed for non-plate sections, and the
 * Cam3D is rewritten only if something matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ZalneBex.Enums;
using NormeLin.Base;
using NormeLin.Plm.Report;
using NormeLin.Plm.CamDrilling;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.Part
{
    using DrillingModelTypeEnum = ValvoNia.Cad.Cam.Blocs.CamHoleType;
    using PartContour = ValvoNia.Cad.Cam3D.Toolings.PartContour;
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    using PartScribing = ValvoNia.Cad.Cam3D.Toolings.PartScribing;
	public partial class Part_Row : SOLVEVAN_MasterPartRow
	{
		#region method

        /// <summary>
        /// Returns true only when at least one macro, contour or hole matched a rule and the Cam3D
        /// was rewritten from the new CAM. It returns false without writing anything when the CAM
        /// is null, when it is of the normal type, or when nothing matched. Rows whose DrillingDest
        /// is null never take part in any matching.
        /// </summary>
        public bool UpdateDrilling(CamDrilling_Table camDrillingTable)
        {
            //------------------------------------------------------------------------------------------------
            // copy the cam from part
             CCam cam = this.GetManager(false).Cam;

            //------------------------------------------------------------------------------------------------
            // if nestbar contour changed
            if (cam != null && cam.type != CamEntitee.normal)
            {
                // Set by any match, including deletions and spacer removals; this flag alone
                // decides whether the result is written back.
                bool partUpdated = false;
                // CAM holes to drop from the rebuilt CAM. They are collected during the hole loop
                // and removed only after it, so cam.Hole is not altered while it is indexed.
                List<CamHole> changedHoles = new List<CamHole>();
                // Contours produced from holes whose destination is DrillingBlock_85. After the
                // hole loop they are cut-analysed or appended to the inline contours.
                List<CamContour> changedContours = new List<CamContour>();
                // All edits are made on the first part of the project structure of the cloned
                // Tooling3D-level Cam3D. The manager's Cam3D is only replaced later through
                // UpdateCam3DWithCam, and only when something changed.
                ValvoNia.Cad.Cam3D.ProjectStructure.Part part = ((ValvoNia.Cad.Cam3D.Cam3D)this.GetManager(false).GetCam3D(Cam3DUpdateLevel.Tooling3D).Clone()).ProjectStructure.Parts.GetFirst();
                // The profile is read before any tooling is edited. Later it decides whether new
                // contours go through cut analysis (non-plate) or straight into cam.Inline
                // (plate); when it is null, the new contours are dropped.
                Profile profile = part.GetProfile();

                // current contour
                Dictionary<int, List<CamDrilling_Row>> drillingRowsPerMacro = new Dictionary<int, List<CamDrilling_Row>>();
                // Groups rows into buckets. Attributes 20000, 20001 and 20002 each get their own
                // key, read later by macro numbers 1, 2 and 3. Attributes int.MaxValue - 1, - 2
                // and - 3 share the key int.MaxValue, used for internal contours. Rows with any
                // other attribute are left out.
                foreach (CamDrilling_Row camDrillingRow in camDrillingTable)
                {
                    if (camDrillingRow.DrillingDest != null)
                    {
                        // The attribute is read through ToInt32(0) at each comparison. Rows with a
                        // null DrillingDest have already been skipped by the test above.
                        if (camDrillingRow.CDR_ATTR.ToInt32(0) == 20000 ||
                            camDrillingRow.CDR_ATTR.ToInt32(0) == 20001 ||
                            camDrillingRow.CDR_ATTR.ToInt32(0) == 20002)
                        {
                            // Creates a key's list on its first row; later rows with the same
                            // attribute append to it, keeping table order.
                            if (!drillingRowsPerMacro.ContainsKey(camDrillingRow.CDR_ATTR.ToInt32(0)))
                                drillingRowsPerMacro.Add(camDrillingRow.CDR_ATTR.ToInt32(0), new List<CamDrilling_Row>());

                            drillingRowsPerMacro[camDrillingRow.CDR_ATTR.ToInt32(0)].Add(camDrillingRow);
                        }
                        else if (camDrillingRow.CDR_ATTR.ToInt32(0) == int.MaxValue - 1 ||
                            camDrillingRow.CDR_ATTR.ToInt32(0) == int.MaxValue - 2 ||
                            camDrillingRow.CDR_ATTR.ToInt32(0) == int.MaxValue - 3)
                        {
                            // All three attributes are merged under one key, so contour matching
                            // does not tell them apart; only the geometry tests below do.
                            int macro = int.MaxValue;

                            if (!drillingRowsPerMacro.ContainsKey(macro))
                                drillingRowsPerMacro.Add(macro, new List<CamDrilling_Row>());

                            drillingRowsPerMacro[macro].Add(camDrillingRow);
                        }
                    }
                }

                // CAM blocks built from converted macros and contours. They are appended to
                // cam.Hole after the CAM is rebuilt, because their hole toolings are removed from
                // the part first.
                List<CamHole> blockHolesToKeep = new List<CamHole>();
                if (part.GetToolings() != null && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
                {
                    foreach (PartMacro macro in part.GetToolings().Macros)
                    {
                        // Only drilling-group macros numbered 1, 2 or 3 are looked at; any other
                        // number falls through the switch unchanged.
                        int number = macro.GetNumber();

                        // have to be a drilling macro
                        if (macro.GetGroup() == PartMacroGroup.Drilling)
                        {
                            switch (number)
                            {
                                case 1:
                                    if (drillingRowsPerMacro.ContainsKey(20000))
                                    {
                                        // Rows are tried in table order. The first row whose face
                                        // filter accepts the macro's plane and whose values match
                                        // ends the search for this macro.
                                        foreach (CamDrilling_Row drilling in drillingRowsPerMacro[20000])
                                        {
                                            //Note : Convert only for the right face
                                            if (drilling.FaceFilter == CamDrillingFaceFilter.NoFilter || 
                                                (drilling.FaceFilter == CamDrillingFaceFilter.Web && macro.Plane == PartPlane.Web) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.TopFlange && macro.Plane == PartPlane.TopFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BottomFlange && macro.Plane == PartPlane.BottomFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BackWeb && macro.Plane == PartPlane.BackWeb))
                                            {
                                                // Macro 1 compares only the diameter, within 0.01.
                                                // For example, a row with CDR_DIA 22.005 matches a
                                                // macro of diameter 22.0 (difference 0.005), while
                                                // 22.02 does not.
                                                if (Math.Abs(drilling.CDR_DIA.ToDouble(0) - macro.Parameters[TypeDim.Diameter]) < 0.01)
                                                {
                                                    if (drilling.DrillingDest.IsDeleteValue == true)
                                                    {
                                                        // A delete destination removes the macro from the
                                                        // part, so it is absent from the CAM rebuilt below.
                                                        part.RemoveTooling(macro);
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the macro is converted to a hole. That
                                                        // hole tooling is removed from the part and carried
                                                        // instead as a CAM block, built against
                                                        // cam.Shape.Reference, which the destination then
                                                        // updates. If the conversion returns null, nothing
                                                        // is removed or kept, but the match still counts.
                                                        PartHole hole = macro.ConvertToDrilling();
                                                        if (hole != null)
                                                        {
                                                            part.RemoveTooling(hole);

                                                            CamHole holeBlock = CamConverter.ToCam(hole, cam.Shape.Reference).FirstOrDefault();
                                                            drilling.DrillingDest.UpdateCamBloc(holeBlock);
                                                            blockHolesToKeep.Add(holeBlock);
                                                        }
                                                    }
                                                    partUpdated = true;
                                                    // Leaves the row loop only; the outer loop continues
                                                    // with the next macro.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 2:
                                    if (drillingRowsPerMacro.ContainsKey(20001))
                                    {
                                        foreach (CamDrilling_Row drilling in drillingRowsPerMacro[20001])
                                        {
                                            //Note : Convert only for the right face
                                            if (drilling.FaceFilter == CamDrillingFaceFilter.NoFilter ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.Web && macro.Plane == PartPlane.Web) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.TopFlange && macro.Plane == PartPlane.TopFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BottomFlange && macro.Plane == PartPlane.BottomFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BackWeb && macro.Plane == PartPlane.BackWeb))
                                            {
                                                // Macro 2 needs three values within 0.01: CDR_V0
                                                // against diameter, CDR_V1 against length and CDR_V2
                                                // against ortho.
                                                if (Math.Abs(drilling.CDR_V0.ToDouble(0) - macro.Parameters[TypeDim.Diameter]) < 0.01 &&
                                                    Math.Abs(drilling.CDR_V1.ToDouble(0) - macro.Parameters[TypeDim.Length]) < 0.01 &&
                                                    Math.Abs(drilling.CDR_V2.ToDouble(0) - macro.Parameters[TypeDim.Ortho]) < 0.01)
                                                {
                                                    if (drilling.DrillingDest.IsDeleteValue == true)
                                                    {
                                                        part.RemoveTooling(macro);
                                                    }
                                                    else
                                                    {
                                                        // Same conversion and hand-off to blockHolesToKeep
                                                        // as for macro 1.
                                                        PartHole hole = macro.ConvertToDrilling();
                                                        if (hole != null)
                                                        {
                                                            part.RemoveTooling(hole);

                                                            CamHole holeBlock = CamConverter.ToCam(hole, cam.Shape.Reference).FirstOrDefault();
                                                            drilling.DrillingDest.UpdateCamBloc(holeBlock);
                                                            blockHolesToKeep.Add(holeBlock);
                                                        }
                                                    }

                                                    partUpdated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 3:
                                    if (drillingRowsPerMacro.ContainsKey(20002))
                                    {
                                        foreach (CamDrilling_Row drilling in drillingRowsPerMacro[20002])
                                        {
                                            //Note : Convert only for the right face
                                            if (drilling.FaceFilter == CamDrillingFaceFilter.NoFilter ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.Web && macro.Plane == PartPlane.Web) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.TopFlange && macro.Plane == PartPlane.TopFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BottomFlange && macro.Plane == PartPlane.BottomFlange) ||
                                                (drilling.FaceFilter == CamDrillingFaceFilter.BackWeb && macro.Plane == PartPlane.BackWeb))
                                            {
                                                // Macro 3 compares a doubled width and a sum. For
                                                // width 5, diameter 20 and ortho 40, a row needs
                                                // CDR_DIA 10, CDR_V0 30 (20 + 5 × 2) and CDR_V1 40,
                                                // each within 0.01.
                                                if (Math.Abs(drilling.CDR_DIA.ToDouble(0) - macro.Parameters[TypeDim.Width] * 2) < 0.01 &&
                                                    Math.Abs(drilling.CDR_V0.ToDouble(0) - (macro.Parameters[TypeDim.Diameter] + macro.Parameters[TypeDim.Width] * 2)) < 0.01 &&
                                                    Math.Abs(drilling.CDR_V1.ToDouble(0) - macro.Parameters[TypeDim.Ortho]) < 0.01)
                                                {
                                                    if (drilling.DrillingDest.IsDeleteValue == true)
                                                    {
                                                        part.RemoveTooling(macro);
                                                    }

                                                    else
                                                    {
                                                        PartHole hole = macro.ConvertToDrilling();
                                                        if (hole != null)
                                                        {
                                                            part.RemoveTooling(hole);

                                                            CamHole holeBlock = CamConverter.ToCam(hole, cam.Shape.Reference).FirstOrDefault();
                                                            drilling.DrillingDest.UpdateCamBloc(holeBlock);
                                                            blockHolesToKeep.Add(holeBlock);
                                                        }
                                                    }
                                                    partUpdated = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Internal contours are tried against the int.MaxValue bucket; contours of any
                // other type are never converted.
                if (part.GetToolings() != null && part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
                {
                    foreach (PartContour contour in part.GetToolings().Contours)
                    {
                        // have to be an intenal contour
                        if (contour.Type == PartContourType.InternalContour)
                        {
                            if (drillingRowsPerMacro.ContainsKey(int.MaxValue))
                            {
                                foreach (CamDrilling_Row drilling in drillingRowsPerMacro[int.MaxValue])
                                {
                                    //Note : Convert only for the right face
                                    if (drilling.FaceFilter == CamDrillingFaceFilter.NoFilter ||
                                        (drilling.FaceFilter == CamDrillingFaceFilter.Web && contour.Plane == PartPlane.Web) ||
                                        (drilling.FaceFilter == CamDrillingFaceFilter.TopFlange && contour.Plane == PartPlane.TopFlange) ||
                                        (drilling.FaceFilter == CamDrillingFaceFilter.BottomFlange && contour.Plane == PartPlane.BottomFlange) ||
                                        (drilling.FaceFilter == CamDrillingFaceFilter.BackWeb && contour.Plane == PartPlane.BackWeb))
                                    {
                                        // The contour is converted once for each row whose face
                                        // filter accepts its plane. A null conversion skips that
                                        // row with no change to the part.
                                        PartHole contourTooling = contour.ConvertToDrilling();
                                        bool isTheSameContour = false;

                                        if (contourTooling != null)
                                        {
                                            // Which values are compared depends on the converted
                                            // geometry. Hole checks the diameter. Web checks the
                                            // diameter, the length against CDR_V0 and the angle
                                            // against CDR_V1. Hollow checks length, width, angle
                                            // and half the diameter in CDR_V3, so a hollow of
                                            // diameter 12 needs CDR_V3 6. All comparisons use a
                                            // 0.01 tolerance.
                                            if (contourTooling.Geometry == PartHoleGeometry.Hole && Math.Abs(drilling.CDR_DIA.ToDouble(0) - contourTooling.Diameter) < 0.01)
                                            {
                                                isTheSameContour = true;
                                                partUpdated = true;
                                            }
                                            else if (contourTooling.Geometry == PartHoleGeometry.Web && Math.Abs(drilling.CDR_DIA.ToDouble(0) - contourTooling.Diameter) < 0.01 &&
                                                                                                 Math.Abs(drilling.CDR_V0.ToDouble(0) - contourTooling.Length) < 0.01 &&
                                                                                                 Math.Abs(drilling.CDR_V1.ToDouble(0) - contourTooling.Angle) < 0.01)
                                            {
                                                isTheSameContour = true;
                                                partUpdated = true;
                                            }
                                            else if (contourTooling.Geometry == PartHoleGeometry.Hollow && Math.Abs(drilling.CDR_V0.ToDouble(0) - contourTooling.Length) < 0.01 &&
                                                                                                     Math.Abs(drilling.CDR_V1.ToDouble(0) - contourTooling.Width) < 0.01 &&
                                                                                                     Math.Abs(drilling.CDR_V2.ToDouble(0) - contourTooling.Angle) < 0.01 &&
                                                                                                     Math.Abs(drilling.CDR_V3.ToDouble(0) - contourTooling.Diameter / 2) < 0.01)
                                            {
                                                isTheSameContour = true;
                                                partUpdated = true;
                                            }

                                            // The converted tooling is removed before the outcome
                                            // is known. A non-matching contour is restored below.
                                            part.RemoveTooling(contourTooling);

                                            if (isTheSameContour == true)
                                            {
                                                // With a delete destination the contour stays
                                                // removed and no block is kept, so it disappears
                                                // from the rebuilt CAM.
                                                if (drilling.DrillingDest.IsDeleteValue == true)
                                                {
                                                    break;
                                                }
                                                // Otherwise the converted tooling becomes a kept CAM
                                                // block updated by the destination, and the row loop
                                                // ends for this contour.
                                                CamHole contourBlock = CamConverter.ToCam(contourTooling, cam.Shape.Reference).FirstOrDefault();
                                                drilling.DrillingDest.UpdateCamBloc(contourBlock);
                                                blockHolesToKeep.Add(contourBlock);
                                                break;
                                            }

                                            if (isTheSameContour == false)
                                            {
                                                //Don't found the same contour => re-add the original
                                                part.AddTooling(contour, -1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // if macro are not cam standard we have to redefine the cam from part
                cam = CamConverter.ToCam(part);
                // Rebuilds the CAM from the edited part so its holes reflect the removals above,
                // then regenerates its contours. The kept blocks are only added after the hole
                // loop, so that loop never looks them up.
                cam.GenereContour(true);

                //------------------------------------------------------------------------------------------------
                // update current hole
                //------------------------------------------------------------------------------------------------
                for (int holeIndex = 0; holeIndex < cam.Hole.Count; holeIndex++)
                {
                    // Each rebuilt hole is cleaned and then looked up in the table by exact
                    // values; only the first matching row is used.
                    CamHole camHoleBlock = cam.Hole[holeIndex];

                    // clean cam
                    camHoleBlock.Clean();

                    // Looks up a rule whose attribute and every hole parameter equal this CAM
                    // hole, scoped to this part's PCE_UNI. Matching here is exact, with no
                    // tolerance. The values are formatted with the invariant culture.
                    string request = String.Format(CultureInfo.InvariantCulture, "CDR_ATTR={0} AND CDR_DIA={1} AND CDR_V0={2} AND CDR_V1={3} AND CDR_V2={4} AND CDR_V3={5} AND CDR_V4={6} AND CDR_TRUE={7} AND CDR_ANGLE_START={8} AND CDR_ANGLE={9} AND PCE_UNI={10}",
                                                (int)camHoleBlock.Type,
                                                camHoleBlock.Dia,
                                                camHoleBlock.V0,
                                                camHoleBlock.V1,
                                                camHoleBlock.V2,
                                                camHoleBlock.V3,
                                                camHoleBlock.V4,
                                                camHoleBlock.TrueHole,
                                                camHoleBlock.SlopedAngleStart,
                                                camHoleBlock.SlopedAngle,
                                                this.PCE_UNI.ToInt32(0));

                    //Update current drilling
                    CamDrilling_Row[] rows = camDrillingTable.Select(request);
                    // When no row matches, the hole stays in the CAM unchanged.
                    if (rows.Length != 0)
                    {
                        // Found a similar cam => Update
                        if (rows[0].DrillingDest != null)
                        {
                            //Note : Convert only for the right face
                            CamDrillingFaceFilter faceFilter = rows[0].FaceFilter;
                            // Maps the hole's level to a face. The back-flange levels count as the
                            // same flange, and any level outside the listed cases leaves sameFace
                            // false, so the row is skipped unless it has no filter.
                            bool sameFace = false;
                            if (faceFilter == CamDrillingFaceFilter.NoFilter)
                            {
                                // No filter match to every faces
                                sameFace = true;
                            }
                            else
                            {
                                switch (camHoleBlock.niv)
                                {
                                    case Niveau.Web:
                                        sameFace = faceFilter == CamDrillingFaceFilter.Web;
                                        break;
                                    case Niveau.BackWeb:
                                        sameFace = faceFilter == CamDrillingFaceFilter.BackWeb;
                                        break;
                                    case Niveau.TopFlange:
                                    case Niveau.TopFlangeBack:
                                        sameFace = faceFilter == CamDrillingFaceFilter.TopFlange;
                                        break;
                                    case Niveau.BottomFlange:
                                    case Niveau.BottomFlangeBack:
                                        sameFace = faceFilter == CamDrillingFaceFilter.BottomFlange;
                                        break;
                                }
                            }

                            if (sameFace)
                            {
                                // Input is cleared for every hole whose row passes the face check,
                                // before its destination type is handled.
                                cam.Input.Clear();

                                //------------------------------------------------------------------------------------------------
                                // only same level
                                if (camHoleBlock != null && rows[0].DrillingDest.DrillingType == DrillingModelTypeEnum.DrillingBlock_85)
                                {
                                    // change the type of tooling if more than on contour in inline
                                    if (cam.Inline.Count > 0)
                                        cam.Inline.Last().SetEnd(true);

                                    PartToolings tooling = part.GetToolings();
                                    tooling.Clear();
                                    PartHole drillingConverted = CamConverter.ConvertHoleBlock(part, camHoleBlock, true);
                                    tooling.Add(drillingConverted);
                                    changedContours.AddRange(CamConverter.ToCamContour(drillingConverted, true));

                                    if (changedContours.Count > 0)
                                        changedContours.Last().SetEnd(true);

                                    changedHoles.Add(camHoleBlock);
                                    partUpdated = true;
                                    continue;
                                }

                                // ScribingBlock_87: the part's toolings are replaced by the
                                // converted hole plus its scribings. After the previous last
                                // scribing is marked as an end, the new scribings are appended to
                                // cam.Scribing as paths, and the hole is scheduled for removal.
                                if (camHoleBlock != null && rows[0].DrillingDest.DrillingType == DrillingModelTypeEnum.ScribingBlock_87)
                                {
                                    // change the type of tooling if more than on contour in inline
                                    if (cam.Scribing.Count > 0)
                                        cam.Scribing.Last().SetEnd(true);

                                    PartToolings tooling = part.GetToolings();
                                    tooling.Clear();
                                    PartHole drillingConverted = CamConverter.ConvertHoleBlock(part, camHoleBlock, true);
                                    tooling.Add(drillingConverted);

                                    List<PartScribing> scribings = drillingConverted.ConvertToScribing();
                                    foreach (PartScribing scribing in scribings)
                                        tooling.Add(scribing);

                                    cam.Scribing.AddRange(CamConverter.ToCamPath(scribings));

                                    changedHoles.Add(camHoleBlock);
                                    partUpdated = true;

                                    // Requests a SCRIBE tool transformation for this part once a
                                    // scribing block has been produced.
                                    TryAddPartToolTransformation(Usinage.SCRIBE);
                                    continue;
                                }

                                // Spacer_86: the hole is only scheduled for removal from the CAM.
                                if (camHoleBlock != null && rows[0].DrillingDest.DrillingType == DrillingModelTypeEnum.Spacer_86)
                                {
                                    changedHoles.Add(camHoleBlock);
                                    partUpdated = true;
                                    continue;
                                }
                                else if (rows[0].DrillingDest.UpdateCamBloc(camHoleBlock))
                                {
                                    // Any other destination updates the block in place, and the
                                    // hole counts as a change only when UpdateCamBloc returns
                                    // true.
                                    partUpdated = true;
                                }
                            }
                        }
                    }
                }



                //------------------------------------------------------------------------------------------------
                // replace block
                foreach (CamHole block in changedHoles)
                    cam.Hole.Remove(block);
                // Holes scheduled during the loop were removed just above, after the loop ended,
                // so the indexes were not shifted. The blocks kept from converted macros and
                // contours are now appended.
                cam.Hole.AddRange(blockHolesToKeep);

                
                // changedContours only fills from DrillingBlock_85 holes, so this branch runs only
                // after such a hole was handled.
                if (changedContours != null && changedContours.Count > 0)
                {
                    if (profile != null)
                    {
                        if (profile.Type != SectionType.Plate)
                        {
                            // For sections other than plates, new contours are analysed on a copy
                            // stripped of 3D paths, paths, macros, notches, Grugeage, outlines and
                            // inline contours. This leaves only the changed contours in the copy's
                            // Inline list.
                            CCam camNest = cam.Copy(false);
                            camNest.Path3D.Clear();

                            if (camNest.Path != null && camNest.Path.Count > 0)
                                camNest.Path.Clear();

                            if (camNest.Macro != null && camNest.Macro.Count > 0)
                                camNest.Macro.Clear();

                            if (camNest.Notch != null && camNest.Notch.Count > 0)
                                camNest.Notch.Clear();

                            if (camNest.Grugeage != null && camNest.Grugeage.Count > 0)
                                camNest.Grugeage.Clear();

                            if (camNest.Outline != null)
                                camNest.Outline.Clear();

                            if (camNest.Inline != null)
                                camNest.Inline.Clear();

                            camNest.Inline.AddRange(changedContours);
                            // Afterwards the copy's Path, Macro and Notch lists are read back as
                            // the result of this analysis.
                            camNest.AnalyzeCuts(true, false, true, false, 0, 0, 0, 0, 0, true, true);

                            // Results are merged into the main CAM. Paths are always added; when
                            // macros or notches appear, they are added too and the contours are
                            // regenerated.
                            if (camNest.Path != null && camNest.Path.Count > 0)
                                cam.Path.AddRange(camNest.Path);

                            if ((camNest.Macro != null && camNest.Macro.Count > 0) || (camNest.Notch != null && camNest.Notch.Count > 0))
                            {
                                if (camNest.Macro != null && camNest.Macro.Count > 0)
                                    cam.Macro.AddRange(camNest.Macro);

                                if (camNest.Notch != null && camNest.Notch.Count > 0)
                                    cam.Notch.AddRange(camNest.Notch);

                                cam.GenereContour(true);
                            }

                            // Lead cuts are analysed on the main CAM, and its analysis header is
                            // stored in PCE_ANL.
                            cam.AnalyzeLeadcuts(false, true, false, 0, 0, 0, 0, 0, true);

                            this.PCE_ANL = cam.ReadHead(ValvoNia.Cad.Cam.CamStep.Analyse);
                        }
                        else
                        {
                            // For plates the contours go straight into the inline list without cut
                            // analysis.
                            cam.Inline.AddRange(changedContours);
                        }
                    }
                }

                // With no match, the edited clone and the rebuilt CAM are discarded and nothing is
                // written back.
                if (partUpdated == false)
                    return false;

                //Update Cam3D
                UpdateCam3DWithCam(cam, false);

                // When part checking is on, PCE_CHK is reset to 0 after the Cam3D update.
                if (Param.PartChecking == true)
                    this.PCE_CHK = 0;

                return true;
            }

            // Reached when the CAM is null or of the normal type; in that case the table is never
            // read.
            return false;
        }
        #endregion
    }
}
