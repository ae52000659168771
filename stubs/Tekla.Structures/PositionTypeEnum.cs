// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures
{

    public enum PositionTypeEnum
    {
        MIDDLE_PLANE, BOX_PLANE, COLLISION_PLANE, END_END_PLANE, GUSSET_PLANE
    }
}
