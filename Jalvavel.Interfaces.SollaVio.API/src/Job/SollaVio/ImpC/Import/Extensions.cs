/*
 * Converts an inventory item's length, width or plate thickness to millimetres, so stock
 * dimensions can be compared in one unit. Each overload accepts both the upper- and lower-case
 * spellings of MM and IN. Millimetre values pass straight through, and inch values go through
 * InchesToMm.
 */
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.Import
{
    internal static class Extensions
    {
        internal static double GetMM(this File.fsInventoryItemLength l)
        {
            if(l.UOM == File.fsUOM.MM || l.UOM == File.fsUOM.mm)
                return ((object)l.Value).ToDouble();
            else if (l.UOM == File.fsUOM.IN || l.UOM == File.fsUOM.@in)
                return ValvoNia.Base.Tools.ConversionFunctions.InchesToMm(((object)l.Value).ToDouble());
            // Any other unit returns 0 rather than failing, so a caller cannot tell an
            // unrecognised unit from a zero dimension.
            return 0;
        }

        internal static double GetMM(this File.fsInventoryItemWidth w)
        {
            if (w.UOM == File.fsUOM.MM || w.UOM == File.fsUOM.mm)
                return ((object)w.Value).ToDouble();
            else if (w.UOM == File.fsUOM.IN || w.UOM == File.fsUOM.@in)
                return ValvoNia.Base.Tools.ConversionFunctions.InchesToMm(((object)w.Value).ToDouble());
            return 0;
        }

        internal static double GetMM(this File.fsInventoryItemPlateThickness t)
        {
            if (t.UOM == File.fsUOM.MM || t.UOM == File.fsUOM.mm)
                return ((object)t.Value).ToDouble();
            else if (t.UOM == File.fsUOM.IN || t.UOM == File.fsUOM.@in)
                return ValvoNia.Base.Tools.ConversionFunctions.InchesToMm(((object)t.Value).ToDouble());
            return 0;
        }
    }
}
