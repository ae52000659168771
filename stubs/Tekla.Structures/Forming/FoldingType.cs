// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Forming
{
    public enum FoldingType { NOT_SPECIFIED = 0, FOLDED = 1, UNFOLDED = 2 }
}
