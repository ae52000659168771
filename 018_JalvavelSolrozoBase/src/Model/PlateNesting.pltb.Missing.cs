// A member of another version of the plate nesting, written from its caller (053's plate nesting manager, .13, joins the distinct
// values with "+" for the machining-plate viewer): no piece fills it, so reading it throws (int, chosen).
using System;

namespace Jalvavel.Solrozo.Base.Model
{
    public partial class PlateNesting
    {
        public int NoPlInPg => throw new NotSupportedException("PlateNesting.NoPlInPg: no piece fills it");
    }
}
