// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum NumericOperatorType { IS_EQUAL = 1, IS_NOT_EQUAL = 2, SMALLER_THAN = 5, SMALLER_OR_EQUAL = 6, GREATER_THAN = 7, GREATER_OR_EQUAL = 8 }
}
