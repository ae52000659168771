// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures
{

    public enum AutoDirectionTypeEnum
    {
        AUTODIR_NA, AUTODIR_BASIC, AUTODIR_DIAGONAL, AUTODIR_SPLICE, AUTODIR_DETAIL, AUTODIR_GLOBAL_Z, AUTODIR_SEATING, AUTODIR_PRIMARY_X, AUTODIR_FROM_ATTRIBUTE_FILE = 99
    }
}
