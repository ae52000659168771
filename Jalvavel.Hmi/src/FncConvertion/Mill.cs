/*
 * Converts an FNC mill block into an HMI MILL Operation. Position, the macro lengths A to H and R,
 * and depth are scaled by uni, while the angles, the tool diameter and the code are copied as
 * given. The input block is changed: its M-function list is replaced by the single Palpm entry,
 * and probe data are then derived from that list, always treating the piece as an upper face.
 */
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Mill
    {
        public static Operation Fnc2HmiMill(PieceObject piece, MillBlock macro, double uni, bool fraction)
        {
            Operation hmiModel = null;
            // Clearing first makes probe code and reference depend on Palpm alone; earlier
            // M-functions on the block are lost for any later user of the same block.
            macro.MFunctions.Clear();
            macro.MFunctions.Add(macro.Palpm);
            // Depth comes from EC scaled by uni, and the pre-hole fields start as NOTDEFINED, 0
            // and an empty code.
            hmiModel = new Operation()
            {
                OperationType = OperationTypes.MILL,
                Attributes = new OperationAttributes()
                {
                    MacroName = macro.Mac,
                    TS = macro.TS.FncToHmiToolType(),
                    DN = macro.Dn,
                    COD = macro.COD,
                    PreHoleTS = ToolType.NOTDEFINED,
                    PreHoleDN = 0,
                    PreHoleCOD = "",
                    X = macro.X * uni,
                    Y = macro.Y * uni,
                    A = macro.A * uni,
                    B = macro.B * uni,
                    C = macro.C * uni,
                    D = macro.D * uni,
                    E = macro.E * uni,
                    F = macro.F * uni,
                    G = macro.G * uni,
                    H = macro.H * uni,
                    R = macro.R * uni,
                    Alfa = macro.Alpha,
                    Beta = macro.Beta,
                    Depth = macro.EC * uni,
                    ProbeCode = macro.MFunctions.FncToHmiProbe(true),
                    ProbeReference = macro.MFunctions.FncToHmiProbeReference(true)

                }
            };
            // Only a positive Dni fills in the pre-hole diameter and tool; otherwise the defaults
            // stay and Tsi is not read.
            if (macro.Dni > 0)
            {
                hmiModel.Attributes.PreHoleDN = macro.Dni;
                hmiModel.Attributes.PreHoleTS = macro.Tsi.FncToHmiToolType();
            }
            return hmiModel;


        }
    }
}
