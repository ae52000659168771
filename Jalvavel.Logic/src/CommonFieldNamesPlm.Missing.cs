// Another version's field-name class of the PLM feedback tables, written from its caller (053's project analysis screen names
// the cells of its Gantt detail lines by it). FbkCsl.Color is the colour column the detail table gives (chosen: the column's
// own name); no table of this version gives a chrono work-time column, so that name throws.
using System;

namespace Jalvavel.Logic
{
    public static class CommonFieldNamesPlm
    {
        public static class FbkCsl
        {
            public const string Color = "Color"; // chosen
        }

        public static class FbkFbk
        {
            public static string ChronoWorktime => throw new NotImplementedException("ChronoWorktime: no feedback table of this version gives that column");
        }
    }
}
