/*
 * Maps a saw block to an MSAW operation: the A to E dimensions are each multiplied by uni, and the
 * macro position is Plate only when Vxi is 1 and Vxf is nonzero, otherwise Profile.
 */
using Jalvavel.Hmi.Models;
using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class MSaw
    {
        public static Operation Fnc2HmiMSaw(PieceObject piece, MSawBlock mSawBlock, double uni, bool fraction)
        {
            return new Operation()
            {
                OperationType = OperationTypes.MSAW,
                Attributes = new OperationAttributes()
                {
                    A = mSawBlock.A * uni,
                    B = mSawBlock.B * uni,
                    C = mSawBlock.C * uni,
                    D = mSawBlock.D * uni,
                    E = mSawBlock.E * uni,
                    MacroPosition = mSawBlock.Vxi == 1 && mSawBlock.Vxf != 0 ? MacroPosition.Plate : MacroPosition.Profile
                }
            };
        }
    }
}
