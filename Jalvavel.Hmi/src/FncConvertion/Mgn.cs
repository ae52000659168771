/*
 * Turns a misc block whose T is at least 9000 into an MGN magnet operation, and returns null for
 * any lower T.
 */
using Jalvavel.Hmi.Models;
using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Mgn
    {
        public static Operation Fnc2HmiMgn(PieceObject piece, MiscBlock miscBlock, double uni, bool fraction)
        {
            bool enable = false;
            Operation op = null;

            // The magnet number is T minus 9000, so T 9003 gives magnet 3.
            if (miscBlock.T >= 9000)
            {
                // A negative Y marks the magnet as enabled, and its sign is flipped on the passed
                // block itself, so that block keeps the positive Y afterwards.
                if (miscBlock.Y < 0)
                {
                    enable = true;
                    miscBlock.Y *= -1;
                }

                op = new Operation()
                {
                    OperationType = OperationTypes.MGN,
                    Attributes = new OperationAttributes()
                    {
                        MagnetNumber = (int)(miscBlock.T - 9000),
                        MagnetEnabled = enable,
                        MagnetPosition = miscBlock.Y * uni
                    }
                };
            }

            return op;
        }
    }
}
