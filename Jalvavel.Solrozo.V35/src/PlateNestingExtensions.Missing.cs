using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V35
{
    // Members of another version of PlateNesting and StockPlate that the 3.5 exporter reads; Jalvavel.Solrozo.Base's
    // classes hold none of them and nothing in the tree shows their work, so they throw.
    internal static class PlateNestingExtensions
    {
        extension(PlateNesting plateNesting)
        {
            internal double Length => throw Missing("PlateNesting.Length");

            internal double Width => throw Missing("PlateNesting.Width");

            internal double Thick => throw Missing("PlateNesting.Thick");

            internal string Dimensions
            {
                get => throw Missing("PlateNesting.Dimensions");
                set => throw Missing("PlateNesting.Dimensions");
            }

            internal string OriginalRinName => throw Missing("PlateNesting.OriginalRinName");

            internal bool IsMatch(StockPlate stockPlate) => throw Missing("PlateNesting.IsMatch");
        }

        extension(StockPlate stockPlate)
        {
            internal string NestingKey1 => throw Missing("StockPlate.NestingKey1");
        }

        private static NotSupportedException Missing(string name)
        {
            return new NotSupportedException(name + ": no part holds it");
        }
    }
}
