/*
 * Tells whether a part code ends in the left or the right suffix. It upper-cases the code before
 * the check, and a null or blank code is neither left nor right.
 */
using System;

namespace Jalvavel.Processes.Base.Interfaces.BeltaDex
{
    public static class BeltaDexFileHelper
    {
        public static bool IsLeftOrRight(string partCode)
        {
            // True when either suffix check matches.
            return IsLeft(partCode) || IsRight(partCode);
        }

        public static bool IsLeft(string partCode)
        {
            if (string.IsNullOrWhiteSpace(partCode))
                return false;
            else
            {
                // Upper-casing first means the input's case does not affect the suffix comparison.
                partCode = partCode.ToUpperInvariant();
                return partCode.EndsWith(ValvoNia.Base.Extensions.StringExtensions.Right("-L", 1));
            }
        }

        public static bool IsRight(string partCode)
        {
            if (string.IsNullOrWhiteSpace(partCode))
                return false;
            else
            {
                partCode = partCode.ToUpperInvariant();
                return partCode.EndsWith(ValvoNia.Base.Extensions.StringExtensions.Right("-R", 1));
            }
        }
    }
}
