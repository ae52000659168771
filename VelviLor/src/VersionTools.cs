/*
 * Keeps a version's major number and sets minor to 99, e.g. 3.2.1 becomes 3.99.
 */
using System;

namespace VelviLor
{
    public static class VersionTools
    {
        public static Version LeapVersionToMinor99(Version original)
        {
            return new Version(original.Major, 99);
        }

        public static Version LeapVersionToMinor99(string original)
        {
            // Throws on null or text without a minor part, such as "3".
            var v = new Version(original);
            return LeapVersionToMinor99(v);
        }
    }
}
