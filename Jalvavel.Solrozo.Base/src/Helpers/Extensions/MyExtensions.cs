using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Helpers.Extensions {
    public static class MyExtensions {

        // default chars to strip
        public static char[] StripChars = new char[] { '\0', ' ' };


        /// <summary>
        /// Trims only the end, using '\0', space and any extra chars. A null value throws. Calling
        /// with no extra chars passes an empty array, so only the defaults apply.
        /// </summary>
        public static string StripEnd(this string value, params char[] moreStripChars) {
            // combine all the characters to strip
            // the new list makes a copy of the StripChars array, avoiding potential threading issues
            List<char> list = new List<char>(StripChars);
            // A null array passed explicitly throws here.
            list.AddRange(moreStripChars);

            return value.TrimEnd(list.ToArray());

        }

    }
}
