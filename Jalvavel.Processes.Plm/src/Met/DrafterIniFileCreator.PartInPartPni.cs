/*
 * Two tasks are handled here: finding nest rows whose piece needs a part-in-part ini file on a
 * licensed workstation, and replacing a part's milling toolings with hole toolings plus engraving
 * scribings. PartInPartPni walks distinct workstation IDs, sets WsId, and runs the license check.
 * It then sets _nestdet_Row for each distinct piece before calling IsPnipart and
 * CreateIniPnipartFailed, so these calls depend on that shared state.
 * AssignHolesAndScribingPositions sorts each milling path into circle, slot or rounded rectangle
 * and swaps it for a round, slot or obround hole. AssignScribingPositions then adds scribings for
 * round holes and removes slot holes on the top plane.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Processes.Plm.Met
{
public partial class DrafterIniFileCreator
{
    #region PNIPART License
    
    /// <summary>
    /// Returns false at the first failed ini creation and true otherwise, including for an empty
    /// list; WsId and _nestdet_Row keep the values from the last row visited.
    /// </summary>
    private bool PartInPartPni(List<Nestdet_Row> parts)
    {
        foreach (int wsId in parts.Select(part => part.WS_ID.ToInt32()).Distinct())
        {
            // WsId is assigned before the license check and stays set for the piece loop; a
            // workstation that fails the check has all its pieces skipped.
            this.WsId = wsId;
            if (!this.IsPnipartLicensed(null))
                continue;

            // Pieces are made distinct per workstation, so rows (ws 1, piece 5), (ws 1, piece 5),
            // (ws 2, piece 5) visit piece 5 once under ws 1 and once under ws 2.
            foreach (int pceId in parts.Where(part => part.WS_ID.ToInt32() == wsId).Select(part => part.PCE_ID.ToInt32()).Distinct())
            {
                // IsPnipart and CreateIniPnipartFailed read _nestdet_Row, so it is set to the first row of
                // this piece on this workstation before they run.
                this._nestdet_Row = parts.FirstOrDefault(part => part.PCE_ID.ToInt32() == pceId && part.WS_ID.ToInt32() == wsId);
                // Short-circuiting means CreateIniPnipartFailed runs only when a row was found and
                // IsPnipart returns true.
                if (this._nestdet_Row != null &&
                    this.IsPnipart() &&
                    this.CreateIniPnipartFailed(false))
                {
                    // Later pieces and workstations are not processed once one creation fails.
                    return false;
                }
            }
        }
        
        return true;
    }
    
    #endregion PNIPART License

    private void AssignHolesAndScribingPositions(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
    {
        var tollings = part.GetToolings();

        // The conversion runs only when millings exist and either the part is not a planar
        // assembly or the milling step for the current WsId is below 0.01, so the result depends
        // on which workstation was last assigned.
        if (tollings.Millings != null && (!this.IsPlanarAssembly() || this._wsParamGetter.GetMillingStep(this.WsId) < 0.01))
        {
            // Pairs of original milling and replacement hole are collected here and applied only
            // after the enumeration of Millings has finished.
            var newHolesPlasma = new List<Tuple<Core.Cad.Cam3D.Toolings.PartTooling, Core.Cad.Cam3D.Toolings.PartTooling>>();
            // Holds millings whose path matched none of the three shapes; each is added to the
            // part's toolings at the end.
            List<Core.Cad.Cam3D.Toolings.PartTooling> newHoles = new List<Core.Cad.Cam3D.Toolings.PartTooling>();

            foreach (var millingOld in tollings.Millings)
            {
                Core.Cad.Cam3D.Toolings.PartHole newHole = null;
                Core.Cad.Cam3D.PartPlane plane;
                Core.Cad.Cam3D.Toolings.PartMilling milling = millingOld;
                Core.Cad.Geometry.Geometry3D.PlanarSurface planeSurface;
                Core.Cad.Geometry.Geometry3D.Path3D pathConverted;

                plane = milling.Plane;
                planeSurface = Cam3DHelper.GetPlane(plane);
                // Multi-arcs are flattened with tolerance 0.0001 before the shape tests, and the
                // circle test then uses the tighter 1e-06.
                pathConverted = Cam3DHelper.GetWithoutMultiArcs(milling.Path, Cam3DHelper.GetPlane(milling.Plane), null, 0.0001);
                newHole = null;

                // If the path counts as a circle but its first curve is not a Circle3D, newHole
                // stays null and the milling is neither converted nor re-added.
                if (pathConverted.IsCircle(1e-06))
                {
                    var tmpCircle = pathConverted.Curves[0] as Core.Cad.Geometry.Geometry3D.Circle3D;
                    if (tmpCircle != null)
                    {
                        // Only buried millings keep their depth on the hole; every other milling
                        // type gets depth 0.
                        newHole = new Core.Cad.Cam3D.Toolings.PartHole
                        {
                            Diameter = tmpCircle.Diameter,
                            Geometry = Core.Cad.Cam3D.PartHoleGeometry.Round,
                            Process = Core.Cad.Cam3D.PartHoleProcess.BurnMill,
                            Depth = (milling.Type == Core.Cad.Cam3D.PartMillingType.Buried) ? milling.Depth : 0,
                            Origin = Core.Cad.Cam3D.ToolingOrigin.MillingPathRuleCalculated
                        };
                        newHole.RefPoints = new Core.Cad.Cam3D.Toolings.PartHoleRefPoints(newHole, plane, Core.Cad.Cam3D.PartHoleReference.CenterPunch, tmpCircle.Center, 0);
                    }
                }
                else if (pathConverted.IsSlot())
                {
                    var curves = pathConverted.GetCurvesByType();
                    // The first two circle-type arcs are the slot ends: the diameter comes from
                    // the first, the length is the distance between the centers, and the reference
                    // point is the midpoint of the line joining them.
                    var cir = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][0];
                    var circ2 = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][1];
                    var center = new Core.Cad.Geometry.Geometry3D.Segment3D(cir.Center, circ2.Center);
                    newHole = new Core.Cad.Cam3D.Toolings.PartHole
                    {
                        Diameter = cir.Diameter,
                        Length = Core.Cad.Geometry.Geometry3D.Point3D.Distance(cir.Center, circ2.Center, 8),
                        Geometry = Core.Cad.Cam3D.PartHoleGeometry.Slot,
                        Process = Core.Cad.Cam3D.PartHoleProcess.BurnMill,
                        Depth = (milling.Type == Core.Cad.Cam3D.PartMillingType.Buried) ? milling.Depth : 0,
                        Origin = Core.Cad.Cam3D.ToolingOrigin.MillingPathRuleCalculated,
                        Angle = Core.Cad.Geometry.Utility.RadiansToDegrees(
                            Core.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(Core.Cad.Geometry.Geometry3D.Vector3D.AxisX, center.Direction, planeSurface.Normal))
                    };
                    newHole.RefPoints = new Core.Cad.Cam3D.Toolings.PartHoleRefPoints(newHole, plane, Core.Cad.Cam3D.PartHoleReference.CenterPunch, center.MidPoint, 0);
                }
                else if (pathConverted.IsRoundedRectangle())
                {
                    var curves = pathConverted.GetCurvesByType();
                    var segments = new List<Core.Cad.Geometry.Geometry3D.ICurve3D>();
                    double diameter = 0;
                    Core.Cad.Geometry.Geometry3D.Segment3D segmentPlasma = null;
                    // GetCurvesByType groups curves by type, so a count of 2 means two curve types
                    // are present. The four corner-arc centers are then joined into a rectangle
                    // and the diameter is taken from the first arc. Otherwise each curve is
                    // replaced by the chord from its start to its end, and the diameter stays 0.
                    if (curves.Count == 2)
                    {
                        var c0 = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][0];
                        var c90 = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][1];
                        var c180 = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][2];
                        var c270 = (Core.Cad.Geometry.Geometry3D.Arc3D)curves[Core.Cad.Geometry.CurveType.Circle][3];
                        segments.Add(new Core.Cad.Geometry.Geometry3D.Segment3D(c0.Center, c90.Center));
                        segments.Add(new Core.Cad.Geometry.Geometry3D.Segment3D(c90.Center, c180.Center));
                        segments.Add(new Core.Cad.Geometry.Geometry3D.Segment3D(c180.Center, c270.Center));
                        segments.Add(new Core.Cad.Geometry.Geometry3D.Segment3D(c270.Center, c0.Center));
                        diameter = c0.Diameter;
                    }
                    else
                    {
                        for (var i = 0; i < pathConverted.Curves.Count; i++)
                            segments.Add(new Core.Cad.Geometry.Geometry3D.Segment3D(pathConverted.Curves[i].StartPoint, pathConverted.Curves[i].EndPoint));
                    }

                    var path = new Core.Cad.Geometry.Geometry3D.Path3D(segments, false);
                    double length = 0;
                    double width = 0;
                    // For a wide bounding box, length is the longer of the first two sides. For a
                    // tall box it is the shorter. Example: sides 10 and 4 give length 10 and width
                    // 4 when wide, but length 4 and width 10 when tall. The side chosen as length
                    // also sets the angle.
                    if (path.BoundingBox.Width >= path.BoundingBox.Height)
                    {
                        if (segments[0].Length < segments[1].Length)
                        {
                            segmentPlasma = (Core.Cad.Geometry.Geometry3D.Segment3D)segments[1];
                            length = segments[1].Length;
                            width = segments[0].Length;
                        }
                        else
                        {
                            segmentPlasma = (Core.Cad.Geometry.Geometry3D.Segment3D)segments[0];
                            length = segments[0].Length;
                            width = segments[1].Length;
                        }
                    }
                    else
                    {
                        if (segments[0].Length > segments[1].Length)
                        {
                            segmentPlasma = (Core.Cad.Geometry.Geometry3D.Segment3D)segments[1];
                            length = segments[1].Length;
                            width = segments[0].Length;
                        }
                        else
                        {
                            segmentPlasma = (Core.Cad.Geometry.Geometry3D.Segment3D)segments[0];
                            length = segments[0].Length;
                            width = segments[1].Length;
                        }
                    }

                    // A zero-length side leaves newHole null, so this milling is neither converted
                    // nor re-added.
                    if (width > 0.0 && length > 0.0)
                    {
                        newHole = new Core.Cad.Cam3D.Toolings.PartHole
                        {
                            Diameter = diameter,
                            Length = length,
                            Width = width,
                            Geometry = Core.Cad.Cam3D.PartHoleGeometry.Obround,
                            Process = Core.Cad.Cam3D.PartHoleProcess.BurnMill,
                            Depth = (milling.Type == Core.Cad.Cam3D.PartMillingType.Buried) ? milling.Depth : 0,
                            Origin = Core.Cad.Cam3D.ToolingOrigin.MillingPathRuleCalculated,
                            Angle = Core.Cad.Geometry.Utility.RadiansToDegrees(
                                Core.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(Core.Cad.Geometry.Geometry3D.Vector3D.AxisX, segmentPlasma.Direction, planeSurface.Normal))
                        };
                        // The reference point is the midpoint of the rebuilt center path, not of
                        // the original milling path.
                        newHole.RefPoints = new Core.Cad.Cam3D.Toolings.PartHoleRefPoints(newHole, plane, Core.Cad.Cam3D.PartHoleReference.CenterPunch, path.MidPoint, 0);
                    }
                }
                else
                    newHoles.Add(milling);

                if (newHole != null)
                    newHolesPlasma.Add(new Tuple<Core.Cad.Cam3D.Toolings.PartTooling, Core.Cad.Cam3D.Toolings.PartTooling>(milling as Core.Cad.Cam3D.Toolings.PartTooling, newHole));
            }

            // Each replacement goes through ConvertTooling with the original milling, instead of
            // removing the milling and adding the hole separately.
            foreach (var tmp in newHolesPlasma)
                part.ConvertTooling(tmp.Item1, tmp.Item2);

            // GetToolings is called again for each milling added here.
            newHoles.ForEach(h => part.GetToolings().Add(h));
        }
    }

    /// <summary>
    /// For every round hole that has a process, the engraving scribings built from the hole are
    /// added to the part, using pointsDistance as the spacing argument. Slot holes on the top plane
    /// are then removed from the toolings.
    /// </summary>
    private void AssignScribingPositions(ValvoNia.Cad.Cam3D.ProjectStructure.Part part, double pointsDistance)
    {
        var holes = part.GetToolings()?.Holes;
        if (holes == null)
            return;

        // The query is lazy and runs during the foreach, while scribings are being added to the
        // toolings.
        var holesForDummies = holes.Where(hole => hole.Geometry == Core.Cad.Cam3D.PartHoleGeometry.Round && hole.Process != Core.Cad.Cam3D.PartHoleProcess.NONE);
        foreach (var hole in holesForDummies)
        {
            // A null or empty result adds nothing for that hole.
            var scribings = Core.Cad.Cam3D.Toolings.PartHole.ConvertPointToScribing(hole, pointsDistance);
            if (scribings != null && scribings.Length > 0)
            {
                foreach (var scribing in scribings)
                {
                    // Process is set before the scribing is added, while Type, Plane and
                    // ProcessQuality are set on the same object just after the Add.
                    scribing.Process = Core.Cad.Cam3D.PartScribingProcess.None;
                    part.GetToolings().Add(scribing);

                    scribing.Type = Core.Cad.Cam3D.PartScribingType.Engrave;
                    scribing.Plane = Core.Cad.Cam3D.PartPlane.Top;
                    scribing.ProcessQuality = Core.Cad.Cam3D.PartScribingProcessQuality.Low;
                }
            }
        }

        // ToList makes the filter run completely before any Remove changes the toolings.
        var planeFluxHoles = holes.Where(hol => hol.Geometry == Core.Cad.Cam3D.PartHoleGeometry.Slot && hol.Plane == Core.Cad.Cam3D.PartPlane.Top).ToList();
        foreach (var planeFluxHole in planeFluxHoles)
            part.GetToolings().Remove(planeFluxHole);
    }

}
}
