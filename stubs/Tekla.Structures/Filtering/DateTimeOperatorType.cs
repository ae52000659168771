// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum DateTimeOperatorType { IS_EQUAL = 1, IS_NOT_EQUAL = 2, EARLIER_THAN = 15, EARLIER_OR_EQUAL = 16, LATER_THAN = 17, LATER_OR_EQUEL = 18 }
}
