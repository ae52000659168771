/*
 * Decides how CAM toolings can be produced for a part: whether its mark name draws on
 * assembly-level data, whether a bend-developed round or slotted flange hole qualifies as a true
 * hole, and whether notch-type or cut holes can be made with the machines and equipment that
 * apply. Hole geometry is rebuilt from a Path3D into a PartHole anchored on the base flange,
 * wrapped in PartHoleProperties, then checked against bendability and workshop parameters. The two
 * validity checks walk the part's scribings, markings, chamfers and holes in a fixed order, and
 * each stage runs only while the result so far allows it.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.PartAction.Actions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// Drafter class to create Brainpart object for SOLROZO CAM.
    /// </summary>
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Returns false when no auto-mark options exist for the part id. Otherwise it returns true
        /// if any checked entry is Assembly, Phase, Job, one of the three assembly comments or
        /// Drawing. With wsParams true it checks only NameAsParam entries whose value is true; with
        /// false it checks every NameOrder entry.
        /// </summary>
        bool NameOrderIsAssembly(NormeLin.Plm.Nestdet.Nestdet_Row pceRow, bool wsParams = false)
        {
            AutoMarkTypeOptions typeParameters;
            // The options are assigned inside the condition, and the && short-circuit keeps the
            // null case from reaching NameAsParam or NameOrder; the row is cast to its base type
            // to reach PCE_ID.
            return (typeParameters = GetAutoMarkTypeOptions(((NormeLin.Plm.Nestdet.Nestdet_Base_Row)pceRow).PCE_ID.ToInt32())) != null && (wsParams ? typeParameters.NameAsParam.Any((SerializableKeyValuePair<MarkNameType, bool> match) => match.Value && (match.Key == MarkNameType.Assembly || match.Key == MarkNameType.Phase || match.Key == MarkNameType.Job || match.Key == MarkNameType.AssemblyComment1 || match.Key == MarkNameType.AssemblyComment2 || match.Key == MarkNameType.AssemblyComment3 || match.Key == MarkNameType.Drawing)) : typeParameters.NameOrder.Any((MarkNameType match) => match == MarkNameType.Assembly || match == MarkNameType.Phase || match == MarkNameType.Job || match == MarkNameType.AssemblyComment1 || match == MarkNameType.AssemblyComment2 || match == MarkNameType.AssemblyComment3 || match == MarkNameType.Drawing));
        }

        /// <summary>
        /// Check if if flange part part is valid for true hole
        /// </summary>
        /// <param name="perceID"></param>
        /// <param name="cadFileName"></param>
        /// <param name="thickness"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        bool TryGetTrueBendHole(int perceID, string cadFileName, double thickness, Path3D path)
        {
            // The slot hole is built before the bendability test, so the path must hold at least
            // two arcs even for parts that turn out not to be bendable.
            PartHoleProperties pT = new PartHoleProperties(GetSlotPartHoleFromPath(path, PartHoleProcess.BendDev, 0.0));
            // A part that is not bendable never qualifies, whatever the workshop parameters say.
            if (!IsBendablePart(perceID, cadFileName))
            {
                return false;
            }
            // The result is true only when the workshop parameters accept this slot hole at the
            // given thickness.
            if (WsParamGetter.IsTrueHoleAllowed(perceID, cadFileName, pT, thickness, isSlotHole: true))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if flange part round hole is valid for true hole
        /// </summary>
        /// <param name="perceID"></param>
        /// <param name="cadFileName"></param>
        /// <param name="thickness"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        bool TryGetFlangeHole(int perceID, string cadFileName, double thickness, Path3D path)
        {
            // Null means the path does not start with a circle, and the method then answers false
            // without consulting bendability or parameters.
            PartHole pH = GetPartHoleFromPath(path, PartHoleProcess.BendDev, 0.0);
            if (pH != null)
            {
                PartHoleProperties pT = new PartHoleProperties(pH);
                if (IsBendablePart(perceID, cadFileName) && WsParamGetter.IsTrueHoleAllowed(perceID, cadFileName, pT, thickness, isSlotHole: true))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets a round part hole from a circle path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="process"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        static PartHole GetPartHoleFromPath(Path3D path, PartHoleProcess process, double depth)
        {
            // Only the first curve is inspected, so the path must contain at least one curve and
            // any later curves are ignored.
            if (!(path.Curves[0] is Circle3D circle))
            {
                return null;
            }
            PartHole partHole = new PartHole
            {
                Diameter = circle.Diameter,
                Geometry = PartHoleGeometry.Round,
                Process = process,
                Depth = depth,
                Origin = ToolingOrigin.FirstCAD,
            };
            // The reference point is the circle centre on the base flange, so the hole is located
            // by its centre.
            partHole.RefPoints = new PartHoleRefPoints(partHole, PartPlane.BaseFlange, PartHoleReference.Origine, circle.Center, 0.0);
            return partHole;
        }

        /// <summary>
        /// Gets a slotted part hole from a path made of two arcs
        /// </summary>
        /// <param name="path"></param>
        /// <param name="process"></param>
        /// <param name="depth"></param>
        /// <returns></returns>
        static PartHole GetSlotPartHoleFromPath(Path3D path, PartHoleProcess process, double depth)
        {
            // The Arc entry must exist and hold at least two arcs; only the first two are used and
            // any segments are ignored.
            Dictionary<CurveType, List<ICurve3D>> curvesByType = path.GetCurvesByType();
            Arc3D arc3D = (Arc3D)curvesByType[CurveType.Arc][0];
            Arc3D arc3D2 = (Arc3D)curvesByType[CurveType.Arc][1];
            // The centre-to-centre segment sets the slot's length, angle and reference point.
            Segment3D segment3D = new Segment3D(arc3D.Center, arc3D2.Center);
            PartHole partHole = new PartHole
            {
                Diameter = arc3D.Diameter,
                Length = Point3D.Distance(arc3D.Center, arc3D2.Center, 8),
                Geometry = PartHoleGeometry._long,
                Process = process,
                Depth = depth,
                Origin = ToolingOrigin.FirstCAD,
            };
            PlanarSurface plane = Cam3DHelper.GetPlane(PartPlane.BaseFlange);
            // The angle runs from the X axis to the slot direction about the base flange normal
            // and is converted from radians to degrees.
            partHole.Angle = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX, segment3D.Direction, plane.Normal));
            partHole.RefPoints = new PartHoleRefPoints(partHole, PartPlane.BaseFlange, PartHoleReference.Origine, segment3D.MidPoint, 0.0);
            return partHole;
        }

        /// <summary>
        /// Checks whether the hole can be created or not
        /// </summary>
        /// <param name="nestId"></param>
        /// <param name="drow"></param>
        /// <param name="camsrc"></param>
        /// <param name="startingPoints"></param>
        /// <param name="tooling_equi"></param>
        /// <returns></returns>
        bool IsValidPartHoleOfNotchTypeForTools(int nestId, NormeLin.Plm.Nestdet.Nestdet_Row drow, Cam3D camsrc, List<StartingPoint> startingPoints, Dictionary<ToolingType, List<Usinage>> tooling_equi)
        {
            // Stays false until one applicable machine or equipment finds a web-plane tooling.
            // Once a stage sets it true, every later stage is skipped.
            bool result = false;
            if (IsValidExtraMachineForScribing(nestId, drow, camsrc))
            {
                List<PartScribing> parts = camsrc.Toolings.Parts.Scribings;
                result = parts != null && parts.Any((PartScribing scr) => scr.Plane == PartPlane.Web);
            }
            if (!result && IsValidMarkingProcessHoles(nestId, drow, camsrc, tooling_equi))
            {
                // Web markings count only when no starting points are supplied, either because the
                // list is null or because it is empty.
                if (startingPoints == null || startingPoints.Count <= 0)
                {
                    List<PartMarking> markings = camsrc.Toolings.Parts.Markings;
                    result = markings != null && markings.Any((PartMarking mrk) => mrk.Plane == PartPlane.Web);
                }
            }
            if (!result && IsValidNotchLaserTypeForHole(nestId))
            {
                List<PartHole> holes = camsrc.Toolings.Parts.Holes;
                // The notch-laser and deburring stages test the same condition, so reaching either
                // with a web notch hole gives true.
                result = holes != null && holes.Any((PartHole hol) => hol.Process == PartHoleProcess.Notch && hol.Plane == PartPlane.Web);
            }
            if (!result && IsDeburringMachineEquipment(nestId, drow, camsrc, tooling_equi))
            {
                List<PartHole> holes2 = camsrc.Toolings.Parts.Holes;
                result = holes2 != null && holes2.Any((PartHole hol) => hol.Process == PartHoleProcess.Notch && hol.Plane == PartPlane.Web);
            }
            return result;
        }

        /// <summary>
        /// Checks whether the hole/cut can be created or not
        /// </summary>
        /// <param name="nestId"></param>
        /// <param name="drow"></param>
        /// <param name="camsrc"></param>
        /// <param name="cutWidth"></param>
        /// <param name="tooling_equi"></param>
        /// <returns></returns>
        bool IsValidCutPartHole(int nestId, NormeLin.Plm.Nestdet.Nestdet_Row drow, Cam3D camsrc, double cutWidth, Dictionary<ToolingType, List<Usinage>> tooling_equi)
        {
            // Starts valid and each stage can only clear it, so the hole or cut is refused as soon
            // as any applicable machine finds a conflicting base-flange tooling.
            bool isValidExtraMachineTypeOrEquiPnl = true;
            if (IsValidExtraMachineForExternalScribing(nestId, drow, camsrc))
            {
                List<PartChamfer> chamfers = camsrc.Toolings.Parts.Chamfers;
                // With external scribing, any chamfer using the Chamfer process blocks the cut; a
                // null list passes.
                isValidExtraMachineTypeOrEquiPnl = chamfers == null || !chamfers.Any((PartChamfer cfr) => cfr.Process == PartContourProcess.Chamfer);
            }
            //To Check Scribing Equipements
            if (isValidExtraMachineTypeOrEquiPnl && IsValidExtraMachineForScribing(nestId, drow, camsrc))
            {
                List<PartScribing> parts2 = camsrc.Toolings.Parts.Scribings;
                // With scribing, any scribing on the base flange blocks the cut.
                isValidExtraMachineTypeOrEquiPnl = parts2 == null || !parts2.Any((PartScribing scr) => scr.Plane == PartPlane.BaseFlange);
            }
            //To Check marking
            if (isValidExtraMachineTypeOrEquiPnl && IsValidMarkingProcessHoles(nestId, drow, camsrc, tooling_equi))
            {
                List<PartMarking> markings = camsrc.Toolings.Parts.Markings;
                // Base-flange markings block the cut unless they are arrows or inversed arrows.
                isValidExtraMachineTypeOrEquiPnl = markings == null || !markings.Any((PartMarking mrk) => mrk.Plane == PartPlane.BaseFlange && mrk.Type != PartMarkingType.Arrow && mrk.Type != PartMarkingType.InversedArrow);
            }
            //To Check flange geometry holes
            if (isValidExtraMachineTypeOrEquiPnl)
            {
                List<PartHole> holes = camsrc.Toolings.Parts.Holes;
                // A null or empty hole list skips every hole check and keeps the current result.
                int holeCount = holes == null ? 0 : holes.Count();
                if (holeCount != 0)
                {
                    if (isValidExtraMachineTypeOrEquiPnl && IsValidNotchLaserTypeForHole(nestId))
                    {
                        List<PartHole> holes2 = camsrc.Toolings.Parts.Holes;
                        // The list is known to be non-null here because holeCount is not zero; a
                        // base-flange notch hole blocks the cut when the notch laser applies.
                        isValidExtraMachineTypeOrEquiPnl = !holes2.Any((PartHole hol) => hol.Process == PartHoleProcess.Notch && hol.Plane == PartPlane.BaseFlange);
                    }
                    if (isValidExtraMachineTypeOrEquiPnl && IsDeburringMachineEquipment(nestId, drow, camsrc, tooling_equi))
                    {
                        if (isValidExtraMachineTypeOrEquiPnl)
                        {
                            List<PartHole> holes3 = camsrc.Toolings.Parts.Holes;
                            // With deburring equipment, any hole deeper than 0.01 blocks the cut,
                            // so through-holes recorded with depth 0 pass.
                            isValidExtraMachineTypeOrEquiPnl = !holes3.Any((PartHole hol) => hol.Depth > 0.01);
                        }
                        if (isValidExtraMachineTypeOrEquiPnl)
                        {
                            List<PartHole> holes4 = camsrc.Toolings.Parts.Holes;
                            // Any option other than standard drilling blocks the cut; a hole with
                            // no options passes.
                            isValidExtraMachineTypeOrEquiPnl = !holes4.Any((PartHole hol) => hol.Options.Any((PartHoleOption opt) => opt.Type != PartHoleOptionType.StandardDrilling));
                        }
                    }
                }
            }
            // True means no applicable stage found a conflicting tooling.
            return isValidExtraMachineTypeOrEquiPnl;
        }
    }
}
