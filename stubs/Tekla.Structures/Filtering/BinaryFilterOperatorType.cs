// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum BinaryFilterOperatorType { BOOLEAN_OR = 0, BOOLEAN_AND = 1, EMPTY = 2 }
}
