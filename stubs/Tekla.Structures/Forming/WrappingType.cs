// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Forming
{
    public enum WrappingType { NOT_SPECIFIED = 0, WRAPPED = 1, UNWRAPPED = 2 }
}
