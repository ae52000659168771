/*
 * Builds the body that scribing works on and checks which faces can be scribed. BuildCutSolid
 * starts from a part's profile solid and runs it through boolean steps with its outline, inline,
 * break and macro solids to get the cut body. CanScribe finds the plane of a face for a profile
 * and decides from the section type and that plane whether the face may be scribed.
 * SimplifyCurveChain projects a list of curves onto a face plane and folds degenerate,
 * backtracking or same-direction neighbours into fewer segments. The three methods are static and
 * share no state; they read only their arguments and global settings such as the graphic tolerance
 * and Param.IntenalFaceManagement.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using ExtrudedSolid = Jalvavel.Graphics.Solids.ExtrudedSolid;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        #region méthodes privées




        /// <summary>
        /// Builds the cut body of a part by boolean steps on its first 3D solid. A profile takes
        /// its outline pieces first and then has its inline pieces removed. Any other profile type
        /// has its break pieces removed and then its macro pieces. The order matters, because each
        /// step works on the result of the step before it.
        /// </summary>
        private static Solid BuildCutSolid(PartGraphics partGraphics)
        {
            // Returns null unless this is a Part entity with a non-negative Id. Any exception
            // thrown while building is logged and then swallowed by the catch, so callers get null
            // and never an error.
            if (partGraphics != null && partGraphics.Type == EntityType.Part && partGraphics.Id > -1)
            {
                // The boolean helpers and the conversion to 3D solids can throw on bad geometry,
                // so the whole build sits inside this try.
                try
                {
                    // This is the working solid: each boolean step that succeeds replaces it, and
                    // its last value is what is returned.
                    Solid solidPanel = null;

                    // The deformed profile solid wins, and the plain one is used only when no
                    // deformed solid exists. As a result, the deformed flag below follows the data
                    // actually picked, not the part as a whole.
                    SolidData data = partGraphics.FastDeformedPartProfileSolid;
                    if (data == null)
                        data = partGraphics.FastPartProfileSolid;

                    // The profile type picks which families of cutting solids apply: outline and
                    // inline for a profile, break and macro for anything else.
                    var type = partGraphics.GetProfileType();
                    // When no profile solid exists at all, deformed stays false. The method then
                    // returns null anyway, because the build below needs data.
                    var deformed = false;
                    if (data != null)
                        deformed = data.ItemData.Deformation == DeformationState.Deformed;

                    // Only the two collections for the chosen profile type are filled. The other
                    // two stay null and their loops are skipped.
                    SolidCollectionData outLine = null,
                                        inLine = null,
                                        breakSolids = null,
                                        macroSolids = null;

                    if (type == ValvoNia.Cad.Cam3D.ProfileType.Profile)
                    {
                        // A deformed profile uses the deformed outline solids, and falls back to
                        // the plain outline when none were computed.
                        if (deformed)
                        {
                            outLine = partGraphics.DeformedOutlineSolids;
                            if (outLine == null)
                                outLine = partGraphics.OutlineSolids;
                        }
                        else
                        {
                            outLine = partGraphics.OutlineSolids;
                        }
                        // The inline solids are chosen in the same way, with the same fallback to
                        // the plain collection when the deformed one is null.
                        if (deformed)
                        {
                            inLine = partGraphics.DeformedInlineSolids;
                            if (inLine == null)
                                inLine = partGraphics.InlineSolids;
                        }
                        else
                        {
                            inLine = partGraphics.InlineSolids;
                        }
                    }
                    else
                    {
                        // Break and macro solids have no deformed variant, so they are read the
                        // same way whether the part is deformed or not.
                        breakSolids = partGraphics.BreakSolids;
                        macroSolids = partGraphics.MacroSolids;
                    }

                    //remplissage de la part.solid résultante
                    if (data != null && data.Solid != null)
                    {
                        // Only the first solid from the conversion is kept as the base panel. If
                        // the conversion yields nothing, solidPanel stays null and the method
                        // returns null without any boolean step.
                        var solids = data.Solid.GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                        if (solids != null && solids.Count > 0)
                        {
                            solidPanel = solids[0];
                        }

                        if (solidPanel != null)
                        {

                            // A profile first shapes the panel with its outline pieces, and only
                            // then cuts its inline pieces out of the result.
                            if (type == ValvoNia.Cad.Cam3D.ProfileType.Profile)
                            {
                                //profile

                                if (outLine != null)
                                {
                                    // An empty outline collection leaves the panel as it is, and
                                    // the inline step still runs.
                                    if (outLine.Solids != null && outLine.Solids.Count > 0)
                                    {
                                        // bradavanPreviouslyAdded records each VIFOLD piece seen
                                        // so far. Its count is the index of the FOLD result that
                                        // pairs with the next VIFOLD piece.
                                        var  bradavanPreviouslyAdded = new List<Entity>();
                                        // cloneSolids holds the FOLD intersection results in the
                                        // order they were made. The deformed VIFOLD branch reads
                                        // them back by index.
                                        var cloneSolids = new List<Solid>();
                                        foreach (var outSolidData in outLine.Solids)
                                        {
                                            // Entries with no solid or no ElementData are skipped,
                                            // since the subtype in ElementData picks the
                                            // operation.
                                            if (outSolidData.Solid != null && outSolidData.ElementData != null)
                                            {
                                                var outSolid = outSolidData.Solid;
                                                // Only extruded solids are used. An outline entry of
                                                // any other solid type is ignored without a message.
                                                if (outSolid is ExtrudedSolid)
                                                {
                                                    // One extruded entry can give several 3D solids, and
                                                    // each is applied in turn against the current panel.
                                                    var solids2 = ((ExtrudedSolid)outSolid).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                    if (solids2 != null && solids2.Count > 0)
                                                    {
                                                        foreach (var solid2 in solids2)
                                                        {
                                                            Solid tmp = null;

                                                            // FOLD intersects the current panel with the piece.
                                                            // The result is always stored in cloneSolids, even
                                                            // when it is null, so the indexes stay aligned with
                                                            // later VIFOLD pieces.
                                                            if (outSolidData.ElementData.Subtype == ElementSubtype.FOLD)
                                                            {
                                                                tmp = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByIntersection(solidPanel, solid2, false);
                                                                cloneSolids.Add(tmp);
                                                            }
                                                            else if (outSolidData.ElementData.Subtype == ElementSubtype.VIFOLD)
                                                            {
                                                                // When the part is not deformed, a VIFOLD piece is
                                                                // used as it is and does not depend on any FOLD
                                                                // result.
                                                                if (!deformed)
                                                                {
                                                                    tmp = solid2;
                                                                }
                                                                else
                                                                {
                                                                    // When deformed, the nth VIFOLD piece is paired with
                                                                    // the nth stored FOLD result by position. For
                                                                    // example, after two FOLD pieces and one VIFOLD, the
                                                                    // next VIFOLD uses idx 1, which is the second FOLD
                                                                    // result. With no matching FOLD result, tmp stays
                                                                    // null and the panel is unchanged.
                                                                    if (cloneSolids.Count > 0)
                                                                    {
                                                                        var idx = bradavanPreviouslyAdded.Count;
                                                                        if (idx < cloneSolids.Count)
                                                                        {
                                                                            var prev = cloneSolids[idx];
                                                                            tmp = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemoveDifference(solidPanel, prev, solid2, false);
                                                                        }
                                                                    }
                                                                }
                                                                // The piece is counted whether or not a result was
                                                                // made, so the pairing index moves on for every
                                                                // VIFOLD piece.
                                                                bradavanPreviouslyAdded.Add(solid2);
                                                            }

                                                            // A null result from a boolean step is skipped, and
                                                            // the panel keeps its previous shape.
                                                            if (tmp != null)
                                                            {
                                                                // When not deformed, every non-null result replaces
                                                                // the panel. When deformed, a FOLD result is only
                                                                // kept in cloneSolids for the VIFOLD step and does
                                                                // not replace the panel. The deformed check inside
                                                                // the brackets repeats the outer condition and adds
                                                                // nothing.
                                                                if (!deformed || (deformed && outSolidData.ElementData.Subtype != ElementSubtype.FOLD))
                                                                    solidPanel = tmp;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Inline pieces are cut from whatever the outline step left, which
                                // may still be the base panel.
                                if (inLine != null)
                                {
                                    if (inLine.Solids != null && inLine.Solids.Count > 0)
                                    {
                                        foreach (var inSolidData in inLine.Solids)
                                        {
                                            // As in the outline step, entries need both a solid
                                            // and ElementData, though the subtype is not read
                                            // here.
                                            if (inSolidData.Solid != null && inSolidData.ElementData != null)
                                            {
                                                var solidIn = inSolidData.Solid;
                                                if (solidIn is ExtrudedSolid)
                                                {
                                                    var solids2 = ((ExtrudedSolid)solidIn).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                    if (solids2 != null && solids2.Count > 0)
                                                    {
                                                        foreach (var solid2 in solids2)
                                                        {
                                                            // Each inline piece is removed from the current
                                                            // panel. A failed removal returns null and leaves
                                                            // the panel as it was.
                                                            var tmp = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solidPanel, solid2, false);

                                                            if (tmp != null)
                                                                solidPanel = tmp;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //part
                                if (breakSolids != null)
                                {
                                    // Break pieces are removed one by one from the base panel,
                                    // under the same skip rules as the inline pieces.
                                    if (breakSolids.Solids != null && breakSolids.Solids.Count > 0)
                                    {
                                        foreach (var inSolidData in breakSolids.Solids)
                                        {
                                            if (inSolidData.Solid != null && inSolidData.ElementData != null)
                                            {
                                                var solidIn = inSolidData.Solid;
                                                if (solidIn is ExtrudedSolid)
                                                {
                                                    var solids2 = ((ExtrudedSolid)solidIn).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                    if (solids2 != null && solids2.Count > 0)
                                                    {
                                                        foreach (var solid2 in solids2)
                                                        {
                                                            // A null removal result leaves the panel unchanged,
                                                            // so one failing piece does not stop the others.
                                                            var tmp = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solidPanel, solid2, false);

                                                            if (tmp != null)
                                                                solidPanel = tmp;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Macro pieces are removed after all the break pieces, working on
                                // the panel those removals left.
                                if (macroSolids != null)
                                {
                                    if (macroSolids.Solids != null && macroSolids.Solids.Count > 0)
                                    {
                                        foreach (var inSolidData in macroSolids.Solids)
                                        {
                                            if (inSolidData.Solid != null && inSolidData.ElementData != null)
                                            {
                                                var solidIn = inSolidData.Solid;
                                                if (solidIn is ExtrudedSolid)
                                                {
                                                    var solids2 = ((ExtrudedSolid)solidIn).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                    if (solids2 != null && solids2.Count > 0)
                                                    {
                                                        foreach (var solid2 in solids2)
                                                        {
                                                            // Each macro piece is removed in the same way, and
                                                            // the last successful result stays in solidPanel.
                                                            var tmp = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solidPanel, solid2, false);

                                                            if (tmp != null)
                                                                solidPanel = tmp;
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

                    // The result can still be null when the profile data has no solid or converts
                    // to no 3D solid.
                    return solidPanel;
                }
                catch (Exception ex)
                {
                    // The exception is only logged. The code then leaves the if block and reaches
                    // the final return of null.
                    ValvoNia.Base.Log.WriteLog(ex, "In BuildCutSolid", string.Empty, false);
                }
            }

            // This is reached for a null, non-part or negative-id input and after any caught
            // exception.
            return null;
        }

        #endregion

        /// <summary>
        /// Returns whether a face of a profile may be scribed and gives its plane through the out
        /// parameter. The plane is set before the type check, so callers get it even when the
        /// answer is false.
        /// </summary>
        public static bool CanScribe(out PartPlane plane, Face3D face, Profile profile, bool isDeformed = false, PartDeformation def = null)
        {
            // Face and profile are required. A deformation is required only when isDeformed is
            // true, and def is passed on whatever its value.
            if (face == null)
                throw new ArgumentNullException("face");
            if (profile == null)
                throw new ArgumentNullException("profile");
            if (isDeformed)
            {
                if (def == null)
                    throw new ArgumentNullException("def");
            }
            // The plane is worked out from the face and the profile, taking the deformation into
            // account when isDeformed is set.
            plane = Cam3DHelper.GetPlane(face, profile, isDeformed, def);

            var type = profile.Type;
            // The two ranges rely on the order of SectionType: every value from PANEL to
            // PROFIL_PANEL, and from PROFIL to PROFIL_OTHER, counts as scribable. Every other
            // section type returns false.
            if ((type >= SectionType.PANEL && type <= SectionType.PROFIL_PANEL)
                || (type >= SectionType.PROFIL && type <= SectionType.PROFIL_OTHER))
            {
                switch (plane)
                {
                    // The four signed XY and XZ planes can always be scribed for these section
                    // types.
                    case PartPlane.XY_P:
                    case PartPlane.XY_M:
                    case PartPlane.XZ_P:
                    case PartPlane.XZ_M:
                        {
                            return true;
                        }
                    // The X and Y planes are scribable only when the global internal face setting
                    // is on.
                    case PartPlane.X:
                    case PartPlane.Y:
                        {
                            return Param.IntenalFaceManagement;
                        }
                }
            }

            // Any plane not listed above, or any other section type, cannot be scribed.
            return false;
        }

        /// <summary>
        /// Meilleure cyclage des points
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="bradavanWrappedPoints"></param>
        private static void SimplifyCurveChain(Face3D plane, List<ICurve3D> bradavanWrappedPoints)
        {
            // A null or empty list counts as a missing argument and throws ArgumentNullException
            // in both cases.
            if (plane == null)
                throw new ArgumentNullException("plane");
            if (bradavanWrappedPoints == null || bradavanWrappedPoints.Count == 0)
                throw new ArgumentNullException("bradavanWrappedPoints");

            // Every curve end is projected onto this plane, so the result is a flat chain of
            // straight segments.
            var tmpPlane = plane.GetPlane(true);
            // Walking backwards means the curve at curveIndex + 1 has already been projected and
            // rebuilt as a segment. Removing the current or the next entry therefore never shifts
            // an index still to be visited.
            for (var curveIndex = bradavanWrappedPoints.Count - 1; curveIndex >= 0; curveIndex--)
            {
                var crv = bradavanWrappedPoints[curveIndex];
                var p1 = crv.StartPoint.ProjectTo(tmpPlane);
                var p2 = crv.EndPoint.ProjectTo(tmpPlane);

                // A curve whose ends fall on the same point after projection has no length and is
                // dropped in the else branch.
                if (p1 != p2)
                {
                    //p1 -> p2
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        // When the current segment is the exact reverse of the next one, only the
                        // current one is removed, so the chain keeps a single copy of that edge.
                        if (p1 == bradavanWrappedPoints[curveIndex + 1].EndPoint && p2 == bradavanWrappedPoints[curveIndex + 1].StartPoint)
                        {
                            bradavanWrappedPoints.RemoveAt(curveIndex);
                            continue;
                        }
                    }

                    //p1 -> p2 (p2curve+1 -> p2curve)
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        // When the next segment ends where this one starts and points the same
                        // way, the two join into one segment. For example, next (0,0)→(1,0) and
                        // current (1,0)→(3,0) become (0,0)→(3,0) at curveIndex.
                        if (p1 == bradavanWrappedPoints[curveIndex + 1].EndPoint)
                        {
                            if (Vector3D.AreCoincident(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                //optimise le cyclage (p1 -> p2) p1(curve + 1) -> p2(curve)
                                bradavanWrappedPoints[curveIndex] = new Segment3D(bradavanWrappedPoints[curveIndex + 1].StartPoint, p2);
                                bradavanWrappedPoints.RemoveAt(curveIndex + 1);
                                continue;
                            }
                        }
                    }
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        if (p1 == bradavanWrappedPoints[curveIndex + 1].EndPoint)
                        {
                            // When the current segment starts at the next one's end but runs back
                            // along it, it only retraces that edge and is removed.
                            if (Vector3D.AreOpposite(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                bradavanWrappedPoints.RemoveAt(curveIndex);

                                continue;
                            }
                        }
                    }

                    //p2 -> p1
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        // When both segments start at the same point and run in opposite
                        // directions, they form one straight span. It is rebuilt from the next
                        // segment's end to this one's end, and the next entry is removed.
                        if (p1 == bradavanWrappedPoints[curveIndex + 1].StartPoint)
                        {
                            if (Vector3D.AreOpposite(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                bradavanWrappedPoints[curveIndex] = new Segment3D(bradavanWrappedPoints[curveIndex + 1].EndPoint, p2);
                                bradavanWrappedPoints.RemoveAt(curveIndex + 1);
                                continue;
                            }
                        }
                    }


                    //p2 -> p1 (p2curve+1 -> p2curve)
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        // When the next segment starts where this one ends and points the same
                        // way, the two join into one segment from p1 to the next segment's end.
                        if (p2 == bradavanWrappedPoints[curveIndex + 1].StartPoint)
                        {
                            if (Vector3D.AreCoincident(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                bradavanWrappedPoints[curveIndex] = new Segment3D(p1, bradavanWrappedPoints[curveIndex + 1].EndPoint);
                                bradavanWrappedPoints.RemoveAt(curveIndex + 1);
                                continue;
                            }
                        }
                    }
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        if (p2 == bradavanWrappedPoints[curveIndex + 1].StartPoint)
                        {
                            // When the next segment starts at p2 but heads back towards p1, the
                            // current one is removed.
                            if (Vector3D.AreOpposite(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                bradavanWrappedPoints.RemoveAt(curveIndex);
                                continue;
                            }
                        }
                    }
                    if (curveIndex < bradavanWrappedPoints.Count - 1)
                    {
                        if (p2 == bradavanWrappedPoints[curveIndex + 1].EndPoint)
                        {
                            // When both end at p2 from opposite sides, they are replaced by one
                            // segment from p1 to the next segment's start.
                            if (Vector3D.AreOpposite(new Vector3D(bradavanWrappedPoints[curveIndex + 1].EndPoint - bradavanWrappedPoints[curveIndex + 1].StartPoint), new Vector3D(p2 - p1), 0.001))
                            {
                                bradavanWrappedPoints[curveIndex] = new Segment3D(p1, bradavanWrappedPoints[curveIndex + 1].StartPoint);
                                bradavanWrappedPoints.RemoveAt(curveIndex + 1);
                                continue;
                            }
                        }
                    }


                    // With no merge or removal, the curve is still replaced by its projected
                    // straight segment, so every entry left is a Segment3D on the plane, even
                    // where the input was a curve.
                    bradavanWrappedPoints[curveIndex] = new Segment3D(p1, p2);
                }
                else
                {
                    // The degenerate entry is removed. The chain then has one less entry, and the
                    // previous index is compared with what is now at curveIndex.
                    bradavanWrappedPoints.RemoveAt(curveIndex);

                    continue;
                }
            }

        }



    }
}
