// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum StringOperatorType { IS_EQUAL = 1, IS_NOT_EQUAL = 2, CONTAINS = 9, NOT_CONTAINS = 10, STARTS_WITH = 11, NOT_STARTS_WITH = 12, ENDS_WITH = 13, NOT_ENDS_WITH = 14 }
}
