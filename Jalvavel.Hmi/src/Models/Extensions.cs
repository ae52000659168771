/*
 * Extension helpers for doubles and font types. A double counts as having a value unless it is
 * NaN. Each listed font type maps to a fixed width, and any other font falls back to 10.
 */
using Jalvavel.Hmi.Gateway;
using Jalvavel.Hmi.Gateway.Api.Model;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Models
{
    public static class Extensions
    {
        /// <summary>
        /// NaN is the only value treated as missing, so zero and both infinities count as set.
        /// </summary>
        public static bool HasValue(this double input)
        {
            return !double.IsNaN(input);
        }

        /// <summary>
        /// For fonts with two numbers in the name, the result is the second number, e.g. FNTJ30X18
        /// gives 18 and FNTP05X05 gives 5; the numbered FNTJ1 to FNTJ4 fonts all share 10.
        /// </summary>
        public static double WidthMm(this FontType input)
        {
            switch (input)
            {
                case FontType.FNTJ20X12:
                    return 12;
                case FontType.FNTJ30X18:
                    return 18;
                case FontType.FNTJ40X25:
                    return 25;
                case FontType.FNTJ50X31:
                    return 31;
                case FontType.FNTJ67X40:
                    return 40;
                case FontType.FNTJ1:
                case FontType.FNTJ2:
                case FontType.FNTJ3:
                case FontType.FNTJ4:
                    return 10;
                case FontType.FNT05X05:
                case FontType.FNTP05X05:
                    return 5;
                case FontType.FNT10X10:
                case FontType.FNTP10X10:
                    return 10;
                case FontType.FNT16X16:
                case FontType.FNTP16X16:
                    return 16;
                case FontType.FNT20X20:
				case FontType.FNTP20X20:
                    return 20;
                case FontType.FNT30X30:
				case FontType.FNTP30X30:
                    return 30;
                case FontType.FNT50X50:
				case FontType.FNTP50X50:
                    return 50;
            }
            // Any font without a case, including enum members added later, silently gets 10
            // instead of raising an error.
            return 10;
        }
    }
}
