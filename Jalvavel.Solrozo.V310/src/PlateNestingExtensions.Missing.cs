using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310
{
    // Members of another version of PlateNesting that the 3.10 exporter reads (its link to the nesting header of the
    // loaded file, and whether it holds a part); Jalvavel.Solrozo.Base's PlateNesting holds neither and nothing in the
    // tree shows their work, so they throw.
    internal static class PlateNestingExtensions
    {
        extension(PlateNesting plateNesting)
        {
            internal dynamic Impl => throw new NotSupportedException("PlateNesting.Impl: no part holds it");

            internal bool HasPart(string name) => throw new NotSupportedException("PlateNesting.HasPart: no part holds it");
        }
    }
}
