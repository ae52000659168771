/*
 * Holds a rectangular hole's two sizes, parsed from a string such as "1X2" that is split on an
 * uppercase X.
 */
using System;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    #region RectangleHole

    class RectangleHole : HoleTypeBase
    {
        public const char SizeSeparator = 'X';

        double x;

        double y;

        public double X { get => x; set => x = value; }
        public double Y { get => y; set => y = value; }

        public RectangleHole() : base(HoleType.Rectangle)
        {

        }

        public static RectangleHole RectangleFromFile(string sizeOfHole)
        {

            // Only an uppercase X splits, so "1x2" gives one part and throws; the parts reach
            // GetPiedPouce without trimming or CleanMeasure.
            var parts = sizeOfHole.Split(SizeSeparator);

            if (parts.Length == 2)
            {
                return new RectangleHole()
                {
                    X = ConversionFunctions.GetPiedPouce(parts[0]),
                    Y = ConversionFunctions.GetPiedPouce(parts[1]),
                };
            }

            // Any count other than two parts, such as "1X2X3", ends here.
            throw new ArgumentException("Invalid sizeOfHole for rectangle");

        }
    }

    #endregion RectangleHole
}
