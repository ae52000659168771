/*
 * Rebuilds the scribing list through the 3D model, corrects tube position and haunch bevels, thins
 * contour points, runs leadcut analysis and sums coping counts for one CCam part. CheckScribings
 * converts a clone to Cam3D, tries to unpolygonize its closed scribing paths, and replaces this
 * part's Scribing list only if at least one path changed. EpureContour splits Outline and Inline
 * into groups and passes each group to DecimateBezier. AnalyzeLeadcuts picks its branch from the
 * profile category and records the outcome in the "AnalysisStatus" header, which it never
 * overwrites while it holds 5 or 6.
 */
using devDept.Geometry;
using devDept.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Robot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        public void CheckScribings()
        {
            if (Scribing?.Count > 0)
            {
                CCam cCam = Clone() as CCam;
                if (cCam != null)
                {
                    // The clone's other machining lists are cleared before conversion, leaving the
                    // scribings as the machining the converted model is read for.
                    cCam.Hole.Clear();
                    cCam.Path.Clear();
                    cCam.Mark.Clear();
                    cCam.Fold.Clear();
                    cCam.Path3D.Clear();
                    cCam.Inline.Clear();
                    cCam.Outline.Clear();
                    cCam.Macro.Clear();
                    Cam3D.Cam3D cam3D = cCam.ConvertToCam3D(null);
                    if (cam3D != null)
                    {
                        if (cam3D.ProjectStructure.Parts?.Count > 0)
                        {
                            // Only the first part of the converted project is read for scribings.
                            var scribings = cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Scribings;
                            if (scribings != null && scribings.Count > 0)
                            {
                                bool ok = false;
                                foreach (var scr in scribings)
                                {
                                    // Only closed paths with more than four curves are tried; if
                                    // Unpolygonize leaves the curve count unchanged, nothing was
                                    // merged and the path does not count as a change.
                                    if (!scr.Path.IsOpened && scr.Path.Curves?.Count > 4)
                                    {
                                        var k = scr.Path.Curves.Count;
                                        scr.Path.Unpolygonize(Param.UnpolygonizeArcChordal);
                                        if (scr.Path.Curves.Count == k) continue;
                                        // For example, a closed path of 12 segments that comes
                                        // back with 4 curves sets ok.
                                        ok = true;
                                    }
                                }
                                // Once any path changed, the whole Scribing list is replaced by
                                // every converted path, changed or not; conversions that return
                                // null or an empty list add nothing.
                                if (ok)
                                {
                                    var l = new List<CamPath>();
                                    foreach (var e in scribings)
                                    {
                                        var l2 = CamConverter.ToCamPath(e);
                                        if (l2 != null && l2.Count > 0) l.AddRange(l2);
                                    }
                                    Scribing.Clear();
                                    Scribing.AddRange(l);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a tubular profile whose position UpdateTubePosition reports as
        /// updated; any other entity type or category returns false without calling it.
        /// </summary>
        public bool CheckTubes()
        {
            if (type == CamEntitee.Profile && Shape.Category == Profile_Category.TUBULAR_PROFILE)
            {
                if (TubeCheckingRet.UpdateTubePosition(this))
                    return true;
            }
            return false;
        }
        public bool FixHaunchErrors()
        {
            bool f = false;
            if (type == CamEntitee.Profile && Shape.Category == Profile_Category.HAUNCHED_BEAM)
            {
                foreach (var m in Macro)
                {
                    // Only macros with these four names are recomputed, and only when both alpha
                    // and Cote are nonzero.
                    if (m.nom == "Degre" || m.nom == "Cote" || m.nom == "ProfondeurBiseau" || m.nom == "AngleBiseau")
                    {
                        if (Math.Abs(m.alpha) > 0)
                        {
                            if (Math.Abs(m.Cote) > 0)
                            {
                                m.beta = m.alpha;
                                // The depth is Cote times the tangent of beta, with beta converted
                                // from degrees to radians; for example Cote 10 and alpha 45 give
                                // beta 45 and Profondeur 10.
                                m.Profondeur = m.Cote * Math.Tan(m.beta * Math.PI / 180);
                                f = true;
                            }
                        }
                    }
                }
                // The contour is regenerated once after the loop, and only if at least one macro
                // was changed.
                if (f)
                    GenereContour(true);
            }
            return f;
        }
        /// <summary>
        /// Each list is cut into groups that end at an element flagged End, at the last element, or
        /// where the next element's niv differs. Each group is thinned by DecimateBezier and then
        /// copied back into the list.
        /// </summary>
        public void EpureContour(bool traiteOutline = true, bool traiteInline = true, double vectorPrecision = 1e-4)
        {
            var l = new List<CamContour>();
            var l_ = new List<CamContour>();
            if (traiteOutline)
            {
                // An Outline with two or fewer elements is not processed and is left as it is.
                // Inline has the same behaviour at one element or fewer.
                if (this.Outline.Count > 2)
                {
                    for (int i = 0; i < this.Outline.Count; i++)
                    {
                        var e = Outline[i];
                        l_.Add(e);
                        // The i == Count - 1 test already closes the last group, so the
                        // wrap-around index only matters for earlier elements.
                        if (e.End || i == this.Outline.Count - 1 || this.Outline[(i + 1) % this.Outline.Count].niv != e.niv)
                        {
                            DecimateBezier(l_, vectorPrecision);
                            for (int j = 0; j < l_.Count; j++)
                            {
                                l.Add(l_[j]);
                            }
                            // The last kept point of each group is flagged End, so a group
                            // boundary found only from a niv change becomes an explicit end in the
                            // rebuilt list.
                            if (l.Count > 0) l[l.Count - 1].End = true;
                            l_.Clear();
                        }
                    }
                }
                // When the list was not processed, l is empty, so the list is neither cleared nor
                // refilled.
                if (this.Outline.Count > 2) Outline.Clear();
                for (int i = 0; i < l.Count; i++)
                {
                    Outline.Add(l[i]);
                }
            }
            // Both buffers are emptied so no outline points carry over into the inline pass.
            l_.Clear();
            l.Clear();
            if (traiteInline)
            {
                if (this.Inline.Count > 1)
                {
                    for (int i = 0; i < this.Inline.Count; i++)
                    {
                        var e = Inline[i];
                        l_.Add(e);
                        if (e.End || i == this.Inline.Count - 1 || this.Inline[(i + 1) % this.Inline.Count].niv != e.niv)
                        {
                            DecimateBezier(l_, vectorPrecision);
                            for (int j = 0; j < l_.Count; j++)
                            {
                                l.Add(l_[j]);
                            }
                            if (l.Count > 0) l[l.Count - 1].End = true;
                            l_.Clear();
                        }
                    }
                }
                if (this.Inline.Count > 1) Inline.Clear();
                for (int i = 0; i < l.Count; i++)
                {
                    Inline.Add(l[i]);
                }
            }

        }

        /// <summary>
        /// Thins one contour group in place: a straight point (no radius, no chamfer) between two
        /// straight points with the same process and status is dropped when the unit directions
        /// of the segments before and after it differ by less than vectorPrecision, or when it
        /// repeats the point before it. The first and last points and every arc point stay.
        /// </summary>
        private static void DecimateBezier(List<CamContour> group, double vectorPrecision)
        {
            // The walk runs backward so RemoveAt only shifts points already visited. After a
            // removal, the next step sees the kept neighbour as its n.
            for (int i = group.Count - 2; i >= 1; i--)
            {
                CamContour p = group[i - 1], c = group[i], n = group[i + 1];
                if (p.Radius != 0 || c.Radius != 0 || n.Radius != 0 || c.End
                    || p.Chamfer != ContourChamfer.None || c.Chamfer != ContourChamfer.None || n.Chamfer != ContourChamfer.None
                    || p.Process != c.Process || c.Process != n.Process || p.Status != c.Status || c.Status != n.Status)
                    continue;
                double ax = c.X - p.X, ay = c.Y - p.Y, az = c.Z - p.Z;
                double bx = n.X - c.X, by = n.Y - c.Y, bz = n.Z - c.Z;
                double la = Math.Sqrt(ax * ax + ay * ay + az * az), lb = Math.Sqrt(bx * bx + by * by + bz * bz);
                // A near-zero incoming segment means c repeats p, so c is dropped without a
                // direction test.
                if (la < vectorPrecision)
                {
                    group.RemoveAt(i);
                    continue;
                }
                // With a near-zero outgoing segment the direction after c is undefined, so c is
                // kept.
                if (lb < vectorPrecision)
                    continue;
                // This is the distance between the two unit directions, which for small bends is
                // about the angle in radians. For example, directions (1,0,0) and (1,0.00005,0)
                // differ by about 5e-5, which is below the default 1e-4, so c is removed.
                double dx = ax / la - bx / lb, dy = ay / la - by / lb, dz = az / la - bz / lb;
                if (Math.Sqrt(dx * dx + dy * dy + dz * dz) < vectorPrecision)
                    group.RemoveAt(i);
            }
        }

        public void AnalyzeLeadcuts(
            bool optimize = true, bool postProcessor = true, bool updateSubbar = false, double sl = 0, double lung20_b = 0, double lung20_c = 0, double lung20_d = 0, double lung20_e = 0, bool addStitchesOnFlanges = true)
        {
            // Analysis runs only when contour analysis is on and either leadcut analysis is
            // requested, the leadcut mode is not With, or a subbar update is asked for.
            if (Param.ContourAnalysis && (Param.LeadcutAnalysis || Param.Leadcut != Leadcut.With || updateSubbar))
            {

                LeadcutAnalyzer l;
                // Categories outside this list with a non-empty Path go through the analyzer.
                // Fabricated beams, opened joists and low beams only get status 3, and the
                // remaining excluded categories get status 4.
                if (Shape.Category != Profile_Category.FABRICATED_BEAM
                    && Shape.Category != Profile_Category.OPENED_JOIST
                    && Shape.Category != Profile_Category.LOW_BEAM
                    && Shape.Category != Profile_Category.SIMPLE_WAIST_BEAM
                    && Shape.Category != Profile_Category.CLOSED_JOIST
                    && Shape.Category != Profile_Category.VARIABLE_OPENED_JOIST
                    && Shape.Category != Profile_Category.NO_PROCESSING)
                {
                    if (Path?.Count > 0)
                    {
                        try
                        {
                            l = new LeadcutAnalyzer(this);
                            // The subbar settings (kerf, the four Lung20 values and the flange
                            // stitches flag) are applied only for a subbar update and otherwise
                            // keep the analyzer's own values.
                            if (updateSubbar)
                            {
                                l.IsSubbar = true;
                                l.Kerf = sl;
                                l.Lung20_B = lung20_b;
                                l.Lung20_C = lung20_c;
                                l.Lung20_D = lung20_d;
                                l.Lung20_E = lung20_e;
                                l.AddStitchesOnFlanges = addStitchesOnFlanges;
                            }
                            // The second argument to RunAnalysis is the negation of optimize.
                            if (optimize)
                            {
                                l.RunAnalysis(Param.Leadcut, false);
                            }
                            else
                            {
                                l.RunAnalysis(Param.Leadcut, true);
                            }

                            // Path is checked again because RunAnalysis may have emptied it.
                            if (Path?.Count > 0 && postProcessor)
                            {
                                l.RunPostProcessor();
                            }
                            // Status 2 is written after the analysis whether or not the post
                            // processor ran. If anything in the try block throws, the status is
                            // not written and the exception is only logged.
                            if (this.ReadHead("AnalysisStatus").ToInt32() != 5 && this.ReadHead("AnalysisStatus").ToInt32() != 6)
                                this.WriteHead("AnalysisStatus", 2.ToString());
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "");
                        }

                    }
                }
                else if (Shape.Category == Profile_Category.FABRICATED_BEAM
                    || Shape.Category == Profile_Category.OPENED_JOIST
                    || Shape.Category == Profile_Category.LOW_BEAM)
                {
                    if (this.ReadHead("AnalysisStatus").ToInt32() != 5 && this.ReadHead("AnalysisStatus").ToInt32() != 6)
                        this.WriteHead("AnalysisStatus", 3.ToString());

                }
                else
                {
                    if (this.ReadHead("AnalysisStatus").ToInt32() != 5 && this.ReadHead("AnalysisStatus").ToInt32() != 6)
                        this.WriteHead("AnalysisStatus", 4.ToString());

                }
            }

        }

        /// <summary>
        /// Runs only the leadcut post processor on the current Path, without a new analysis and
        /// without touching AnalysisStatus; an empty or null Path does nothing.
        /// </summary>
        public void PostProcessLeadcuts()
        {
            if (Path?.Count > 0)
            {
                var l = new LeadcutAnalyzer(this);
                l.RunPostProcessor();
            }
        }

        /// <summary>
        /// Wraps the detailed overload, returning its result and lengths unchanged. Each quantity
        /// is the sum of its cope and cut counts; for example, 2 web copes and 1 web cut give
        /// webQuantity 3.
        /// </summary>
        public int ComputeCopingData(out double webLength, out double flangeLength, out int webQuantity, out int flangeQuantity, Cam3D.PartCopingType copingType = Cam3D.PartCopingType.All)
        {
            int webCopCount = 0;
            int webCutCount = 0;
            int flangeCopCount = 0;
            int flangeCutCount = 0;
            int result = ComputeCopingData(out webLength, out flangeLength, out webCopCount, out webCutCount, out flangeCopCount, out flangeCutCount, copingType);
            webQuantity = webCopCount + webCutCount;
            flangeQuantity = flangeCopCount + flangeCutCount;
            return result;
        }
    }
}
