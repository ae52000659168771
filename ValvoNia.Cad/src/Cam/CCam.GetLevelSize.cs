/*
 * Works out the size and position of each face of a steel profile, and fills a CCam's toolpath
 * lists from a LeadcutAnalyzer. GetLevelSize maps a face (Niveau) to one dimension of Shape.
 * GetLevelPosition starts from that size and shifts it by a web or flange offset, chosen by the
 * shape's reference origin and, for flanges, its category. LoadLeadcuts runs the analyzer's
 * analysis and appends the resulting scribings, leadcuts and lead-in holes to the CCam's Scribing,
 * Path and Hole lists. LoadTorchPaths runs the post-processor and turns each torch point into a
 * CamPath3D. Both loaders need the analyzer's Cam to be a CCam whose shape is not a hollow, custom
 * or dimension category.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Robot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        #region Private Method

        /// <summary>
        /// Returns the nominal extent of a face: H for either web, and C, B1 or B for the top
        /// flange depending on category. For an AsymmetricI bottom flange it is B + 2 * (C - A), so
        /// B = 200, C = 20 and A = 10 give 220.
        /// </summary>
        private double GetLevelSize(Niveau level)
        {
            // Starts at zero, so a level not handled by the switch returns 0.
            double size = 0;
            switch (level)
            {
                case Niveau.AME:
                case Niveau.AME_ARRIERE:
                    size = Shape.H;
                    break;
                case Niveau.AILE_SUP:
                    // IPER and IPE measure the top flange by C and Tube by B1, while every other
                    // category, HEA included, uses B.
                    if (Shape.Category == Profile_Category.IPER || Shape.Category == Profile_Category.IPE)
                        size = Shape.C;
                    else if (Shape.Category == Profile_Category.Tube)
                        size = Shape.B1;
                    else
                        size = Shape.B;
                    break;
                case Niveau.AILE_INF:
                    if (Shape.Category == Profile_Category.AsymmetricI)
                        size = Shape.B + 2 * (Shape.C - Shape.A);
                    else
                        size = Shape.B;
                    break;
            }
            return size;
        }

        /// <summary>
        /// Builds a coordinate for a face from its GetLevelSize value. Web levels use only
        /// webOffset and flange levels use only flangeOffset. When Reference matches none of Org_1
        /// to Org_9, or the level is not one of the four handled, the raw size is returned
        /// unchanged.
        /// </summary>
        private double GetLevelPosition(double webOffset, double flangeOffset, Niveau level)
        {
            double result = GetLevelSize(level);
            if (level == Niveau.AME)
            {
                // For the front web with H = 300 and offset 10, Org_1, Org_4 and Org_7 give 310,
                // Org_2, Org_5 and Org_8 give 150 + 10 = 160, and Org_3, Org_6 and Org_9 give just
                // the offset, 10.
                if(Shape.Reference == Origine.Org_1)
                {
                    result += webOffset;
                }
                else if(Shape.Reference == Origine.Org_4)
                {
                    result += webOffset;
                }
                else if (Shape.Reference == Origine.Org_7)
                {
                    result += webOffset;
                }
                else if (Shape.Reference == Origine.Org_2 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_8)
                {
                    result = result / 2 + webOffset;
                }
                else if (Shape.Reference == Origine.Org_3 || Shape.Reference == Origine.Org_6 || Shape.Reference == Origine.Org_9)
                {
                    result = webOffset;
                }
            }
            else if (level == Niveau.AILE_SUP)
            {
                // HEA and IPE take their own origin rules for the top flange. Their size comes
                // from different dimensions, B for HEA and C for IPE, before these adjustments
                // apply.
                if(Shape.Category == Profile_Category.HEA || Shape.Category == Profile_Category.IPE)
                {
                    if (Shape.Reference == Origine.Org_1)
                    {
                        result += flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_2)
                    {
                        // Subtracts half of A less the offset. For example, size 200, A = 10 and
                        // offset 30 give 200 - (5 - 30) = 225.
                        result -= Shape.A / 2 - flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_3)
                    {
                        // With the same numbers, 200 - (10 - 30) gives 220.
                        result -= Shape.A - flangeOffset;
                    }
                    else if(Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_6)
                    {
                        // Origins 4/5/6 halve the flange size before adding the offset. For
                        // example, size 200 with offset 30 gives 130.
                        result = result / 2 + flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_7 || Shape.Reference == Origine.Org_8 || Shape.Reference == Origine.Org_9)
                    {
                        // Origins 7 to 9 drop the size entirely and keep only the offset.
                        result = flangeOffset;
                    }
                }
                else
                {
                    // For other categories with size 200 and offset 30, origins 1 to 3 give 100 -
                    // 30 = 70, origins 4 to 6 give -30, and origins 7 to 9 give 170.
                    if (Shape.Reference == Origine.Org_1 || Shape.Reference == Origine.Org_2 || Shape.Reference == Origine.Org_3)
                    {
                        result = result / 2 - flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_6)
                    {
                        result = -flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_7 || Shape.Reference == Origine.Org_8 || Shape.Reference == Origine.Org_9)
                    {
                        result -= flangeOffset;
                    }
                }
            }
            else if (level == Niveau.AILE_INF)
            {
                // For an HEA or IPE bottom flange with size 200, A = 10 and offset 30, Org_1 gives
                // 200 - 40 = 160 and Org_2 gives 200 - 35 = 165. Org_3 gives 170, origins 4 to 6
                // give -30, and origins 7 to 9 give 2 * 200 - 30 = 370.
                if (Shape.Category == Profile_Category.HEA || Shape.Category == Profile_Category.IPE)
                {
                    if (Shape.Reference == Origine.Org_1)
                    {
                        result -= Shape.A + flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_2)
                    {
                        result -= Shape.A / 2 + flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_3)
                    {
                        result -= flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_6)
                    {
                        result = -flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_7 || Shape.Reference == Origine.Org_8 || Shape.Reference == Origine.Org_9)
                    {
                        result = 2 * result - flangeOffset;
                    }

                }
                else
                {
                    // For other categories with size 200 and offset 30, origins 1 to 3 give 130,
                    // origins 4 to 6 give 230, and origins 7 to 9 give 30.
                    if (Shape.Reference == Origine.Org_1 || Shape.Reference == Origine.Org_2 || Shape.Reference == Origine.Org_3)
                    {
                        result = result / 2 + flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_6)
                    {
                        result += flangeOffset;
                    }
                    else if (Shape.Reference == Origine.Org_7 || Shape.Reference == Origine.Org_8 || Shape.Reference == Origine.Org_9)
                    {
                        result = flangeOffset;
                    }
                }
            }
            else if (level == Niveau.AME_ARRIERE)
            {
                // The back web reverses the front web's rules. With H = 300 and offset 10, origins
                // 1, 4 and 7 give -10, origins 2, 5 and 8 give 140, and origins 3, 6 and 9 give
                // 290.
                if (Shape.Reference == Origine.Org_1 || Shape.Reference == Origine.Org_4 || Shape.Reference == Origine.Org_7)
                {
                    result = -webOffset;
                }
                else if (Shape.Reference == Origine.Org_2 || Shape.Reference == Origine.Org_5 || Shape.Reference == Origine.Org_8)
                {
                    result = result / 2 - webOffset;
                }
                else if (Shape.Reference == Origine.Org_3 || Shape.Reference == Origine.Org_6 || Shape.Reference == Origine.Org_9)
                {
                    result -= webOffset;
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the CCam behind cutAnalyzer from one analysis run. Scribings are added only when
        /// mode is Scribing and combined is false. Leadcuts and lead-in holes are added when mode
        /// is Leadcut or combined is true. With mode None and combined false, Path is only cleared.
        /// Scribing and Hole are never cleared here, so new entries follow whatever they already
        /// hold.
        /// </summary>
        private static void LoadLeadcuts(
            LeadcutAnalyzer cutAnalyzer,
            Leadcut mode = Leadcut.Leadcut,
            bool combined = false)
        {
            // Holds only the conversion result for the current hole; it is overwritten on each
            // pass.
            List<CamHole> camHoles = null;
            // Each failed precondition throws ArgumentNullException with the same parameter name.
            // This covers a null analyzer, a null Cam, and a Cam that is not a CCam.
            if (cutAnalyzer == null)
                throw new ArgumentNullException("cutAnalyzer");
            if (cutAnalyzer.Cam == null)
                throw new ArgumentNullException("cutAnalyzer");
            CCam objectA = cutAnalyzer.Cam as CCam;
            if (objectA == null)
                throw new ArgumentNullException("cutAnalyzer");
            // Hollow sections, Custom and Dimension categories are rejected before any analysis
            // runs.
            if (objectA.Shape.Category == Profile_Category.RectangleHollow || objectA.Shape.Category == Profile_Category.Rhsmm
                || objectA.Shape.Category == Profile_Category.RHS || objectA.Shape.Category == Profile_Category.SHS || objectA.Shape.Category == Profile_Category.Hsshss || objectA.Shape.Category == Profile_Category.Custom || objectA.Shape.Category == Profile_Category.Dimension)
                throw new ArgumentNullException("cutAnalyzer, objectA non valide");

            // The analysis has to run first, because Part and its toolings are read only after it.
            cutAnalyzer.RunAnalysis(mode, combined);
            if (cutAnalyzer.Part != null)
            {
                // Path is cleared only when the analysis produced a Part. Without one, none of the
                // CCam's lists are touched.
                objectA.Path.Clear();
                if (mode != Leadcut.None || combined)
                {
                    if (mode == Leadcut.Scribing && !combined)
                    {
                        PartToolings toolings = cutAnalyzer.Part.GetToolings();
                        bool hasScribings = toolings != null && toolings.Scribings != null && toolings.Scribings.Count > 0;
                        if (hasScribings)
                        {
                            PartToolings item = cutAnalyzer.Part.GetToolings();
                            // Keeps only scribings of type Cut; other scribing types are ignored.
                            List<PartScribing> list = (item != null ? item.Scribings.Where(s => s.Type == PartScribingType.Cut).ToList() : null);
                            if (list != null)
                            {
                                // Calls SetEnd(true) on the last scribing already present, before
                                // the new ones are appended after it.
                                if (objectA.Scribing.Count > 0)
                                    objectA.Scribing[objectA.Scribing.Count - 1].SetEnd(true);
                                foreach (PartScribing scribing in list)
                                {
                                    // One scribing can convert to several CamPath entries; null or
                                    // empty conversions add nothing.
                                    List<CamPath> current = CamConverter.ToCam(scribing);
                                    if (current != null && current.Count > 0)
                                        objectA.Scribing.AddRange(current);
                                }
                            }
                        }
                    }
                    if (mode == Leadcut.Leadcut || combined)
                    {
                        PartToolings toolings = cutAnalyzer.Part.GetToolings();
                        bool hasLeadcuts = toolings != null && toolings.Leadcuts != null && toolings.Leadcuts.Count > 0;
                        if (hasLeadcuts)
                        {
                            // Each leadcut may expand to several paths, appended to Path in the
                            // order GetToolings returns them.
                            foreach (PartLeadcut leadcut in cutAnalyzer.Part.GetToolings().Leadcuts)
                            {
                                List<CamPath> current = CamConverter.ToCam(leadcut);
                                if (current != null && current.Count > 0)
                                    objectA.Path.AddRange(current);
                            }
                        }
                        PartToolings toolings1 = cutAnalyzer.Part.GetToolings();
                        bool hasHoles = toolings1 != null && toolings1.Holes != null && toolings1.Holes.Count > 0;
                        if (hasHoles)
                        {
                            foreach (PartHole hole in cutAnalyzer.Part.GetToolings().Holes)
                            {
                                // Only holes of type LeadIn are converted; all others are skipped.
                                if (hole.Type != PartHoleType.LeadIn)
                                    continue;

                                // The conversion takes the shape's reference origin, so hole
                                // coordinates depend on Shape.Reference.
                                camHoles = CamConverter.ToCam(hole, objectA.Shape.Reference);
                                if (camHoles != null && camHoles.Count > 0)
                                    objectA.Hole.AddRange(camHoles);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Path3D from the analyzer's post-processor output. It has the same checks as
        /// LoadLeadcuts plus one more: the CCam's type must be CAM_PIECE.
        /// </summary>
        private static void LoadTorchPaths(
          LeadcutAnalyzer cutAnalyzer)
        {
            if (cutAnalyzer == null)
                throw new ArgumentNullException("cutAnalyzer");
            if (cutAnalyzer.Cam == null)
                throw new ArgumentNullException("cutAnalyzer");
            CCam camObject = cutAnalyzer.Cam as CCam;
            if (camObject == null)
                throw new ArgumentNullException("cutAnalyzer");
            if (camObject.type != CamEntitee.CAM_PIECE)
                throw new ArgumentNullException("cutAnalyzer");
            if (camObject.Shape.Category == Profile_Category.RectangleHollow || camObject.Shape.Category == Profile_Category.Rhsmm || camObject.Shape.Category == Profile_Category.RHS 
                || camObject.Shape.Category == Profile_Category.SHS || camObject.Shape.Category == Profile_Category.Hsshss || camObject.Shape.Category == Profile_Category.Custom || camObject.Shape.Category == Profile_Category.Dimension)
                throw new ArgumentNullException("cutAnalyzer, objet non valide");
            // Path3D is cleared before the post-processor runs, so it ends up empty when no torch
            // points are produced.
            camObject.Path3D.Clear();
            cutAnalyzer.RunPostProcessor();
            
            // Torches is a list of point sequences; each non-empty inner list adds its points to
            // Path3D one after another.
            if (cutAnalyzer.Torches != null && cutAnalyzer.Torches.Count > 0)
            {
                foreach (List<TorchPoint> torch in cutAnalyzer.Torches)
                {
                    if (torch != null && torch.Count > 0)
                    {
                        foreach (TorchPoint point in torch)
                        {
                            if (point != null)
                            {
                                CamPath3D camPath3D = new CamPath3D();
                                // A plane outside the four listed leaves niv at the default of a
                                // new CamPath3D.
                                switch (point.Plane)
                                {
                                    case PartPlane.FrontWeb:
                                        camPath3D.niv = Niveau.AME;
                                        break;
                                    case PartPlane.BackWeb:
                                        camPath3D.niv = Niveau.AME_ARRIERE;
                                        break;
                                    case PartPlane.TopFlange:
                                        camPath3D.niv = Niveau.AILE_SUP;
                                        break;
                                    case PartPlane.BottomFlange:
                                        camPath3D.niv = Niveau.AILE_INF;
                                        break;
                                }
                                camPath3D.X = point.Location.X;
                                camPath3D.Y = point.Location.Y;
                                camPath3D.Radius = point.Radius;
                                // Compensation types other than None, Left and Right leave
                                // Compensation at its default, unlike Process, which falls back to
                                // Undefined explicitly.
                                switch (point.Compensation)
                                {
                                    case PartLeadcutCompensationType.None:
                                        camPath3D.Compensation = KerfCompensation.None;
                                        break;
                                    case PartLeadcutCompensationType.Left:
                                        camPath3D.Compensation = KerfCompensation.Left;
                                        break;
                                    case PartLeadcutCompensationType.Right:
                                        camPath3D.Compensation = KerfCompensation.Right;
                                        break;
                                }
                                switch (point.Process)
                                {
                                    case PartLeadcutProcess.Oxycutting:
                                        camPath3D.Process = TorchProcess.Oxycutting;
                                        break;
                                    case PartLeadcutProcess.Plasma:
                                        camPath3D.Process = TorchProcess.Plasma;
                                        break;
                                    default:
                                        camPath3D.Process = TorchProcess.Undefined;
                                        break;
                                }
                                camPath3D.Group = point.Group;
                                switch (point.CutType)
                                {
                                    // StraightForScrap is output as a plain Straight cut, so the
                                    // two cannot be told apart in Path3D.
                                    case PartLeadcutType.Straight:
                                    case PartLeadcutType.StraightForScrap:
                                        camPath3D.CutType = TorchCut.Straight;
                                        break;
                                    case PartLeadcutType.ChamferTop:
                                        camPath3D.CutType = TorchCut.ChamferTop;
                                        break;
                                    case PartLeadcutType.ChamferBottom:
                                        camPath3D.CutType = TorchCut.ChamferBottom;
                                        break;
                                }
                                // The remaining cut geometry, depth, angles, direction vector and
                                // reversed location are copied field for field.
                                camPath3D.CutHeel = point.Heel;
                                camPath3D.CutRadius = point.CutRadius;
                                camPath3D.CutX = point.CutLocation.X;
                                camPath3D.CutY = point.CutLocation.Y;
                                camPath3D.Dz = point.Depth;
                                camPath3D.Rx = point.AngleX;
                                camPath3D.Rz = point.AngleZ;
                                camPath3D.Vx = point.Direction.X;
                                camPath3D.Vy = point.Direction.Y;
                                camPath3D.Vz = point.Direction.Z;
                                camPath3D.ReversedX = point.ReversedLocation.X;
                                camPath3D.ReversedY = point.ReversedLocation.Y;
                                camPath3D.ReversedRadius = point.ReversedRadius;
                                camObject.Path3D.Add(camPath3D);
                            }
                        }
                        // Sets End on the last entry added for this torch sequence, marking where
                        // one sequence stops and the next begins.
                        camObject.Path3D[camObject.Path3D.Count - 1].End = true;
                    }
                }
            }
        }
        #endregion
    }
}
