/*
 * Converts a part's section type and toolings into CAM data, filling a CCam that callers pass by
 * ref. GetProfileCategory maps a section enum to a profile category letter. The outline and inline
 * converters act only on plate parts. They run each matching PartContour through
 * PartContourCamContourConverter and add the results both to the CCam and to a returned list.
 * ConvertPartContours chooses its path from cam.Shape.Category: plate-like parts get a default
 * rectangle, and other parts get web and flange contours or a contour generated by the CCam.
 * Breaks become CamBreak grids, which are merged cell by cell into cam.Break.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Converts a part section to a Profile_Category value.
        /// </summary>
        /// <param name="section">Part section to convert</param>
        /// <returns>Profile_Category enum value</returns>
        public static Profile_Category GetProfileCategory(ValvoNia.Cad.Cam3D.SectionType section)
        {
            switch (section)
            {
                case ValvoNia.Cad.Cam3D.SectionType.I:
                    return Profile_Category.P;
                case ValvoNia.Cad.Cam3D.SectionType.U:
                    return Profile_Category.U;
                case ValvoNia.Cad.Cam3D.SectionType.L:
                    return Profile_Category.L;
                case ValvoNia.Cad.Cam3D.SectionType.B:
                    return Profile_Category.B;
                case ValvoNia.Cad.Cam3D.SectionType.FB:
                    return Profile_Category.F;
                case ValvoNia.Cad.Cam3D.SectionType.HB:
                    return Profile_Category.H;
                case ValvoNia.Cad.Cam3D.SectionType.M:
                    return Profile_Category.M;
                case ValvoNia.Cad.Cam3D.SectionType.RO:
                    return Profile_Category.O;
                case ValvoNia.Cad.Cam3D.SectionType.RU:
                    return Profile_Category.Q;
                case ValvoNia.Cad.Cam3D.SectionType.Plate:
                    return Profile_Category.R;
                case ValvoNia.Cad.Cam3D.SectionType.T:
                    return Profile_Category.T;
                case ValvoNia.Cad.Cam3D.SectionType.C:
                    return Profile_Category.C;
                case ValvoNia.Cad.Cam3D.SectionType.W:
                    return Profile_Category.W;
                case ValvoNia.Cad.Cam3D.SectionType.BF:
                    return Profile_Category.D;
                case ValvoNia.Cad.Cam3D.SectionType.Z:
                    return Profile_Category.Z;
                case ValvoNia.Cad.Cam3D.SectionType.Unknown:
                    return Profile_Category.Null;
                // The letters are the ones the Cam3D profile classes give (GetProfileCategory);
                // Unknown and the section types not listed above have no letter (Null).
                default:
                    return Profile_Category.Null;
            }
        }

        /// <summary>
        /// Returns null when the part, its toolings, their contour list or its profile item is
        /// null, when the profile is not a plate, or when there are no contours. Otherwise it
        /// returns a list that is empty if no Outline contour yields points. Each CamContour goes
        /// into both cam.Outline and the returned list as the same object. Unlike the inline
        /// variant, no point here is flagged with SetEnd.
        /// </summary>
        internal static List<CamContour> ConvertPartOutlineContours(this Part part, ref CCam cam)
        {
            if (part != null && part.GetToolings() != null
                && part.GetToolings().Contours != null && part.GetProfileItem() != null
                && part.GetProfileItem().ProfileType == ProfileType.Plate)
            {
                if (part.GetToolings().Contours.Count > 0)
                {
                    List<CamContour> camContours = new List<CamContour>();
                    foreach (PartContour contour in part.GetToolings().Contours)
                    {
                        // Contours of any type other than Outline are skipped here; the inline
                        // pass collects the Inline ones.
                        if (contour.Type == PartContourType.Outline)
                        {
                            PartContourCamContourConverter converter = new PartContourCamContourConverter(contour);
                            List<CamContour> camContoursInAPart = converter.ToCamContour(true, false);
                            if (camContoursInAPart != null && camContoursInAPart.Count > 0)
                            {
                                foreach (CamContour camCountour in camContoursInAPart)
                                {
                                    cam.Outline.Add(camCountour);
                                    camContours.Add(camCountour);
                                }
                            }
                        }
                    }
                    return camContours;
                }
            }
            return null;

        }

        /// <summary>
        /// Uses the same plate-only guard as the outline converter, with the count check folded
        /// into one condition, so null means "not applicable" and an empty list means "plate with
        /// no Inline contour that produced points".
        /// </summary>
        internal static List<CamContour> ConvertPartInlineContours(this Part part, ref CCam cam)
        {
            if (part != null && part.GetToolings() != null
                && part.GetToolings().Contours != null && part.GetProfileItem() != null
                && part.GetProfileItem().ProfileType == ProfileType.Plate
                && part.GetToolings().Contours.Count > 0)
            {
                List<CamContour> camContours = new List<CamContour>();

                foreach (PartContour contour in part.GetToolings().Contours)
                {
                    if (contour.Type == PartContourType.Inline)
                    {
                        PartContourCamContourConverter converter = new PartContourCamContourConverter(contour);
                        List<CamContour> camContourran = converter.ToCamContour(true, false);
                        if (camContourran != null && camContourran.Count > 0)
                        {
                            // Only the last CamContour of each source contour carries the end
                            // flag; for example, a contour converted into 5 points has only index
                            // 4 set. Points from the next inline contour then start after a
                            // flagged point.
                            camContourran[camContourran.Count - 1].SetEnd(true);
                            foreach (CamContour camContour in camContourran)
                            {
                                cam.Inline.Add(camContour);
                                camContours.Add(camContour);
                            }
                        }
                    }
                }
                return camContours;
            }
            return null;

        }

        /// <summary>
        /// Fills cam.Outline and cam.Inline in place and returns nothing, so callers read the
        /// results from cam afterwards.
        /// </summary>
        private static void ConvertPartContours(this Part part, ref CCam cam)
        {
            // R, Plat and Parcloses are treated as flat stock: their contours come from the
            // outline already in cam, or from a default rectangle, instead of from the part's
            // planar contours.
            if (cam.Shape.Category == Profile_Category.R || cam.Shape.Category == Profile_Category.Plat || cam.Shape.Category == Profile_Category.Parcloses)
            {
                // The rectangle is only a fallback. If cam.Outline already holds points, for
                // example from ConvertPartOutlineContours run earlier, they are kept. With Length
                // 1200 and Width 300, the corners are (0,0), (1200,0), (1200,300) and (0,300), all
                // at Niveau.AME with a third coordinate of 0.
                if (cam.Outline.Count == 0)
                {
                    cam.Outline.Add(new CamContour(Niveau.AME, 0, 0, 0));
                    cam.Outline.Add(new CamContour(Niveau.AME, cam.Shape.Length, 0, 0));
                    cam.Outline.Add(new CamContour(Niveau.AME, cam.Shape.Length, cam.Shape.Width, 0));
                    cam.Outline.Add(new CamContour(Niveau.AME, 0, cam.Shape.Width, 0));
                }
                // A TypePIECE header of 5 or 6 is kept as it is; any other value read back,
                // whatever it was, is overwritten with "3".
                if (cam.ReadHead("TypePIECE").ToInt32() != 5 && cam.ReadHead("TypePIECE").ToInt32() != 6)
                    cam.WriteHead("TypePIECE", (3).ToString());
            }
            else
            {
                // The part is not null-checked in this branch; GetContours throws
                // ArgumentNullException for a null part.
                List<PartContour> contours = part.GetContours();
                if (contours != null && contours.Count > 0)
                {
                    foreach (PartContour contour in contours)
                    {
                        PartContourCamContourConverter converter = new PartContourCamContourConverter(contour);
                        List<CamContour> camContoursConvert = converter.ToCamContour(true, false);
                        if (camContoursConvert != null && camContoursConvert.Count > 0)
                        {
                            // As with inline contours, only the final point of each source contour
                            // is flagged with SetEnd, so contour boundaries survive once they are
                            // mixed in the shared lists.
                            camContoursConvert[camContoursConvert.Count - 1].SetEnd(true);
                            foreach (CamContour camContour in camContoursConvert)
                            {
                                // The contour's own Type decides the target list; contours that
                                // are neither Outline nor Inline are converted but not stored.
                                if (contour.Type == PartContourType.Outline)
                                {
                                    cam.Outline.Add(camContour);
                                }
                                else if (contour.Type == PartContourType.Inline)
                                {
                                    cam.Inline.Add(camContour);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When no web or flange contour exists, the CCam builds its own contour
                    // instead, so non-plate parts still end with contour data.
                    cam.GenereContour(true);
                }
            }

        }

        /// <summary>
        /// Never returns null. It returns an empty list when the toolings or their contours are
        /// missing, and otherwise returns, in tooling order, only the contours lying on one of the
        /// four web and flange planes.
        /// </summary>
        private static List<PartContour> GetContours(this Part part)
        {
            if (part == null)
                throw new ArgumentNullException(nameof(part));

            // 1. Contours droits (front_web, back_web, top_flange, bottom_flange)
            List<PartContour> contours = new List<PartContour>();

            // 2. Contours d'about
            Dictionary<PartPlane, PartContour> aboutContours =
                                                new Dictionary<PartPlane, PartContour>();

            if (part.GetToolings() != null)
            {
                if (part.GetToolings().Contours != null)
                {
                    if (part.GetToolings().Contours.Count > 0)
                    {
                        foreach (PartContour contour in part.GetToolings().Contours)
                        {
                            // Contours on any other plane fall through the switch without a
                            // default case and are left out.
                            switch (contour.Plane)
                            {
                                case PartPlane.FrontWeb:
                                case PartPlane.BackWeb:
                                case PartPlane.TopFlange:
                                case PartPlane.BottomFlange:
                                    contours.Add(contour);
                                    break;
                            }
                        }
                    }
                }
            }
            // Ajouter les contours d'about aux contours droits
            contours.AddRange(aboutContours.Values);
            return contours;

        }

        /// <summary>
        /// Returns null unless the break has a known type and side, a nonzero angle for its type,
        /// and a part with a profile. For the Both type, both angles must be nonzero. For example,
        /// a Web break with WebAngle 0 returns null even if FlangeAngle is 25.
        /// </summary>
        public static CamBreak ToCam(this ValvoNia.Cad.Cam3D.Toolings.PartBreak cut)
        {
            if (cut != null && cut.Type != PartBreakType.Unknown && cut.Side != PartBreakSide.Unknown && (cut.Type == PartBreakType.Web && cut.WebAngle != 0 || cut.Type == PartBreakType.Flange && cut.FlangeAngle != 0 || (cut.Type == PartBreakType.Both) && cut.WebAngle != 0 && cut.FlangeAngle != 0) && cut.GetPart().GetProfile() != null)
            {
                CamBreak camBreak = new CamBreak();
                // In the cut grid, row 0 holds web angles and row 1 holds flange angles, while
                // column 0 is the front side and column 1 the back side. For example, Both on Back
                // with WebAngle 15 and FlangeAngle 30 sets cut[0,1] to 15 and cut[1,1] to 30. The
                // front cells keep whatever CamBreak starts with.
                switch (cut.Type)
                {
                    case PartBreakType.Web:
                        switch (cut.Side)
                        {
                            case PartBreakSide.Front:
                                camBreak.cut[0, 0] = cut.WebAngle;
                                break;
                            case PartBreakSide.Back:
                                camBreak.cut[0, 1] = cut.WebAngle;
                                break;
                        }
                        break;
                    case PartBreakType.Flange:
                        switch (cut.Side)
                        {
                            case PartBreakSide.Front:
                                camBreak.cut[1, 0] = cut.FlangeAngle;
                                break;
                            case PartBreakSide.Back:
                                camBreak.cut[1, 1] = cut.FlangeAngle;
                                break;
                        }
                        break;
                    case PartBreakType.Both:
                        switch (cut.Side)
                        {
                            case PartBreakSide.Front:
                                camBreak.cut[0, 0] = cut.WebAngle;
                                camBreak.cut[1, 0] = cut.FlangeAngle;
                                break;
                            case PartBreakSide.Back:
                                camBreak.cut[0, 1] = cut.WebAngle;
                                camBreak.cut[1, 1] = cut.FlangeAngle;
                                break;
                        }
                        break;
                }

                return camBreak;

            }
            return null;
        }

        /// <summary>
        /// Returns null when the part, its toolings or their break list is null or empty. Otherwise
        /// it returns the non-null CamBreaks in order and merges each one into cam.Break as a side
        /// effect.
        /// </summary>
        internal static List<CamBreak> ConvertPartBreaks(this Part part, ref CCam cam)
        {
            if (part != null && part.GetToolings() != null)
            {
                if (part.GetToolings().Breaks != null)
                {
                    if (part.GetToolings().Breaks.Count > 0)
                    {
                        List<CamBreak> camBreaks = new List<CamBreak>();
                        foreach (PartBreak breakups in part.GetToolings().Breaks)
                        {
                            CamBreak camBreak = breakups.ToCam();
                            if (camBreak != null)
                            {
                                // A cell equal to zero counts as "not set", so it leaves cam.Break
                                // unchanged, while a nonzero cell overwrites it and the last
                                // nonzero value wins. For example, Web Front 10 followed by Flange
                                // Front 20 gives cut[0,0] = 10 and cut[1,0] = 20. A later Web
                                // Front 12 would then replace the 10.
                                cam.Break.cut[0, 0] = camBreak.cut[0, 0] != 0 ? camBreak.cut[0, 0] : cam.Break.cut[0, 0];
                                cam.Break.cut[0, 1] = camBreak.cut[0, 1] != 0 ? camBreak.cut[0, 1] : cam.Break.cut[0, 1];
                                cam.Break.cut[1, 0] = camBreak.cut[1, 0] != 0 ? camBreak.cut[1, 0] : cam.Break.cut[1, 0];
                                cam.Break.cut[1, 1] = camBreak.cut[1, 1] != 0 ? camBreak.cut[1, 1] : cam.Break.cut[1, 1];
                                camBreaks.Add(camBreak);
                            }
                        }
                        return camBreaks;
                    }
                }
            }
            return null;

        }
    }
}
