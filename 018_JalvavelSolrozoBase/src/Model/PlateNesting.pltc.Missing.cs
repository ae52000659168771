// PlateNesting (s35, pltc): the nesting number that 053's plate nesting manager (.24) reads to number the plate nestings of a
// material it merges into another; another version's member, written from that caller. No piece of this version sets or
// reads such a number for a plate nesting, so it throws.
namespace Jalvavel.Solrozo.Base.Model
{
    public partial class PlateNesting
    {
        public int NestingNumber => throw new System.NotSupportedException("the plate nesting's number: no piece of this version gives it");
    }
}
