/*
 * Builds one standalone SLOT operation from a slot block, scaling position, radius and length by
 * uni while copying the angle, tool code and probe data unscaled. Unlike path conversion it keeps
 * no modal state, and only Dw and the laser speed are applied conditionally.
 */
using Jalvavel.Hmi.Models;
using Jalvavel.Fnc.PartBlock;

namespace Jalvavel.Hmi.FncConvertion
{
    public static class Slot
    {
        public static Operation Fnc2HmiSlot(PieceObject piece, SlotBlock slotBlock, double uni, bool fraction, bool isPlate)
        {
            // The probe code is always mapped with true, while the probe reference follows
            // isPlate.
            Operation op = new Operation()
            {
                OperationType = OperationTypes.SLOT,
                Attributes = new OperationAttributes()
                {
                    Side = slotBlock.Face.FncToHmiSide(),
                    TS = slotBlock.TS.FncToHmiToolType(),
                    COD = slotBlock.COD,
                    ProbeCode = slotBlock.MFunctions.FncToHmiProbe(true),
                    X = slotBlock.X * uni,
                    Y = slotBlock.Y * uni,
                    Radius = slotBlock.Rayon * uni,
                    Length = slotBlock.L * uni,
                    Angle = slotBlock.Ang,
                    ProbeReference = slotBlock.MFunctions.FncToHmiProbeReference(isPlate)
                },
            };

            // A non-zero Dw sets the Y delta and forces both heads to run the slot.
            if (slotBlock.Dw != 0)
            {
                // Unlike path deltas, which require a positive value, a negative Dw is also
                // applied here. Example: Dw -5 with uni 25.4 gives DeltaY -127.
                op.Attributes.DeltaY = slotBlock.Dw * uni;
                op.Attributes.HeadCycle = HeadCycle.BothHead;
            }

            // Speed only matters for laser slots; other tools and speeds outside 1 to 3 leave
            // ProcessingType at its default.
            if (op.Attributes.TS == ToolType.LASER)
            {
                switch(slotBlock.Speed)
                {
                    case 1:
                        op.Attributes.ProcessingType = ProcessingTypeEnum.Fast;
                        break;
                    case 2:
                        op.Attributes.ProcessingType = ProcessingTypeEnum.Medium;
                        break;
                    case 3:
                        op.Attributes.ProcessingType = ProcessingTypeEnum.Slow;
                        break;
                    default:
                        break;
                }
                
            }

            // The slot carries no vertex sub-operations.
            return op;
        }
    }
}
