// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Forming
{
    public enum DeformingType { NOT_SPECIFIED = 0, DEFORMED = 1, UNDEFORMED = 2 }
}
