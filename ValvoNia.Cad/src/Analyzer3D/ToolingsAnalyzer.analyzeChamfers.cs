/*
 * Splits front web chamfer curves where a top Y chamfer of the back web meets them, and turns
 * imported curves and texts into scribings and markings on the face they lie on. It also runs
 * follow-up steps on currentPart: contour analysis, plate-to-FlatStd conversion and the end
 * rotation of L sections. analyzeChamfers edits the lists in the dictionary it is given in place.
 * The other methods read currentPart and the shared analyzerOptions, Param, flatStdConverter and
 * rotationChecker.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Class to analyze the tooling(s) part at Project.
    /// </summary>
    public partial class ToolingsAnalyzer : IDisposable
    {
        /// <summary>
        /// Splits the front web chamfers that touch a top Y chamfer of the back web.
        /// </summary>
        /// <param name="cpChamfers">The chamfers with their reference curves, by plane.</param>
        private void analyzeChamfers(Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>> cpChamfers)
        {
            // Nothing happens unless both webs have chamfers, since back web chamfers are matched
            // only against front web ones.
            if (cpChamfers.ContainsKey(PartPlane.FrontWeb) && cpChamfers.ContainsKey(PartPlane.BackWeb))
            {
                foreach (Tuple<List<CompositeCurve>, List<List<PartChamfer>>> backWebChamfer in cpChamfers[PartPlane.BackWeb])
                {
                    // Item1[i] and Item2[i] are parallel: CurveList[j] of the i-th composite curve
                    // is the reference curve of chamfer j in the i-th list, so the same i and j
                    // index both.
                    for (int i = 0; i < backWebChamfer.Item2.Count; i++)
                    {
                        for (int j = 0; j < backWebChamfer.Item2[i].Count; j++)
                        {
                            PartChamfer pChamfer = backWebChamfer.Item2[i][j];
                            if (pChamfer.Type == PartChamferType.Y && pChamfer.Side == PartChamferSide.Top)
                            {
                                ICurve refCurve = backWebChamfer.Item1[i].CurveList[j];
                                // A back chamfer touches a front chamfer when its last curve id
                                // equals the front chamfer's first id. Last and First throw on an
                                // empty list, so every chamfer compared here must have at least
                                // one id.
                                List<int> indexes = pChamfer.CurvesId;
                                // These front web lists are changed in place, so later back
                                // chamfers are matched against curves that earlier ones have
                                // already split.
                                var cpChamfersFW = cpChamfers[PartPlane.FrontWeb];
                                // touch is reset for every back chamfer, so each top Y chamfer
                                // splits at most one front web curve, the first match found.
                                bool touch = false;
                                // k walks every chamfer list of each front web tuple, and
                                // Item1[k] holds the reference curves of Item2[k].
                                int k = 0;
                                foreach (var item in cpChamfersFW)
                                {
                                    for (k = 0; k < item.Item2.Count && !touch; k++)
                                    for (int l = 0; l < item.Item2[k].Count; l++)
                                    {
                                        PartChamfer frontChamfer = item.Item2[k][l];

                                        // Only plain curves (Unknown) or bottom Y chamfers on the
                                        // front web can take the split.
                                        if (frontChamfer.Type == PartChamferType.Unknown ||
                                            (frontChamfer.Type == PartChamferType.Y && frontChamfer.Side == PartChamferSide.Bottom))
                                        {
                                            List<int> frontChamferIndexes = frontChamfer.CurvesId;
                                            // For example, back ids [4, 5] and front ids [5, 6]
                                            // touch through id 5, while front ids [6, 5] do not.
                                            if (indexes.Last() == frontChamferIndexes.First())
                                            {
                                                touch = true;
                                                // The middle piece keeps the back chamfer's data but
                                                // is moved onto the front web with its side set to
                                                // Bottom.
                                                PartChamfer newChamfer = pChamfer.Clone() as PartChamfer;
                                                newChamfer.Plane = PartPlane.FrontWeb;
                                                newChamfer.Side = PartChamferSide.Bottom;
                                                ICurve frontChamferRefCurve = item.Item1[k].CurveList[l];
                                                double newStart;
                                                // The parameters on the front curve nearest the back
                                                // curve's end point and start point bound the middle
                                                // piece, with the back curve's end giving the lower
                                                // bound newStart.
                                                frontChamferRefCurve.ClosestPointTo(refCurve.EndPoint, out newStart);
                                                double newEnd;
                                                frontChamferRefCurve.ClosestPointTo(refCurve.StartPoint, out newEnd);
                                                // The front curve is cut into three pieces: before
                                                // newStart, between newStart and newEnd, and after
                                                // newEnd.
                                                frontChamferRefCurve.SubCurve(0.0, newStart, out ICurve newFrontWebStartCC);
                                                frontChamferRefCurve.SubCurve(newStart, newEnd, out ICurve newCC);
                                                frontChamferRefCurve.SubCurve(newEnd, frontChamferRefCurve.Length(), out ICurve newFrontWebEndCC);
                                                // The curve and its chamfer are removed from both
                                                // parallel lists together so that index l still
                                                // pairs them.
                                                item.Item1[k].CurveList.RemoveAt(l);
                                                item.Item2[k].RemoveAt(l);
                                                // Each piece is inserted at index l and pushes the
                                                // earlier inserts back, so inserting end, middle and
                                                // start in turn leaves them in the order start,
                                                // middle, end. A null piece gives a null length, the
                                                // lifted comparison is false, and so null pieces and
                                                // pieces no longer than Precision are dropped.
                                                double? endLength = newFrontWebEndCC?.Length();
                                                if (endLength > analyzerOptions.Precision)
                                                {
                                                    item.Item1[k].CurveList.Insert(l, newFrontWebEndCC);
                                                    // The outer pieces get a new default PartChamfer
                                                    // rather than the front chamfer they were cut from.
                                                    item.Item2[k].Insert(l, new PartChamfer());
                                                }
                                                double? cLn = newCC?.Length();
                                                if (cLn > analyzerOptions.Precision)
                                                {
                                                    item.Item1[k].CurveList.Insert(l, newCC);
                                                    item.Item2[k].Insert(l, newChamfer);
                                                }
                                                double? startLength = newFrontWebStartCC?.Length();
                                                if (startLength > analyzerOptions.Precision)
                                                {
                                                    item.Item1[k].CurveList.Insert(l, newFrontWebStartCC);
                                                    item.Item2[k].Insert(l, new PartChamfer());
                                                }
                                                // The lists at k were just edited, so l no longer
                                                // points at a stable entry. Leaving the l loop here
                                                // with touch set also ends the k loop.
                                                break;
                                            }
                                        }
                                    }

                                    k++;

                                    // Stops the scan of further front web tuples once this back
                                    // chamfer has split one curve.
                                    if (touch) break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add an imported scribing or marking to the Part object.
        /// </summary>
        /// <param name="brep">The brep.</param>
        /// <param name="part">The part that scribing or marking is added to.</param>
        /// <param name="cecEntities">The cecEntities</param>
        private void addEntityAsDataToPart(Brep brep, Part part, List<Entity> cecEntities)
        {
            // Both part and brep must be non-null. A null or empty cecEntities list adds nothing.
            if (part == null) throw new ArgumentNullException("Argument part is null");

            if (brep == null) throw new ArgumentNullException("Argument ISection is null");

            if (cecEntities != null && cecEntities.Count > 0)
            {
                PartProfileItem partProfileItem = part.GetPartProfileItem();
                Profile profile = part.GetProfile();
                Face3D frontWebFace = partProfileItem.GetFace(PartPlane.FrontWeb);
                Face3D topFlangeFace = partProfileItem.GetFace(PartPlane.TopFlange);
                Face3D bottomFlangeFace = partProfileItem.GetFace(PartPlane.BottomFlange);
                Face3D backWebFace = partProfileItem.GetFace(PartPlane.BackWeb);

                // A plane surface is built only for a face that the profile reports and the
                // profile item returns. A null surface means no entity is ever assigned to that
                // face below.
                PlanarSurface frontWebPlanarSurface = null;
                if (profile.HasFace(PartPlane.FrontWeb))
                {
                    if (frontWebFace != null)
                        frontWebPlanarSurface = frontWebFace.GetPlane().ToPlanarSurface();
                }

                PlanarSurface topFlangePlanarSurface = null;
                if (profile.HasFace(PartPlane.TopFlange))
                {
                    if (topFlangeFace != null)
                        topFlangePlanarSurface = topFlangeFace.GetPlane().ToPlanarSurface();
                }

                PlanarSurface bottomFlangePlanarSurface = null;
                if (profile.HasFace(PartPlane.BottomFlange))
                {
                    if (bottomFlangeFace != null)
                        bottomFlangePlanarSurface = bottomFlangeFace.GetPlane().ToPlanarSurface();
                }

                PlanarSurface backWebPlanarSurface = null;
                if (profile.HasFace(PartPlane.BackWeb))
                {
                    if (backWebFace != null)
                        backWebPlanarSurface = backWebFace.GetPlane().ToPlanarSurface();
                }

                foreach (var cec in cecEntities)
                {

                    if (cec is ICurve curve)
                    {
                        var plane = PartPlane.Unknown;
                        // The curve's start point decides the face. The first plane closer than
                        // 0.001 wins, checked in the order front web, top flange, bottom flange,
                        // back web, so a curve starting on the shared edge of the front web and
                        // the top flange goes to the front web. A curve that lies on no face is
                        // skipped.
                        if (frontWebPlanarSurface != null && Math.Abs(frontWebPlanarSurface.Plane.DistanceTo(curve.StartPoint)) < 0.001)
                            plane = PartPlane.FrontWeb;
                        else if (topFlangePlanarSurface != null && Math.Abs(topFlangePlanarSurface.Plane.DistanceTo(curve.StartPoint)) < 0.001)
                            plane = PartPlane.TopFlange;
                        else if (bottomFlangePlanarSurface != null && Math.Abs(bottomFlangePlanarSurface.Plane.DistanceTo(curve.StartPoint)) < 0.001)
                            plane = PartPlane.BottomFlange;
                        else if (backWebPlanarSurface != null && Math.Abs(backWebPlanarSurface.Plane.DistanceTo(curve.StartPoint)) < 0.001)
                            plane = PartPlane.BackWeb;
                        if (plane == PartPlane.Unknown) continue;
                        // Only a CompositeCurve is merged; connected pieces are merged, and
                        // only a result of exactly one curve replaces the original.
                        var curves = curve is CompositeCurve compositeCurve ? Utility.GetConnectedCurves(compositeCurve.CurveList) : null;
                        // If the pieces merge into several curves, or the curve is not composite,
                        // the curve is kept as it was.
                        if (curves != null && curves.Length == 1)
                            curve = curves[0];
                        if (curve == null) continue;

                        // The path uses the face normal from Cam3DHelper.GetNormal, the analyzer's
                        // NurbsLength and Precision, and an empty id list. A null path drops the
                        // curve without adding a scribing.
                        var path3D = EyeshotHelper.GetPath3D(curve, analyzerOptions.NurbsLength,
                                                             new List<int>(), analyzerOptions.Precision,
                                                             Cam3DHelper.GetNormal(plane));
                        if (path3D == null) continue;
                        var scribing = new PartScribing(plane, path3D)
                        {
                            Status = ToolingStatus.Normal,
                            Origin = ToolingOrigin.Imported
                        };
                        part.AddTooling(scribing, -1);
                    }
                    else if (cec is Text text)
                    {
                        var plane = PartPlane.Unknown;
                        // Texts are placed by their insertion point, using the same face order and
                        // 0.001 tolerance as curves.
                        if (frontWebPlanarSurface != null && Math.Abs(frontWebPlanarSurface.Plane.DistanceTo(text.InsertionPoint)) < 0.001)
                            plane = PartPlane.FrontWeb;
                        else if (topFlangePlanarSurface != null && Math.Abs(topFlangePlanarSurface.Plane.DistanceTo(text.InsertionPoint)) < 0.001)
                            plane = PartPlane.TopFlange;
                        else if (bottomFlangePlanarSurface != null && Math.Abs(bottomFlangePlanarSurface.Plane.DistanceTo(text.InsertionPoint)) < 0.001)
                            plane = PartPlane.BottomFlange;
                        else if (backWebPlanarSurface != null && Math.Abs(backWebPlanarSurface.Plane.DistanceTo(text.InsertionPoint)) < 0.001)
                            plane = PartPlane.BackWeb;
                        if (plane == PartPlane.Unknown) continue;
                        // The marking stores the text string and the insertion point converted
                        // with FromPoint3D.
                        var marking = new PartMarking
                        {
                            Text = text.TextString,
                            Point = text.InsertionPoint.FromPoint3D(),
                            Plane = plane,
                            Origin = ToolingOrigin.Imported,
                            Status = ToolingStatus.Normal
                        };
                        part.AddTooling(marking, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Runs Part.AnalyzeContours only when currentPart has at least one contour; a null or
        /// empty contour list skips it.
        /// </summary>
        private void analyzeContours()
        {
            var toolings = currentPart.GetToolings();
            if (toolings.Contours != null && toolings.Contours.Count > 0)
                Part.AnalyzeContours();
        }

        /// <summary>
        /// Try to convert Plate to FlatStd if the FlatStd analysis parameter is activated.
        /// <br />See <see cref="Param.FlatStdAnalysis" />.
        /// </summary>
        private void tryConvertPlate()
        {
            // Conversion stops quietly at the first failing condition: no profile item, not a
            // plate, FlatStdAnalysis off, or no flatStdConverter.
            var partProfileItem = currentPart.GetPartProfileItem();
            if (partProfileItem == null) return;

            //Only a Plate can be converted to a FlatStd.
            if (partProfileItem.ProfileType != ProfileType.Plate) return;

            {
                if (!Param.FlatStdAnalysis) return;
                if (flatStdConverter != null)
                    flatStdConverter.TryConvertToFlatStd(currentPart);
            }
        }

        private void tryCheckEndRotationFromSLIT(bool canRotAngle = true)
        {
            var profile = currentPart.GetProfile();

            // GetProfile is called on currentPart before its null check here.
            if (currentPart == null || profile == null) return;

            // When a rotationChecker is set it handles the part alone, and the L-section rules
            // below are skipped.
            if (rotationChecker != null)
            {
                rotationChecker.CheckPart(currentPart);
                return;
            }

            if (profile.Type == SectionType.L)
            {
                // The 0.01 margin keeps near-square angles from rotating. With height 50 and width
                // 100 the part rotates, but with height 99.995 and width 100 it does not, since
                // 99.995 is not below 99.99.
                if (profile.GetHeight() < profile.GetWidth() - 0.01)
                    currentPart.RotateAngle();

                var toolings = currentPart.GetToolings();
                
                // Macros are checked even if the part was just rotated, so RotateAngle can be
                // called twice on one part.
                if (toolings != null &&  toolings.Macros != null && toolings.Macros.Count > 0)
                {
                    var macroNotchExist = false;
                    var toolingsTempt = currentPart.GetToolings();
                    if (toolingsTempt != null)
                    {
                        // Only Notch macros count, and the scan stops at the first one with a
                        // listed name.
                        foreach (var macro in toolingsTempt.Macros)
                        {
                            if (macro.Type == PartMacroType.Notch)
                            {
                                // Upper-casing makes the name match case-insensitive. A null name
                                // stays null and matches nothing.
                                var name = macro.Name?.ToUpper();
                                if (name == "MTWEBNOTCH" || name == "MTFLANGENOTCH" || name == "MTEDGENOTCH" ||
                                    name == "MTEYEBROW")
                                {
                                    macroNotchExist = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (macroNotchExist)
                        currentPart.RotateAngle();
                }
            }
        }
    }
}
