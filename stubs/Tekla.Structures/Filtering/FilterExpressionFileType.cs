// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Filtering
{
    public enum FilterExpressionFileType { OBJECT_GROUP_SELECTION = 0, OBJECT_GROUP_VIEW = 1, DRAWING_SINGLE_PART = 2, DRAWING_ASSEMBLY = 3, DRAWING_CAST_UNIT = 4, DRAWING_GENERAL = 5 }
}
