/*
 * Maps a SHF block to an SHF operation, multiplying X, Y, Cr and Cc by uni into CX, CY, CR and the
 * pincher C position.
 */
using Jalvavel.Hmi.Models;
using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Shf
    {
        public static Operation Fnc2HmiShf(PieceObject piece, ShfBlock shfBlock, double uni, bool fraction)
        {
            return new Operation()
            {
                OperationType = OperationTypes.SHF,
                Attributes = new OperationAttributes()
                {
                    CX = shfBlock.X * uni,
                    CY = shfBlock.Y * uni,
                    CR = shfBlock.Cr * uni,
                    PincherCPosition = shfBlock.Cc * uni
                }
            };
        }
    }
}
