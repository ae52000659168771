/*
 * Base for the hole shapes: it fixes the shape kind at construction and picks which subclass
 * parses the size string.
 */
using System;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    #region HoleTypeBase

    abstract class HoleTypeBase
    {
        HoleType type = HoleType.Round;
        public HoleType Type => type;

        public HoleTypeBase(HoleType type)
        {
            this.type = type;
        }

        public static HoleType FromFile(string holeType)
        {
            // The parse ignores case, so "round" and "ROUND" both give Round; an unknown name
            // throws.
            return (HoleType)Enum.Parse(typeof(HoleType), holeType, true);
        }

        public static HoleTypeBase FromFile(string holeType, string sizeOfHole)
        {
            var type = FromFile(holeType);

            if (type == HoleType.Round) return DiaHole.DiaFromFile(sizeOfHole);

            if (type == HoleType.Slot) return SlotHole.SlotFromFile(sizeOfHole);

            // Any parsed type other than Round or Slot is read as a rectangle size.
            return RectangleHole.RectangleFromFile(sizeOfHole);
        }
    }

    #endregion HoleTypeBase
}
