/*
 * Turns chamfers found along a profile's contours into chamfer toolings attached to the curves of
 * the part's own inline contours. DisabledContourExtremity first collects, per level, lists of
 * (chamfer, start point, end point) triples: for the PHONIX, SB and BFM categories only the AME
 * level is filled, through GetContourWithChamfer, while other categories call FindContourChamfers
 * for four levels, each on its own cloned contours. It then walks the part's inline contours of
 * each level's plane in order and matches each triple with both points set to a curve index by its
 * end points, loosening the tolerance step by step. Runs of adjacent curves whose chamfers have
 * equal properties are merged into one tooling, and a run may wrap from the contour's last curve
 * back to curve 0.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {


        /// <summary>
        /// Désactive les extrêmités du profil demandé
        /// </summary>
        private static void DisabledContourExtremity(Part _profileItem, List<CamContour> _contours, Profile_Category _category, bool _isPole)
        {
            // Declared at method scope but reset for every matched contour before it is read, so
            // no value carries from one contour to the next.
            int lastIndex = 0;
            // Maps a level to one list of triples per inline contour of that level. It stays null
            // when no level yields chamfers, and then the whole second phase is skipped.
            Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>> gimized = null;

            // These three categories take a single pass that fills only Niveau.AME and also need a
            // positive width and thickness. Every other category needs only a positive length.
            if (_category == Profile_Category.PHONIX || _category == Profile_Category.SB || _category == Profile_Category.BFM)
            {
                ProfileItem itemProfile = _profileItem.GetProfileItem();

                if (itemProfile != null)
                {
                    Profile profile = itemProfile.GetProfile();

                    if (profile != null)
                    {
                        if (itemProfile.Length > 0 && itemProfile.Width > 0 && itemProfile.Thickness > 0)
                        {
                            // Here the caller's contours are passed as they are, together with
                            // _isPole, with no cloning.
                            List<List<Tuple<PartChamfer, Point3D, Point3D>>> gimAme = GetContourWithChamfer(_contours, profile, _isPole);

                            if (gimAme != null && gimAme.Count > 0)
                            {
                                // The dictionary is only created once a non-empty result exists,
                                // so empty results leave gimized null.
                                if (gimized == null) gimized = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

                                if (!gimized.ContainsKey(Niveau.AME))
                                    gimized.Add(Niveau.AME, gimAme);
                            }
                        }
                    }
                }
            }
            else
            {
                ProfileItem itemProfile = _profileItem.GetProfileItem();

                if (itemProfile != null)
                {
                    Profile profile = itemProfile.GetProfile();

                    if (profile != null)
                    {
                        // Width and thickness are not checked on this path, only the length.
                        if (itemProfile.Length > 0)
                        {
                            // Each level gets a fresh list of cloned contours instead of sharing
                            // _contours with the other levels.
                            List<CamContour> AME = new List<CamContour>();

                            //Reculement Ame
                            foreach (var item in _contours)
                            {
                                AME.Add((CamContour)item.Clone());
                            }

                            // The last argument is the negation of CCam.GetTrigo for this level's
                            // contour, picked from the clones by CamHelper.GetContour. A null or
                            // empty result adds nothing for the level.
                            List<List<Tuple<PartChamfer, Point3D, Point3D>>> gimAme = FindContourChamfers(AME, profile, Niveau.AME, !CCam.GetTrigo(CamHelper.GetContour(AME, Niveau.AME)));

                            if (gimAme != null && gimAme.Count > 0)
                            {
                                if (gimized == null) gimized = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

                                if (!gimized.ContainsKey(Niveau.AME))
                                    gimized.Add(Niveau.AME, gimAme);
                            }

                            //Reculement AQS
                            List<CamContour> AILE_SUP = new List<CamContour>();

                            // The AILE_SUP, AILE_INF and AME_ARRIERE passes repeat the AME steps
                            // with their own level, each on its own clones, so each level key is
                            // added at most once.
                            foreach (var item in _contours)
                            {
                                AILE_SUP.Add((CamContour)item.Clone());
                            }

                            // Same call as for AME, with Niveau.AILE_SUP both as the level and for
                            // the orientation test.
                            List<List<Tuple<PartChamfer, Point3D, Point3D>>> gimAileSup = FindContourChamfers(AILE_SUP, profile, Niveau.AILE_SUP, !CCam.GetTrigo(CamHelper.GetContour(AILE_SUP, Niveau.AILE_SUP)));

                            if (gimAileSup != null && gimAileSup.Count > 0)
                            {
                                if (gimized == null) gimized = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

                                if (!gimized.ContainsKey(Niveau.AILE_SUP))
                                    gimized.Add(Niveau.AILE_SUP, gimAileSup);
                            }


                            //Reculement AQI
                            List<CamContour> AILE_INF = new List<CamContour>();

                            foreach (var item in _contours)
                            {
                                AILE_INF.Add((CamContour)item.Clone());
                            }

                            // Same call as for AME, with Niveau.AILE_INF both as the level and for
                            // the orientation test.
                            List<List<Tuple<PartChamfer, Point3D, Point3D>>> gimAileInf = FindContourChamfers(AILE_INF, profile, Niveau.AILE_INF, !CCam.GetTrigo(CamHelper.GetContour(AILE_INF, Niveau.AILE_INF)));

                            if (gimAileInf != null && gimAileInf.Count > 0)
                            {
                                if (gimized == null) gimized = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

                                if (!gimized.ContainsKey(Niveau.AILE_INF))
                                    gimized.Add(Niveau.AILE_INF, gimAileInf);
                            }


                            //Reculement AMT

                            List<CamContour> AME_ARRIERE = new List<CamContour>();

                            foreach (var item in _contours)
                            {
                                AME_ARRIERE.Add((CamContour)item.Clone());
                            }

                            // Same call as for AME, with Niveau.AME_ARRIERE both as the level and
                            // for the orientation test.
                            List<List<Tuple<PartChamfer, Point3D, Point3D>>> gimAmeArriere = FindContourChamfers(AME_ARRIERE, profile, Niveau.AME_ARRIERE, !CCam.GetTrigo(CamHelper.GetContour(AME_ARRIERE, Niveau.AME_ARRIERE)));

                            if (gimAmeArriere != null && gimAmeArriere.Count > 0)
                            {
                                if (gimized == null) gimized = new Dictionary<Niveau, List<List<Tuple<PartChamfer, Point3D, Point3D>>>>();

                                if (!gimized.ContainsKey(Niveau.AME_ARRIERE))
                                    gimized.Add(Niveau.AME_ARRIERE, gimAmeArriere);
                            }
                        }
                    }
                }
            }

            // Second phase: the collected triples are laid onto the part's tooling contours, level
            // by level.
            if (gimized != null && gimized.Count > 0)
            {
                foreach (var item in gimized.Keys)
                {
                    List<List<Tuple<PartChamfer, Point3D, Point3D>>> listCurves = gimized[item];
                    if (listCurves != null && listCurves.Count > 0)
                    {
                        // These are the part's own tooling contours, not the _contours argument,
                        // and the ContourId stamped on a chamfer later refers to one of them.
                        List<PartContour> contours = _profileItem.GetToolings().Contours;
                        if (contours != null && contours.Count > 0)
                        {
                            // Starts at -1 so that the first contour passing the filter gets list
                            // index 0.
                            int index2 = -1;
                            foreach (var contour in contours)
                            {
                                // Only inline contours on the plane of the current level are used,
                                // and index2 counts them in order. The n-th such contour is paired
                                // with the n-th list for that level, so both sides must keep the
                                // same order. Contours beyond the length of the list are skipped.
                                if (contour.Type == PartContourType.Inline && contour.Plane == CamHelper.GetPlane(item))
                                {
                                    index2++;
                                    // Once the contours outnumber the lists for this level, none
                                    // of the remaining contours has a list to pair with.
                                    if (index2 >= gimized[item].Count)
                                        break;

                                    List<Tuple<PartChamfer, Point3D, Point3D>> currentCurves = gimized[item][index2];
                                    if (currentCurves != null && currentCurves.Count > 0)
                                    {
                                        // Maps a curve's position in contour.Contour.Curves to the
                                        // chamfer to be attached to that curve.
                                        Dictionary<int, PartChamfer> curvesId = new Dictionary<int, PartChamfer>();

                                        foreach (var curve in currentCurves)
                                        {
                                            // A triple lacking either point cannot be matched and
                                            // is ignored.
                                            if (curve.Item2 != null && curve.Item3 != null)
                                            {
                                                // index_curve is only incremented after a failed
                                                // test, so at the break it holds the position of the
                                                // matched curve.
                                                int index_curve = 0;
                                                bool finded = false;
                                                foreach (var crv in contour.Contour.Curves)
                                                {
                                                    // A curve matches when its two ends equal the
                                                    // triple's points in either direction, so a curve
                                                    // drawn the other way still matches.
                                                    if (crv.StartPoint.Equals(curve.Item2) && crv.EndPoint.Equals(curve.Item3))
                                                    {
                                                        // curvesId is keyed by the index of the curve in the
                                                        // contour. If two segments match the same curve,
                                                        // the first one keeps it, so each curve holds only
                                                        // one chamfer.
                                                        if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                        finded = true;
                                                        break;

                                                    }
                                                    else if (crv.StartPoint.Equals(curve.Item3) && crv.EndPoint.Equals(curve.Item2))
                                                    {
                                                        if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                        finded = true;
                                                        break;
                                                    }
                                                    index_curve++;
                                                }

                                                // The fallback passes use the tolerances 1E-2, 1E-1,
                                                // 0.5, 2 and 3 in that order, and each one runs only
                                                // while nothing was found. Because finded is set
                                                // even when the curve index is already taken, a
                                                // triple that hits a taken curve loses its chamfer
                                                // and no looser pass is tried.
                                                if (!finded)
                                                {
                                                    // The previous pass left index_curve at the number
                                                    // of curves, so it must restart at 0 for the indexes
                                                    // to stay valid.
                                                    index_curve = 0;
                                                    foreach (var crv in contour.Contour.Curves)
                                                    {
                                                        if (crv.StartPoint.Equals(curve.Item2, 1E-2) && crv.EndPoint.Equals(curve.Item3, 1E-2))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        else if (crv.StartPoint.Equals(curve.Item3, 1E-2) && crv.EndPoint.Equals(curve.Item2, 1E-2))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        index_curve++;
                                                    }
                                                }

                                                // Second fallback, with tolerance 1E-1.
                                                if (!finded)
                                                {
                                                    index_curve = 0;
                                                    foreach (var crv in contour.Contour.Curves)
                                                    {
                                                        if (crv.StartPoint.Equals(curve.Item2, 1E-1) && crv.EndPoint.Equals(curve.Item3, 1E-1))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        else if (crv.StartPoint.Equals(curve.Item3, 1E-1) && crv.EndPoint.Equals(curve.Item2, 1E-1))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        index_curve++;
                                                    }
                                                }

                                                // Third fallback, with tolerance 0.5.
                                                if (!finded)
                                                {
                                                    index_curve = 0;
                                                    foreach (var crv in contour.Contour.Curves)
                                                    {
                                                        if (crv.StartPoint.Equals(curve.Item2, 0.5) && crv.EndPoint.Equals(curve.Item3, 0.5))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        else if (crv.StartPoint.Equals(curve.Item3, 0.5) && crv.EndPoint.Equals(curve.Item2, 0.5))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        index_curve++;
                                                    }
                                                }

                                                // Fourth fallback, with tolerance 2.
                                                if (!finded)
                                                {
                                                    index_curve = 0;
                                                    foreach (var crv in contour.Contour.Curves)
                                                    {
                                                        if (crv.StartPoint.Equals(curve.Item2, 2d) && crv.EndPoint.Equals(curve.Item3, 2d))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        else if (crv.StartPoint.Equals(curve.Item3, 2d) && crv.EndPoint.Equals(curve.Item2, 2d))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        index_curve++;
                                                    }
                                                }

                                                // Last fallback, with tolerance 3. If it also fails,
                                                // the triple is dropped and its chamfer is never
                                                // added to the part.
                                                if (!finded)
                                                {
                                                    index_curve = 0;
                                                    foreach (var crv in contour.Contour.Curves)
                                                    {
                                                        if (crv.StartPoint.Equals(curve.Item2, 3d) && crv.EndPoint.Equals(curve.Item3, 3d))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        else if (crv.StartPoint.Equals(curve.Item3, 3d) && crv.EndPoint.Equals(curve.Item2, 3d))
                                                        {
                                                            if (!curvesId.ContainsKey(index_curve)) curvesId.Add(index_curve, curve.Item1);
                                                            finded = true;
                                                            break;
                                                        }
                                                        index_curve++;
                                                    }
                                                }
                                            }
                                        }

                                        // The keys are sorted so that they follow the order of the
                                        // curves, which the contiguity checks further down assume.
                                        List<int> keys = new List<int>(curvesId.Keys);
                                        keys.Sort();

                                        // These values are set again just before the walk below,
                                        // which is where they are used.
                                        bool lastCut = false;
                                        int j = -1;

                                        bool cut = true;

                                        bool isEqualFirst = false;
                                        int firstIndex = 0;
                                        // By default the walk covers the keys from index 0 to the
                                        // last one. The wrap check below may move both ends. With
                                        // no keys this is -1 and the walk is skipped.
                                        lastIndex = keys.Count - 1;

                                        // A run can only cross from the last curve back to the
                                        // start when curve 0 carries a chamfer, so the check runs
                                        // only then. Example: six curves, keys [0,1,4,5],
                                        // properties A, A, B, A. At i=3, curve 5 is the last curve
                                        // and equals curve 0, so start 3 and end 2. At i=2, curve
                                        // 4 is next to curve 5 but B differs, so the loop breaks
                                        // with firstIndex 3 and lastIndex 2.
                                        if (keys.Count > 1 && keys[0] == 0)
                                        {
                                            // Walks back from the last key to find where the run
                                            // ending at curve 0 begins. isEqualFirst tells whether
                                            // key i joins the key that follows it: for the
                                            // contour's last curve the follower is curve 0,
                                            // otherwise keys[i+1], and only when the two curves
                                            // are adjacent.
                                            for (int i = keys.Count - 1; i > 0; i--)
                                            {
                                                isEqualFirst = false;


                                                if (keys[i] == contour.Contour.Curves.Count - 1)
                                                {
                                                    if (curvesId[keys[i]].EqualsProperties(curvesId[keys[0]]))
                                                        isEqualFirst = true;
                                                }
                                                else if (i < keys.Count - 1)
                                                    if (keys[i] == keys[i + 1] - 1)
                                                        if (curvesId[keys[i]].EqualsProperties(curvesId[keys[i + 1]]))
                                                            isEqualFirst = true;


                                                // Key i does not join the run, so the walk starts
                                                // just after it and ends on it.
                                                if (!isEqualFirst)
                                                {
                                                    firstIndex = i + 1;

                                                    // This happens when the last key does not join curve
                                                    // 0. The start then wraps to 0, which gives the
                                                    // plain order.
                                                    if (firstIndex > keys.Count - 1)
                                                        firstIndex = 0;

                                                    lastIndex = i;
                                                    break;
                                                }
                                                else
                                                {
                                                    // Key i joins the run, so the start moves back to it
                                                    // and the end sits just before it, wrapping to the
                                                    // last key when i-1 is negative.
                                                    firstIndex = i;
                                                    lastIndex = i - 1;

                                                    if (lastIndex < 0)
                                                        lastIndex = keys.Count - 1;
                                                }
                                            }

                                            // The loop ran down to i=1 without breaking, and keys
                                            // 0 and 1 are adjacent. The whole list is one run, so
                                            // the walk starts at 0 and ends at the last key.
                                            if (isEqualFirst && firstIndex == 1 && keys[0] == keys[1] - 1)
                                            {
                                                firstIndex = 0;
                                                lastIndex = keys.Count - 1;
                                            }
                                        }


                                        // Fresh state for the walk: j stays -1 until the first
                                        // chamfer has been added.
                                        cut = false;

                                        lastCut = false;
                                        j = -1;


                                        if (keys.Count > 0)
                                        {
                                            // Open-ended loop: i wraps to 0 past the last key and
                                            // stops after handling lastIndex. In every case above
                                            // lastIndex sits just before firstIndex in circular
                                            // order, so each key is handled once. In the example,
                                            // key 3 opens chamfer A on curve 5, keys 0 and 1 are
                                            // added to it, and key 2 opens chamfer B on curve 4
                                            // and ends the walk.
                                            for (int i = firstIndex; ; i++)
                                            {
                                                if (i > keys.Count - 1)
                                                    i = 0;

                                                // Each key opens a new chamfer unless it continues
                                                // the run of the key handled just before it. The
                                                // first key handled always opens one, because j is
                                                // still -1.
                                                cut = true;
                                                if (j > -1)
                                                {
                                                    // For i == 0 the key handled just before is the last
                                                    // one in the list, reached through the wrap, and
                                                    // only the chamfer properties are compared.
                                                    if (i == 0)
                                                    {
                                                        if (curvesId[keys[keys.Count - 1]].EqualsProperties(curvesId[keys[i]]))
                                                            cut = false;
                                                    }
                                                    else if (keys[i] == keys[i - 1] + 1)
                                                        if (curvesId[keys[i]].EqualsProperties(curvesId[keys[i - 1]]))
                                                            cut = false;
                                                }

                                                if (cut)
                                                {
                                                    // The chamfer object stored in curvesId is itself
                                                    // stamped with this contour's Id and its first curve
                                                    // index, then handed to AddTooling with -1.
                                                    PartChamfer curveId = curvesId[keys[i]];
                                                    {
                                                        curveId.ContourId = contour.Id;
                                                        curveId.CurvesId.Add(keys[i]);
                                                        _profileItem.AddTooling(curveId, -1);

                                                        j = i;
                                                    }
                                                }
                                                else
                                                {
                                                    // Continuing a run adds the curve index to the last
                                                    // entry of the part's Chamfers list, which is
                                                    // expected to be the chamfer that opened the run. If
                                                    // that entry is null, the curve is skipped and j
                                                    // keeps its value.
                                                    if (_profileItem.GetToolings().Chamfers[_profileItem.GetToolings().Chamfers.Count - 1] != null)
                                                    {
                                                        _profileItem.GetToolings().Chamfers[_profileItem.GetToolings().Chamfers.Count - 1].CurvesId.Add(keys[i]);
                                                        j = i;
                                                    }
                                                }

                                                // The walk ends right after the key at lastIndex has
                                                // been handled, whether it opened a chamfer or
                                                // extended one.
                                                if (i == lastIndex)
                                                    lastCut = true;
                                                if (lastCut)
                                                    break;

                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                }

            }
        }

    }
}
