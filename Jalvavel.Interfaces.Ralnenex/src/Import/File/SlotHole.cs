/*
 * Holds a slot's two sizes, parsed the same way as a rectangle: the size string is split on an
 * uppercase X.
 */
using System;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    #region SlotHole

    class SlotHole : HoleTypeBase
    {
        public const char SizeSeparator = 'X';

        double x;

        double y;

        public double X { get => x; set => x = value; }
        public double Y { get => y; set => y = value; }

        public SlotHole() : base(HoleType.Slot)
        {

        }

        public static SlotHole SlotFromFile(string sizeOfHole)
        {

            // Exactly two parts are needed: "1X2" sets X and Y, while a lowercase x or a third
            // part throws below.
            var parts = sizeOfHole.Split(SizeSeparator);

            if (parts.Length == 2)
            {
                return new SlotHole()
                {
                    X = ConversionFunctions.GetPiedPouce(parts[0]),
                    Y = ConversionFunctions.GetPiedPouce(parts[1]),
                };
            }

            throw new ArgumentException("Invalid sizeOfHole for rectangle");

        }
    }

    #endregion SlotHole
}
