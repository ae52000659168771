// A member of another version of the plate nesting, written from its caller (053's plate nesting manager, .TimeEmulation, joins the distinct
// values with "+" for the machining-plate viewer): no piece fills it, so reading it throws (int, chosen).
using System;

namespace Jalvavel.Solrozo.Base.Model
{
    public partial class PlateNesting
    {
        public int NoPlInPg => throw new NotSupportedException("PlateNesting.NoPlInPg: no piece fills it");

        // PlateNesting: the nesting number that 053's plate nesting manager (.UpdateWsAgi) reads to number the plate nestings of a
        // material it merges into another; another version's member, written from that caller. No piece of this version sets or
        // reads such a number for a plate nesting, so it throws.
        public int NestingNumber => throw new System.NotSupportedException("the plate nesting's number: no piece of this version gives it");
    }
}
