using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V36
{
    // Members of another version of PlateNesting that the 3.6 exporter reads (its link to the nesting of the loaded file,
    // and its comparison with another plate nesting); Jalvavel.Solrozo.Base's PlateNesting holds neither and nothing in
    // the tree shows their work, so they throw (as the 3.5 and 3.10 libraries' own such members do).
    internal static class PlateNestingExtensions
    {
        extension(PlateNesting plateNesting)
        {
            internal dynamic AgiNesting => throw new NotSupportedException("PlateNesting.AgiNesting: no part holds it");

            internal bool IsEqualTo(PlateNesting other) => throw new NotSupportedException("PlateNesting.IsEqualTo: no part holds it");
        }
    }
}
