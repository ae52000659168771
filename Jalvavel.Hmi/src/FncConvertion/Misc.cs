/*
 * Turns an FNC miscellaneous block into at most one HMI MISC operation at the block's position
 * scaled by uni, choosing a stop or automatic brushing function from its G and T codes and
 * returning null for any other block.
 */
using Jalvavel.Fnc;
using Jalvavel.Fnc.PartBlock;
using Jalvavel.Hmi.Models;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Misc
    {
        public static Operation Fnc2HmiMisc(PieceObject piece, MiscBlock misc, double uni, bool fraction)
        {
            Operation newOp = null;
            if (misc.G == 215)
            {
                newOp = new Operation
                {
                    OperationType = OperationTypes.MISC,
                    Attributes = new OperationAttributes()
                    {
                        Side = OperationSide.Undefined,
                        X = misc.X * uni,
                        Y = misc.Y * uni,
                        FunctionCode = FunctionCode.Stop,
                        HeadCycle = HeadCycle.Undefined
                    }
                };
            }
            // This check runs after the G check and replaces its result, so a block with G 215 and
            // T 17 or 21 produces brushing rather than a stop.
            if(misc.T == 17 || misc.T == 21)
            {
                newOp = new Operation
                {
                    OperationType = OperationTypes.MISC,
                    Attributes = new OperationAttributes()
                    {
                        Side = OperationSide.Undefined,
                        X = misc.X * uni,
                        Y = misc.Y * uni,
                        FunctionCode = FunctionCode.AutomaticBrushing,
                        HeadCycle = HeadCycle.Undefined
                    }
                };
            }
            return newOp;
        }
    }
}
