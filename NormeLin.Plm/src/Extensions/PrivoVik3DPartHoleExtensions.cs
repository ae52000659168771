/*
 * Converts the hole and marking toolings of a part into CAM hole types, marking processes and
 * lists of hole tools. GetHoleTool is the main path: it asks GetHoleToolType for the main tool,
 * which uses the hole's own process through ToToolType and falls back to GetHoleProcess.
 * GetHoleProcess picks a process from the IHoleToolParam settings, and for slots it can rewrite
 * the hole's geometry, length and unit quantity, which GetHoleTool then reads. GetCamHoleType and
 * GetCamMarkingType are separate lookups that return None when nothing matches.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Logic.Objects;
using System;

namespace NormeLin.Plm.Extensions
{
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
    using PartMarking = ValvoNia.Cad.Cam3D.Toolings.PartMarking;
    /// <summary>
    /// Contient les méthodes d'extensions pour PrivoVik3D object model
    /// </summary>
    public static class PrivoVik3DPartHoleExtensions
    {
        /// <summary>
        /// Switches on geometry first and only looks at the process for Round and WeldClearance
        /// holes; any combination not listed leaves the result at None.
        /// </summary>
        public static CamHoleType GetCamHoleType(this PartHole partHole)
        {
            CamHoleType value = CamHoleType.None;

            switch (partHole.Geometry)
            {
                case PartHoleGeometry.RoundFlat: // deprecated
                    value = CamHoleType.RndFlat;
                    break;
                case PartHoleGeometry.Round:
                    switch (partHole.Process)
                    {
                        case PartHoleProcess.Undefined:
                            // With no process set, only the first option decides the type; later
                            // options are ignored, and a hole with no options stays None.
                            if (partHole.Options.Count > 0)
                            {
                                switch (partHole.Options[0].Type)
                                {
                                    case PartHoleOptionType.CircularNibbling:
                                        value = CamHoleType.RndHollowSawing;
                                        break;
                                    case PartHoleOptionType.RoundFlat: // deprecated
                                        value = CamHoleType.RndHollowFlat;
                                        break;
                                    case PartHoleOptionType.Thread:
                                        value = CamHoleType.RndThread;
                                        break;
                                    case PartHoleOptionType.Chamfer:
                                        value = CamHoleType.RndChamfer;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case PartHoleProcess.Drilling:
                            value = CamHoleType.RndDrilling;
                            break;
                        case PartHoleProcess.Punching:
                            value = CamHoleType.RndHollowPunch;
                            break;
                        case PartHoleProcess.Milling:
                            value = CamHoleType.RndMilling;
                            break;
                        case PartHoleProcess.Other:
                            value = CamHoleType.Other;
                            break;
                        default:
                            break;
                    }
                    break;
                case PartHoleGeometry.Slot:
                    value = CamHoleType.Slot;
                    break;
                case PartHoleGeometry.DoubleSlotted:
                    value = CamHoleType.DoubleHoleOrCylinder;
                    break;
                case PartHoleGeometry.IShaped:
                    value = CamHoleType.HollowII;
                    break;
                case PartHoleGeometry.Square:
                    value = CamHoleType.HollowQ;
                    break;
                case PartHoleGeometry.Hollow:
                    value = CamHoleType.Hollow;
                    break;
                case PartHoleGeometry.WeldClearance:
                    // Only Oxycutting and Nibbling have a weld-clearance type; any other process
                    // gives None.
                    switch (partHole.Process)
                    {
                        case PartHoleProcess.Oxycutting:
                            value = CamHoleType.WC_Oxycutting;
                            break;
                        case PartHoleProcess.Nibbling:
                            value = CamHoleType.WC_Nibbling;
                            break;
                        default:
                            break;
                    }
                    break;
                case PartHoleGeometry.External:
                    value = CamHoleType.External;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Maps the four listed marking processes one to one; any other value gives None.
        /// </summary>
        public static MarkProcess GetCamMarkingType(this PartMarking partMarking)
        {
            MarkProcess value = MarkProcess.None;

            switch (partMarking.Process)
            {
                case PartMarkingProcess.Embossing:
                    value = MarkProcess.Embossing;
                    break;
                case PartMarkingProcess.Marking:
                    value = MarkProcess.Marking;
                    break;
                case PartMarkingProcess.Transfer:
                    value = MarkProcess.Transfer;
                    break;
                case PartMarkingProcess.Other:
                    value = MarkProcess.Other;
                    break;
                default:
                    break;
            }
            
            return value; 
        }

        /// <summary>
        /// Only Drilling, Punching, Milling and Oxycutting have a tool type; Undefined, Cutting,
        /// Nibbling, Other and any other value give null, which callers read as "no main tool".
        /// </summary>
        public static ToolType? ToToolType(this PartHoleProcess holeProcess)
        {
            ToolType? toolType = null;
            switch (holeProcess)
            {
                case PartHoleProcess.Drilling:
                    toolType = ToolType.Drilling;
                    break;
                case PartHoleProcess.Punching:
                    toolType = ToolType.Punching;
                    break;
                case PartHoleProcess.Milling:
                    toolType = ToolType.Milling;
                    break;
                case PartHoleProcess.Oxycutting:
                    toolType = ToolType.Oxycutting;
                    break;
            }
            return toolType;
        }

        public static ToolType? GetHoleToolType(this PartHole holeTooling, IHoleToolParam param)
        {
            if (holeTooling == null)
                throw new ArgumentNullException("holeTooling");

            // The hole's own process is tried first. GetHoleProcess returns a defined process
            // unchanged, so the fallback only changes the result for Undefined holes.
            ToolType? result = holeTooling.Process.ToToolType();
            if (result == null)
            {
                // GetHoleProcess can rewrite a slot hole into round holes, so this call may change
                // Geometry, Length and UnitQuantity on the hole.
                result = holeTooling.GetHoleProcess(param).ToToolType();
            }

            return result;

        }

        public static HoleToolList GetHoleTool(this PartHole holeTooling, Profile profile, IHoleToolParam param, double trusquinY)
        {
            HoleToolList result = new HoleToolList();

            // This call must come before Geometry, Length and UnitQuantity are read below, because
            // resolving an Undefined slot can rewrite them.
            ToolType? toolType = holeTooling.GetHoleToolType(param);

            if (toolType != null)
            {
                // A hole counts as deep only on the Top or Bottom plane, when not oxycut and the
                // profile is not an Angle, and when Depth is 0 or at least the web thickness. For
                // example, with a web of 10, depths 0 and 12 are deep and 6 is not.
                bool deep = false;
                if (holeTooling.Plane == PartPlane.Top || holeTooling.Plane == PartPlane.Bottom)
                {
                    if (holeTooling.Process != PartHoleProcess.Oxycutting && profile.Type != SectionType.Angle)
                    {
                        if (holeTooling.Depth == 0 || holeTooling.Depth >= profile.GetWebThickness())
                            deep = true;
                    }
                }
                HoleTool tooling = new HoleTool(toolType.Value, holeTooling.Geometry, holeTooling.Plane,
                    holeTooling.Diameter, holeTooling.Length, holeTooling.Width, deep);
                // Quantity and trusquin are set only for round geometries, and this includes slots
                // that GetHoleProcess turned into Round.
                if (holeTooling.Geometry == PartHoleGeometry.Round || holeTooling.Geometry == PartHoleGeometry.RoundFlat)
                {
                    tooling.Quantity = holeTooling.UnitQuantity;
                    tooling.AddTrusquin(trusquinY);
                }
                result.Add(tooling);
            }

            // This loop also runs when no main tool was found, so the list may hold only option
            // tools or nothing at all. Thread and other option types add no tool, and each added
            // tool takes the option's diameter rather than the hole's.
            foreach (PartHoleOption partHoleOption in holeTooling.Options)
            {
                ToolType? additionnalType = null;
                switch (partHoleOption.Type)
                {
                    case PartHoleOptionType.CircularNibbling:
                        additionnalType = ToolType.RadialNibbling;
                        break;
                    case PartHoleOptionType.RoundFlat:
                        additionnalType = ToolType.MillingCutter;
                        break;
                    case PartHoleOptionType.Chamfer:
                        additionnalType = ToolType.Countersetting;
                        break;
                    default:
                        break;
                }
                if (additionnalType != null)
                {
                    var additionalHole = new HoleTool(additionnalType.Value, holeTooling.Geometry, holeTooling.Plane, partHoleOption.Diameter);
                    additionalHole.AddTrusquin(trusquinY);
                    result.Add(additionalHole);
                }

            }

            return result;
        }

        /// <summary>
        /// Retourne  le meilleur traitemlent pour réaliser le perçage
        /// </summary>
        public static PartHoleProcess GetHoleProcess(this PartHole partHole, IHoleToolParam param)
        {
            if (partHole == null)
                throw new ArgumentNullException("ligne incorrecte");
            if (param == null)
                throw new ArgumentNullException("NormeLin.Plm.Nestdet.IHoleToolParam");

            // An explicit process always wins, and the settings below are used only for Undefined
            // holes.
            if (partHole.Process != PartHoleProcess.Undefined)
                return partHole.Process;

            if (partHole.Geometry == PartHoleGeometry.Round)
            {
                // The setting is treated as bit flags, so the combined values below are tested bit
                // by bit.
                UndefinedHoleTooling holeTooling = param.UndefinedHoleToolingParam;

                switch (holeTooling)
                {
                    case UndefinedHoleTooling.Punch:
                        return PartHoleProcess.Punching;

                    case UndefinedHoleTooling.Cut:
                        return PartHoleProcess.Cutting;

                    case UndefinedHoleTooling.DrillOrPunch:
                    case UndefinedHoleTooling.DrillOrCut:
                    case UndefinedHoleTooling.DrillOrPunchOrCut:
                        // Cutting needs the Cut bit and a diameter strictly above the oxycutting
                        // minimum. For example, with a minimum of 30, a diameter of 32 is cut,
                        // while 30 goes on to the punching test.
                        if ((param.UndefinedHoleToolingParam & UndefinedHoleTooling.Cut) == UndefinedHoleTooling.Cut && partHole.Diameter > param.MinDiamOxycuttingParam)
                            return PartHoleProcess.Cutting;

                        // Finds the plate thickness on the hole's plane: the web for Top and
                        // Bottom, and the matching flange thickness for flanges. It flags an error
                        // only when that thickness exceeds the punching maximum.
                        Func<double, bool> thicknessIsInError = maxThicknessPunchingParam =>
                        {
                            double? thickness = null;
                            if (partHole.GetPart() != null && partHole.GetPart().GetProfile() != null)
                            {
                                Profile profile = partHole.GetPart().GetProfile();
                                if (partHole.Plane == PartPlane.Top || partHole.Plane == PartPlane.Bottom)
                                {
                                    thickness = profile.GetWebThickness();
                                }
                                else if (partHole.Plane == PartPlane.TopFlange)
                                {
                                    thickness = profile.GetTopFlangeThickness();
                                }
                                else if (partHole.Plane == PartPlane.BottomFlange)
                                {
                                    thickness = profile.GetBottomFlangeThickness();
                                }
                            }
                            // When the part, the profile or the plane's thickness is unknown, the
                            // thickness is not treated as an error, so punching stays allowed.
                            return thickness != null && thickness.Value > maxThicknessPunchingParam;
                        };
                        // Both diameter bounds are inclusive. For example, with limits 10 and 30,
                        // diameters of 10 and 30 are punched if the thickness passes.
                        if ((param.UndefinedHoleToolingParam & UndefinedHoleTooling.Punch) == UndefinedHoleTooling.Punch
                            && !thicknessIsInError(param.MaxThicknessPunchingParam)
                            && partHole.Diameter >= param.MinDiamPunchingParam
                            && partHole.Diameter <= param.MaxDiamPunchingParam)
                            return PartHoleProcess.Punching;
                        // Every case that gets this far returns Drilling, whether or not the Drill
                        // bit is set.
                        if ((param.UndefinedHoleToolingParam & UndefinedHoleTooling.Drill) == UndefinedHoleTooling.Drill)
                            return PartHoleProcess.Drilling;
                        return PartHoleProcess.Drilling;

                    case UndefinedHoleTooling.Drill:
                    default:
                        return PartHoleProcess.Drilling;
                }
            }

            else if (partHole.Geometry == PartHoleGeometry.Slot)
            {
                // Slot handling depends on the slot setting, and several branches rewrite the hole
                // into round holes in place.
                SlotProcess slotProcess = param.SlotProcessParam;
                switch (slotProcess)
                {
                    case SlotProcess.Ignored:
                        // Undefined maps to no tool type, so an ignored slot gets no main tool,
                        // only option tools.
                        return PartHoleProcess.Undefined;
                    case SlotProcess.Inline:
                        // Cutting has no ToToolType mapping, so GetHoleToolType returns null for
                        // inline slots.
                        return PartHoleProcess.Cutting;
                    case SlotProcess.PunchingSlot:
                        return PartHoleProcess.Punching;
                    case SlotProcess.Nibbling:
                        SlotProcessNibble slotProcessNibble = param.SlotProcessNibbleParam;
                        switch (slotProcessNibble)
                        {
                            case SlotProcessNibble.NibblingSlot:
                                // The slot becomes a single round hole to punch. UnitQuantity is
                                // left as it was.
                                partHole.Length = 0.0;
                                partHole.Geometry = PartHoleGeometry.Round;
                                return PartHoleProcess.Punching;
                            case SlotProcessNibble.CircularNibblingDrilling:
                                // The slot length is kept before it is zeroed, because the number
                                // of drill holes is computed from it.
                                double length = partHole.Length;
                                partHole.Length = 0.0;
                                partHole.Geometry = PartHoleGeometry.Round;
                                double roughness = param.RoughnessParam;
                                // Roughness is held at no less than 0.05. When it reaches the
                                // radius, it is replaced by a tenth of the diameter, which keeps
                                // (radius - roughness) / radius below 1 for Asin.
                                if (roughness < 0.05) roughness = 0.05;

                                double radius = partHole.Diameter / 2.0;
                                if (roughness >= radius)
                                    roughness = System.Math.Abs(partHole.Diameter / 10.0);

                                // D·cos(asin((r-h)/r)) is the chord where two circles of diameter
                                // D cross while leaving a ridge of height h, so it is the spacing
                                // between drill centres. For example, D = 20 and h = 1 give
                                // 20·√(1-0.81) ≈ 8.718.
                                double diameter = partHole.Diameter * System.Math.Cos(System.Math.Asin((radius - roughness) / radius));
                                int i = 1;
                                // The loop finds the smallest i with i·spacing ≥ length, and one
                                // more hole is then added. For example, length 50 with spacing
                                // 8.718 stops at i = 6 (52.3) and gives 7 holes. A zero length
                                // gives 2.
                                while (i * diameter < length)
                                {
                                    ++i;
                                }
                                ++i;
                                partHole.UnitQuantity = i;
                                return PartHoleProcess.Drilling;
                            case SlotProcessNibble.SlotNibblingPunching:
                            default:
                                return PartHoleProcess.Punching;
                        }
                    case SlotProcess.Milling:
                        return PartHoleProcess.Milling;
                    case SlotProcess.DrillBothEnds:
                        // The slot is replaced by two round holes to drill, and its length is
                        // dropped.
                        partHole.Length = 0d;
                        partHole.Geometry = PartHoleGeometry.Round;
                        partHole.UnitQuantity = 2;
                        return PartHoleProcess.Drilling;
                    // The geometry is rewritten as it is for drilling, and the quantity is set to
                    // 2.
                    case SlotProcess.PunchingBothEnds:
                        // The rewrite is the same as for drilling both ends, but the two round
                        // holes are punched.
                        partHole.Length = 0d;
                        partHole.Geometry = PartHoleGeometry.Round;
                        partHole.UnitQuantity = 2;
                        return PartHoleProcess.Punching;
                    default:
                        // Slot settings that are not listed fall back to Punching with the slot
                        // geometry unchanged.
                        return PartHoleProcess.Punching;
                }
            }

            // Holes that are neither Round nor Slot get Undefined, so they get no main tool type.
            return PartHoleProcess.Undefined;
        }

        /// <summary>
        /// Returns the first point from GetPoints, or null when it returns no points.
        /// </summary>
        public static Point3D GetFirstPoint(this PartHole partHole)
        {
            var pts = partHole.GetPoints();
            if (pts.Count > 0)
                return pts[0];
            return null;
        }


    }
}
