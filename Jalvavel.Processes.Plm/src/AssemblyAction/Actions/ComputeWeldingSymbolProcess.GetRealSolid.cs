/*
 * Builds a cut-down solid body for a part and an extruded cutout solid from a face. GetRealSolid
 * takes the first 3D solid of the part's profile and cuts it with feature solids. For profile-type
 * parts it applies outline window and pierced solids, then subtracts inline solids. For plate-type
 * parts it subtracts break solids and then macro solids. GetCutouts projects a face's outer and
 * inner loops onto one plane, can offset them, extrudes them, and subtracts the inner extrusions
 * from the outer one. WeldingSymbolResult pairs an assembly with a nested scribing map that starts
 * empty and is filled through its read-only property.
 */
using System;
using EntityType = Jalvavel.Graphics.EntityType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using Jalvavel.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using devDept.Eyeshot.Control;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        /// <summary>
        /// Returns null when the part is null, is not an EntityType.Part, or has a negative Id (Id
        /// 0 is accepted). It also returns null when any step throws, because the empty catch
        /// swallows every exception and falls through to the final return. With no profile, or a
        /// profile type other than Profile or Plate, the result is the uncut first solid of the
        /// profile, or null.
        /// </summary>
        static Solid GetRealSolid(PartGraphics part)
        {
            if (part != null && part.Type == EntityType.Part&&part.Id>-1)
            {
                try
                {
                    Solid curSolid = null;

                    // The deformed fast profile is preferred, and the plain fast profile is used
                    // only when the deformed one is null. The deformation flag below is therefore
                    // read from whichever profile was chosen.
                    var profile = part.FastDeformedPartProfileSolid;
                    if (profile == null)
                        profile = part.FastPartProfileSolid;
                    var profileType = part.GetProfileType();

                    // Stays false when there is no profile at all; in that case curSolid also
                    // stays null, so the flag never matters.
                    var isDeformed = false;
                    if (profile != null)
                    {
                        isDeformed = profile.ItemData.Deformation == DeformationState.Deformed;
                    }

                    // Collections that belong to the other profile type stay null, so the later
                    // null checks skip them. For example, a Plate part never touches outline or
                    // inline solids, and a Profile part never touches break or macro solids.
                    SolidCollectionData outlineSolids = null, inlineSolids = null;
                    SolidCollectionData macroSolids = null, breakSolids = null;
                    SolidCollectionData holeSolids, scribeSolids;
                    // Profile-type parts take the deformed outline and inline collections when the
                    // profile is deformed. They fall back to the plain collections whenever the
                    // deformed ones are null, so a deformed part with no deformed outlines still
                    // gets its plain outlines.
                    if (profileType == ProfileType.Profile)
                    {
                        if (isDeformed)
                        {
                            outlineSolids = part.DeformedOutlineSolids;
                            if (outlineSolids == null)
                            {
                                outlineSolids = part.OutlineSolids;
                            }
                        }
                        else
                        {
                            outlineSolids = part.OutlineSolids;
                        }

                        if (isDeformed)
                        {
                            inlineSolids = part.DeformedInlineSolids;
                            if (inlineSolids == null)
                            {
                                inlineSolids = part.InlineSolids;
                            }
                        }
                        else
                        {
                            inlineSolids = part.InlineSolids;
                        }

                        if (isDeformed)
                        {
                            holeSolids = part.RealHoleSolids;
                            if (holeSolids == null)
                            {
                                holeSolids = part.RealHoleSolids;
                            }
                        }
                        else
                        {
                            holeSolids = part.RealHoleSolids;
                        }

                        if (isDeformed)
                        {
                            scribeSolids = part.RealMarkingSolids;
                            if (scribeSolids == null)
                            {
                                scribeSolids = part.RealMarkingSolids;
                            }
                        }
                        else
                        {
                            scribeSolids = part.RealMarkingSolids;
                        }
                    }
                    else if (profileType == ProfileType.Plate)
                    {
                        // Plate parts have no deformed variants here: break and macro solids are
                        // read directly, whatever the deformation state.
                        breakSolids = part.BreakSolids;
                        macroSolids = part.MacroSolids;
                        holeSolids = part.RealHoleSolids;
                        scribeSolids = part.RealMarkingSolids;
                    }

                    if (profile != null)
                    {
                        if (profile.Solid != null)
                        {
                            // The profile solid is turned into 3D solids at the global graphic
                            // tolerance, and only the first one becomes the body that gets cut. An
                            // empty or null result leaves curSolid null, so nothing below runs and
                            // null is returned.
                            var solids = profile.Solid.GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                            if (solids != null && solids.Count > 0)
                            {
                                curSolid = solids[0];
                            }
                            // From here curSolid is replaced step by step, and each operation
                            // works on the previous result. Order matters: outline solids come
                            // before inline solids, and break solids come before macro solids.
                            if (curSolid != null)
                            {
                                if (profileType == ProfileType.Profile)
                                {
                                    if (outlineSolids != null)
                                    {
                                        if (outlineSolids.Solids != null)
                                        {
                                            if (outlineSolids.Solids.Count > 0)
                                            {
                                                // createdSolids3d stores window intersection results
                                                // in the order they are met. createdSolids stores
                                                // every pierced solid seen so far. The count of
                                                // createdSolids indexes createdSolids3d, which pairs
                                                // the nth pierced solid with the nth window result.
                                                var createdSolids = new List<Entity>();
                                                var createdSolids3d = new List<Solid>();
                                                // Only entries that have both a solid and element
                                                // data, and whose solid is an ExtrudedSolid, take
                                                // part; any other entry is skipped without notice.
                                                foreach (var so in outlineSolids.Solids)
                                                {
                                                    if (so.Solid != null)
                                                    {
                                                        if (so.ElementData != null)
                                                        {
                                                            var ss = so.Solid;

                                                            if (ss is ExtrudedSolid)
                                                            {
                                                                // The extruded feature is converted into its own 3D
                                                                // solids at the same tolerance, and each of them is
                                                                // applied to the body separately, in list order.
                                                                var ro =
                                                                    ((PrimitiveSolid) (ExtrudedSolid) ss).GetSolids3D(
                                                                        ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                if (ro != null && ro.Count > 0)
                                                                {
                                                                    foreach (var r in ro)
                                                                    {
                                                                        Solid solidBySolid = null;

                                                                        // A window solid is intersected with the current
                                                                        // body. The result is always appended for later
                                                                        // pairing, even when it is null, but it replaces the
                                                                        // body only when the part is not deformed.
                                                                        if (so.ElementData.Subtype ==
                                                                            ElementSubtype.Window)
                                                                        {
                                                                            solidBySolid =
                                                                                EyeshotHelper.GetSolidByIntersection(
                                                                                    curSolid, r, false);

                                                                            createdSolids3d.Add(solidBySolid);
                                                                        }
                                                                        else if (so.ElementData.Subtype ==
                                                                                 ElementSubtype.Pierced)
                                                                        {
                                                                            // When not deformed, the pierced solid itself
                                                                            // becomes the body. When deformed, the body, the
                                                                            // window result at the same ordinal and this pierced
                                                                            // solid are combined through
                                                                            // GetSolidByRemoveDifference. Example: with window
                                                                            // results [I0, I1], the first pierced solid uses I0
                                                                            // and the second uses I1. A third pierced solid
                                                                            // finds doneCount 2, which is not below 2, so
                                                                            // solidBySolid stays null and the body is unchanged.
                                                                            if (!isDeformed)
                                                                            {
                                                                                solidBySolid = r;
                                                                            }
                                                                            else if (createdSolids3d.Count > 0)
                                                                            {
                                                                                // Read before this pierced solid is added below, so
                                                                                // the first pierced solid sees 0 and picks the first
                                                                                // window result.
                                                                                var doneCount = createdSolids.Count;
                                                                                if (doneCount < createdSolids3d.Count)
                                                                                {
                                                                                    var autoSolidBySolid = createdSolids3d[
                                                                                        doneCount];
                                                                                    solidBySolid =
                                                                                        EyeshotHelper
                                                                                            .GetSolidByRemoveDifference(
                                                                                                curSolid,
                                                                                                autoSolidBySolid,
                                                                                                r, false);
                                                                                }
                                                                            }

                                                                            // Counted whether or not a combination happened, so
                                                                            // the pairing ordinal moves on once per pierced
                                                                            // solid, not once per successful operation.
                                                                            createdSolids.Add(r);
                                                                        }

                                                                        // Subtypes other than Window and Pierced leave
                                                                        // solidBySolid null, and so do failed operations; in
                                                                        // both cases the current body is kept.
                                                                        if (solidBySolid != null)
                                                                        {
                                                                            // For a deformed part, window results are only
                                                                            // staged for the pierced pairing above and are never
                                                                            // put into the body directly.
                                                                            if (!isDeformed ||
                                                                                so.ElementData.Subtype !=
                                                                                ElementSubtype.Window)
                                                                            {
                                                                                curSolid = solidBySolid;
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

                                    // Inline solids are subtracted one at a time after all outline
                                    // handling. A null subtraction result keeps the previous body
                                    // rather than clearing it, so a failed cut is skipped, not
                                    // fatal.
                                    if (inlineSolids != null)
                                    {
                                        if (inlineSolids.Solids != null)
                                        {
                                            if (inlineSolids.Solids.Count > 0)
                                            {
                                                foreach (var so in inlineSolids.Solids)
                                                {
                                                    if (so.Solid != null)
                                                    {
                                                        if (so.ElementData != null)
                                                        {
                                                            var ss = so.Solid;

                                                            if (ss is ExtrudedSolid)
                                                            {
                                                                var ro =
                                                                    ((PrimitiveSolid) (ExtrudedSolid) ss).GetSolids3D(
                                                                        ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                if (ro != null && ro.Count > 0)
                                                                {
                                                                    foreach (var r in ro)
                                                                    {
                                                                        var solidSub =
                                                                            EyeshotHelper.GetSolidByRemove(
                                                                                curSolid, r, false);
                                                                        if (solidSub != null)
                                                                        {
                                                                            curSolid = solidSub;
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
                                else if (profileType == ProfileType.Plate)
                                {
                                    // Plate parts subtract break solids first and then macro
                                    // solids. Both passes use the same skip rules and the same
                                    // handling of null results as the inline pass.
                                    if (breakSolids != null)
                                    {
                                        if (breakSolids.Solids != null)
                                        {
                                            if (breakSolids.Solids.Count > 0)
                                            {
                                                foreach (var so in breakSolids.Solids)
                                                {
                                                    if (so.Solid != null)
                                                    {
                                                        if (so.ElementData != null)
                                                        {
                                                            var ss = so.Solid;

                                                            if (ss is ExtrudedSolid)
                                                            {
                                                                var ro =
                                                                    ((PrimitiveSolid) (ExtrudedSolid) ss).GetSolids3D(
                                                                        ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                if (ro != null && ro.Count > 0)
                                                                {
                                                                    foreach (var r in ro)
                                                                    {
                                                                        var solidSub =
                                                                            EyeshotHelper.GetSolidByRemove(
                                                                                curSolid, r, false);
                                                                        if (solidSub != null)
                                                                        {
                                                                            curSolid = solidSub;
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

                                    // Macro subtractions act on the body already cut by every
                                    // break solid.
                                    if (macroSolids != null)
                                    {
                                        if (macroSolids.Solids != null)
                                        {
                                            if (macroSolids.Solids.Count > 0)
                                            {
                                                foreach (var so in macroSolids.Solids)
                                                {
                                                    if (so.Solid != null)
                                                    {
                                                        if (so.ElementData != null)
                                                        {
                                                            var ss = so.Solid;

                                                            if (ss is ExtrudedSolid)
                                                            {
                                                                var ro =
                                                                    ((PrimitiveSolid) (ExtrudedSolid) ss).GetSolids3D(
                                                                        ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                if (ro != null && ro.Count > 0)
                                                                {
                                                                    foreach (var r in ro)
                                                                    {
                                                                        var solidSub =
                                                                            EyeshotHelper.GetSolidByRemove(
                                                                                curSolid, r, false);
                                                                        if (solidSub != null)
                                                                        {
                                                                            curSolid = solidSub;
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
                        }
                    }

                    // Null here means the profile, its solid, or its conversion to 3D solids was
                    // missing or empty.
                    return curSolid;
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null unless the face, its outline with at least one curve, and cs are all
        /// present. The outline and each inline are worked on through their Clone results, which
        /// are then polygonized and projected. A zero or negative roundOut skips all offsetting.
        /// </summary>
        static Solid GetCutouts(ValvoNia.Cad.Geometry.Geometry3D.Face3D face, CoordinateSystem3D cs, double roundOut = 0.0)
        {
            if (face != null)
            {
                if (face.Outline != null)
                {
                    if (face.Outline.Curves != null)
                    {
                        if (face.Outline.Curves.Count > 0)
                        {
                            if (cs != null)
                            {
                                var fCopy = (Path3D) face.Outline.Clone();
                                // Each loop is polygonized at the global tolerance and then
                                // projected onto the plane through cs.Origin with normal cs.AxisZ.
                                // This puts the outer and inner loops in one plane before
                                // extrusion.
                                fCopy.Polygonize(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                fCopy.ProjectTo(new PlanarSurface(cs.Origin, cs.AxisZ));
                                var mainCurve = fCopy.ToCompositeCurve();

                                ((Entity) mainCurve).Regen(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                // The outer loop is offset by -roundOut, and each inner loop below
                                // by +roundOut, so the two kinds move in opposite directions by
                                // the same amount. For example, roundOut 0.5 offsets the outline
                                // by -0.5 and every inline by +0.5. Only the first offset result
                                // is used, and only when it is a CompositeCurve; otherwise the
                                // unoffset curve is kept.
                                if (roundOut > 0.0)
                                {
                                    var subRound = mainCurve
                                        .Offset(-1 * roundOut, cs.AxisZ.ToVector3D(), ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance, true)
                                        .FirstOrDefault();
                                    if (subRound is CompositeCurve)
                                        mainCurve = (CompositeCurve) subRound;
                                }


                                var inCurves = new List<CompositeCurve>();
                                // Inner loops with a null or empty curve list are skipped. Every
                                // other inner loop goes through the same clone, polygonize,
                                // project and optional offset steps as the outline.
                                if (face.Inlines != null)
                                {
                                    if (face.Inlines.Count > 0)
                                    {
                                        foreach (var iL in face.Inlines)
                                        {
                                            if (iL.Curves != null)
                                            {
                                                if (iL.Curves.Count > 0)
                                                {
                                                    var fCopyIn = (Path3D) iL.Clone();
                                                    fCopyIn.Polygonize(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                    fCopyIn.ProjectTo(new PlanarSurface(cs.Origin, cs.AxisZ));
                                                    var inCurve = fCopyIn.ToCompositeCurve();
                                                    if (roundOut > 0.0)
                                                    {
                                                        var subRound = inCurve.Offset(roundOut,
                                                                cs.AxisZ.ToVector3D(),
                                                                ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance, true)
                                                            .FirstOrDefault();

                                                        if (subRound is CompositeCurve)
                                                            inCurve = (CompositeCurve) subRound;
                                                    }

                                                    inCurves.Add(inCurve);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The outline is extruded by cs.AxisZ times -10, which means ten
                                // times the axis vector pointing against AxisZ from the projection
                                // plane. A null extrusion makes the method return null.
                                var cMainSolid = EyeshotHelper.GetExtrudedSolid(mainCurve,
                                    cs.AxisZ.ToVector3D() * -10,
                                    ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                if (cMainSolid != null)
                                {
                                    if (inCurves != null)
                                    {
                                        if (inCurves.Count > 0)
                                        {
                                            foreach (var iC in inCurves)
                                            {
                                                // Each inner loop is extruded by the same vector and
                                                // subtracted from the outer extrusion, so holes in
                                                // the face become voids in the cutout solid.
                                                var cSolid = EyeshotHelper.GetExtrudedSolid(iC,
                                                    cs.AxisZ.ToVector3D() * -10,
                                                    ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                if (cSolid != null)
                                                {
                                                    cMainSolid = EyeshotHelper.GetSolidByRemove(cMainSolid, cSolid,
                                                        false);
                                                    // A subtraction that returns null ends the loop, and
                                                    // the method then returns null instead of a partly
                                                    // cut solid.
                                                    if (cMainSolid == null)
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }

                                return cMainSolid;
                            }
                        }
                    }
                }
            }

            return null;
        }

        public partial class WeldingSymbolResult
        {
            private Assembly _assembly;
            /// <summary>
            /// Nested map from a string key, to an int key, to a list of plane-and-path pairs. Only
            /// this instance is ever used, because there is no setter; callers add entries through
            /// the Scribings property.
            /// </summary>
            private Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>> _scribings;

            public Assembly Assembly => _assembly;

            public Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>> Scribings => _scribings;

            /// <summary>
            /// Stores the given assembly as passed, null included, and starts with an empty
            /// scribing map, so Scribings is never null.
            /// </summary>
            public WeldingSymbolResult(Assembly assembly)
            {
                _assembly = assembly;
                _scribings = new Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>>();
            }
        }
    }
}
