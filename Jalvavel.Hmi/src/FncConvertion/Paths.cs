/*
 * Converts lead-cut path blocks into cut operations and their vertices. Fnc2HmiPath handles the
 * lead block: it updates the shared ModalPathFlags from the block's Sr code, builds the operation
 * through CreateCutOperation and picks PATHS, PATHM, PATHV or PATHC from the tool type. It then
 * fills bevel, delta, lead-out, mark and PLM attributes by type and adds the first vertex.
 * Fnc2HmiVertex builds each vertex and reads the height-control and speed-reduction flags, which
 * persist in ModalPathFlags between calls. AddUnloadInfo and AddDecInfo copy unload and
 * identification data onto an existing operation.
 */
using Jalvavel.Hmi.Models;
using Jalvavel.Fnc.PartBlock;
using ValvoNia.Base.Tools;
using System;
using Math = System.Math;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Paths
    {
        /// <summary>
        /// Returns null for a block that is not a lead; otherwise the modal flags are updated
        /// first, so the first vertex built at the end reads this block's Sr setting.
        /// </summary>
        public static Operation Fnc2HmiPath(PieceObject piece, LeadCutBlock path, ModalPathFlags modalPathFlags, bool pathv, double uni, bool fraction)
        {
            modalPathFlags.SetModalHeadAndSpeed(path);

            if (path.Lead)
            {
                Operation cutOperation = path.CreateCutOperation(uni, fraction);

                // Marking tools and POCKET_68 become PATHS, POCKET and POCKET_75 become PATHM, and
                // any other tool becomes PATHV when pathv is set, else PATHC.
                switch (cutOperation.Attributes.TS)
                {
                    case ToolType.POCKET_68:
                    case ToolType.PLA_MK:
                    case ToolType.MARK_JET:
                    case ToolType.MARK_LAS:
                    case ToolType.MARK_86:
                        cutOperation.OperationType = OperationTypes.PATHS;
                        // MARK_LAS is rewritten to LASER only after the type is chosen, so the
                        // operation stays PATHS but carries the laser tool.
                        if (cutOperation.Attributes.TS == ToolType.MARK_LAS)
                        {
                            cutOperation.Attributes.TS = ToolType.LASER;
                        }
                        break;
                    case ToolType.POCKET:
                    case ToolType.POCKET_75:
                        cutOperation.OperationType = OperationTypes.PATHM;
                        break;
                    default:
                        cutOperation.OperationType = pathv ? OperationTypes.PATHV : OperationTypes.PATHC;
                        break;
                }

                // PATHS operations get no compensation or bevel data; every other type gets both.
                if (cutOperation.OperationType != OperationTypes.PATHS)
                {
                    cutOperation.Attributes.CompensationType = path.G.FncToHmiCompensation();
                    cutOperation.Attributes.SetBevel(path, cutOperation.OperationType);
                }

                // The Y deltas are set for every operation type.
                cutOperation.Attributes.SetFinalPoint(path, uni, fraction);

                // Only PATHV and PATHC get the external-cut flag, a processing type from Speed (1
                // Fast, 2 Medium, 3 Slow, anything else NotDefined) and lead-out data.
                if (cutOperation.OperationType == OperationTypes.PATHV || cutOperation.OperationType == OperationTypes.PATHC)
                {
                    // Any positive Ce sets the flag; zero or negative sets it false.
                    cutOperation.Attributes.IsExternalCut = path.Ce > 0;

                    //ProcessCode & Leadout
                    switch (path.Speed)
                    {
                        case 1:
                            cutOperation.Attributes.ProcessingType = ProcessingTypeEnum.Fast;
                            break;
                        case 2:
                            cutOperation.Attributes.ProcessingType = ProcessingTypeEnum.Medium;
                            break;
                        case 3:
                            cutOperation.Attributes.ProcessingType = ProcessingTypeEnum.Slow;
                            break;
                        default:
                            cutOperation.Attributes.ProcessingType = ProcessingTypeEnum.NotDefined;
                            break;
                    }

                    cutOperation.Attributes.LeadOutActivation = path.Leadout;
                    cutOperation.Attributes.SetLeadOut(path, uni, fraction);
                }

                //Mark processing
                if (cutOperation.OperationType == OperationTypes.PATHS)
                {
                    // Quality 1, 2 and 3 map to Hard, Film and Soft; any other value gives
                    // NotDefined.
                    switch (path.Quality)
                    {
                        case 1:
                            cutOperation.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Hard;
                            break;
                        case 2:
                            cutOperation.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Film;
                            break;
                        case 3:
                            cutOperation.Attributes.MarkProcessingType = MarkProcessingTypeEnum.Soft;
                            break;
                        default:
                            cutOperation.Attributes.MarkProcessingType = MarkProcessingTypeEnum.NotDefined;
                            break;
                    }
                }

                //Depth
                if (cutOperation.OperationType != OperationTypes.PATHV && cutOperation.OperationType != OperationTypes.PATHC
                    && path.Ec != 0)
                {
                    // Depth is copied without the uni factor, and only for PATHS and PATHM when Ec
                    // is nonzero.
                    cutOperation.Attributes.Depth = path.Ec;
                }

                //PLMId
                if (cutOperation.OperationType == OperationTypes.PATHV || cutOperation.OperationType == OperationTypes.PATHC || cutOperation.OperationType == OperationTypes.PATHS)
                {
                    // PLM identifiers are set only when NP is positive; PATHM never gets them, and
                    // PATHS gets the piece identifier but not the unloading one, which PATHV and
                    // PATHC receive as 99999.
                    if (path.NP > 0)
                    {
                        cutOperation.Attributes.PLMPieceIdentifier = path.NP;

                        if (cutOperation.OperationType == OperationTypes.PATHV || cutOperation.OperationType == OperationTypes.PATHC)
                        {
                            cutOperation.Attributes.UnloadingPLMPieceIdentifier = 99999;
                        }
                    }
                }

                // Passing firstVertex true stops Fnc2HmiVertex from applying the Sr code again,
                // since it was applied at the start of this method.
                cutOperation.AddSubOperation(Fnc2HmiVertex(cutOperation, path, modalPathFlags, uni, fraction, true));

                return cutOperation;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one PATHVERTEX sub-operation from a block; position and radius are scaled by uni,
        /// and the tool direction is filled only for PATHV operations, with NaN components
        /// otherwise.
        /// </summary>
        public static SubOperation Fnc2HmiVertex(Operation cutOperation, LeadCutBlock path, ModalPathFlags modalPathFlags, double uni, bool fraction, bool firstVertex = false)
        {
            //Calculo de vectore inicial
            double cutorientationX = cutOperation.OperationType == OperationTypes.PATHV ? path.AngZ * Math.PI / 180 : 0;
            // AngZ acts as the tilt from the Z axis and AngX as the turn about it, both converted
            // from degrees to radians; AngZ 90 with AngX 0 gives the vector (1, 0, 0), and AngZ 0
            // gives (0, 0, 1) for any AngX.
            double cutorientationY = cutOperation.OperationType == OperationTypes.PATHV ? path.AngX * Math.PI / 180 : 0;

            // Vertices after the first update the shared modal flags from their own Sr, so a
            // change there carries on to this and every later vertex.
            if (!firstVertex)
            {
                modalPathFlags.SetModalHeadAndSpeed(path);
            }

            // The direction components are rounded to three decimals, CutOffEnable is true only
            // for Sr 1433, and torch height control is disabled whenever the modal HeightControl
            // flag is false.
            SubOperation vertex = new SubOperation()
            {
                OperationType = OperationTypes.PATHVERTEX,
                Attributes = new OperationAttributes()
                {
                    X = path.X * uni,
                    Y = path.Y * uni,
                    Radius = path.R * uni,
                    VX = cutOperation.OperationType == OperationTypes.PATHV ? Math.Round(Math.Sin(cutorientationX) * Math.Cos(cutorientationY), 3) : double.NaN,
                    VY = cutOperation.OperationType == OperationTypes.PATHV ? Math.Round(Math.Sin(cutorientationX) * Math.Sin(cutorientationY), 3) : double.NaN,
                    VZ = cutOperation.OperationType == OperationTypes.PATHV ? Math.Round(Math.Cos(cutorientationX), 3) : double.NaN,
                    DisableTorchControlHeight = !modalPathFlags.HeightControl,
                    SpeedReduction = modalPathFlags.SpeedReduction,
                    CutOffEnable = path.Sr == 1433,
                    HeadCycle = HeadCycle.Undefined,
                    ReorientationPoint = path.Reorientation,
                    InterpolationType = InterpolationType.None,
                    CurrentReduction = false
                },
            };

            // PATHV vertices also carry bevel type, land and enumeration, set the same way as on
            // the operation.
            if (cutOperation.OperationType == OperationTypes.PATHV)
            {
                vertex.Attributes.SetBevel(path, cutOperation.OperationType);
            }

            return vertex;
        }

        public static void AddUnloadInfo(Operation op, UnloadBlock unload, double uni, bool fraction)
        {
            // Unload data is copied only when M is positive; X and Y are each scaled by uni and
            // set only when present, so X 10 with uni 25.4 gives 254.
            if (unload.M > 0)
            {
                op.Attributes.UnloadingType = unload.M.FncToHmiUnload();
                if(unload.X.HasValue())
                {
                    op.Attributes.UnloadingX = unload.X * uni;
                }
                if(unload.Y.HasValue())
                {
                    op.Attributes.UnloadingY = unload.Y * uni;
                }
            }
        }

        public static void AddDecInfo(Operation op, DecBlock dec, double uni, bool fraction)
        {
            // Both PLM identifiers are overwritten with NP, which replaces any unloading
            // identifier already on the operation, such as the 99999 set for PATHV and PATHC.
            op.Attributes.PLMPieceIdentifier = dec.NP;

            // A Mark of "999" leaves Assembly as it was; any other mark, null included, is copied.
            switch (dec.Mark)
            {
                default:
                    op.Attributes.Assembly = dec.Mark;
                    break;
                case "999":
                    break;
            }

            op.Attributes.Drawing = dec.Drawing;
            op.Attributes.Project = dec.Contract;
            op.Attributes.Part = dec.Position;
            op.Attributes.UnloadingPLMPieceIdentifier = dec.NP;
        }

        #region Private
        /// <summary>
        /// Builds the operation shell shared by all path types from the block's face, tool,
        /// diameter, code, M functions and side; OperationType is left for the caller to set.
        /// </summary>
        private static Operation CreateCutOperation(this PathBlockBase pathBlock, double uni, bool fraction)
        {
            double dn = pathBlock.DN.StringToDouble() * uni;

            // With fraction set, DN is replaced by the GetPiedPouce result of the DN text, so the
            // uni factor applies only when fraction is false.
            if (fraction)
            {
                dn = pathBlock.DN.GetPiedPouce();
            }

            return new Operation()
            {
                Attributes = new OperationAttributes()
                {
                    Side = pathBlock.Face.FncToHmiSide(),
                    TS = pathBlock.TS.FncToHmiToolType(),
                    DN = dn,
                    COD = pathBlock.COD,
                    ProbeCode = pathBlock.MFunctions.FncToHmiProbe(true),
                    HeadCycle = pathBlock.Side.FncSideToHmiHeadCycle()
                },
            };
        }

        /// <summary>
        /// Sr 1401 turns height control off and -1401 turns it on; 2158 turns speed reduction on
        /// and -2158 turns it off; any other Sr leaves both flags as they are.
        /// </summary>
        private static void SetModalHeadAndSpeed(this ModalPathFlags modalFlags, LeadCutBlock path)
        {
            if (path.Sr == 1401)
            {
                modalFlags.HeightControl = false;
            }

            if (path.Sr == -1401)
            {
                modalFlags.HeightControl = true;
            }

            if (path.Sr == 2158)
            {
                modalFlags.SpeedReduction = true;
            }

            if (path.Sr == -2158)
            {
                modalFlags.SpeedReduction = false;
            }
        }

        private static void SetBevel(this OperationAttributes op, LeadCutBlock path, OperationTypes operationType)
        {
            if (operationType == OperationTypes.PATHV)
            {
                // For PATHV only the bevel type, land and enumeration are set, with BVT shifted by
                // one, so BVT 0 gives the enum value 1.
                op.BevelType = (BevelType)path.BVT + 1;
                op.BevelLand = path.Land;
                op.BevelPathEnumeration = path.BVN;
                return;
            }

            // Other types map BVT to a bevel path type the same way; BVT -1 gives the default
            // value, which is handled like Multiple below.
            op.BevelPathType = (BevelPathType)path.BVT + 1;
            op.BevelPathEnumeration = path.BVN;

            // Top angle and height are copied for Multiple, the default value, SingleTop and
            // SingleStraight, and for SingleBottom only when BVN is above 0; each value is set
            // only when present.
            if (op.BevelPathType == BevelPathType.Multiple || op.BevelPathType == default(BevelPathType) || op.BevelPathType == BevelPathType.SingleTop || op.BevelPathType == BevelPathType.SingleStraight
                || (op.BevelPathType == BevelPathType.SingleBottom && path.BVN > 0))
            {
                if (path.AngA.HasValue())
                {
                    op.BevelTopAngle = path.AngA;
                }

                if (path.PcA.HasValue())
                {
                    op.BevelTopHeight = path.PcA;
                }
            }

            // Bottom values follow the mirrored rule, except that SingleTop needs BVN above 1.
            if (op.BevelPathType == BevelPathType.Multiple || op.BevelPathType == default(BevelPathType) || op.BevelPathType == BevelPathType.SingleBottom || op.BevelPathType == BevelPathType.SingleStraight
                || (op.BevelPathType == BevelPathType.SingleTop && path.BVN > 1))
            {
                if (path.AngB.HasValue())
                {
                    op.BevelBottomAngle = path.AngB;
                }

                if (path.PcB.HasValue())
                {
                    op.BevelBottomHeight = path.PcB;
                }
            }
        }

        /// <summary>
        /// Sets DeltaY through Delta4Y from Dw, Dj, Dk and Dl scaled by uni; a zero or negative
        /// input leaves that delta as it was.
        /// </summary>
        private static void SetFinalPoint(this OperationAttributes op, LeadCutBlock path, double uni, bool fraction)
        {
            //Deltas
            if (path.Dw > 0)
            {
                op.DeltaY = path.Dw * uni;
            }

            if (path.Dj > 0)
            {
                op.Delta2Y = path.Dj * uni;
            }

            if (path.Dk > 0)
            {
                op.Delta3Y = path.Dk * uni;
            }

            if (path.Dl > 0)
            {
                op.Delta4Y = path.Dl * uni;
            }
        }

        private static void SetLeadOut(this OperationAttributes op, LeadCutBlock path, double uni, bool fraction)
        {
            // Pre-hole data is filled only when TSI is non-blank and maps to a defined tool type;
            // the scaled Dni goes to both diameter and DN, and Piercing is copied to
            // DisablePiercing.
            if (!string.IsNullOrWhiteSpace(path.TSI))
            {
                var pht = path.TSI.FncToHmiToolType();
                if (pht != ToolType.NOT_DEFINED)
                {
                    op.PreHoleTS = pht;
                    op.PreHoleCOD = path.CODI;
                    double diameter = path.Dni * uni;
                    op.PreHoleDiameter = diameter;
                    op.PreHoleDN = diameter;

                    //Pietment Plasma
                    op.DisablePiercing = path.Piercing;
                }
            }
        }
        #endregion
    }
}
