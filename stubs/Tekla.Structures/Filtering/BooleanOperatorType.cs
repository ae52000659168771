// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum BooleanOperatorType { IS_EQUAL = 1, IS_NOT_EQUAL = 2, BOOLEAN_OR = 3, BOOLEAN_AND = 4 }
}
