/*
 * Converts the FncFace enum to and from its two-letter text form, splits a combined face value
 * into the single faces it holds, and formats a length for a chosen unit. ToFaceString and
 * ToFncFace are inverses for DA to DD. Unknow maps to an empty string, and any unrecognised string
 * parses back to Unknow. GetUniqueFace tests each value with HasFlag, so it treats FncFace as bit
 * flags.
 */
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Fnc
{
    public static class FncHelper
    {
        #region ToString & Parse

        public static string ToFaceString(this FncFace face)
        {
            switch (face)
            {
                case FncFace.DA: return "DA";
                case FncFace.DB: return "DB";
                case FncFace.DC: return "DC";
                case FncFace.DD: return "DD";
                case FncFace.Unknow: return "";
                // Any value not matched above throws, so a combined face must be split with
                // GetUniqueFace before it is converted to text.
                default: throw new ArgumentOutOfRangeException("Not handle FncFace value");
            }
        }

        public static FncFace ToFncFace(this string face)
        {
            if (face == "DA") return FncFace.DA;
            if (face == "DB") return FncFace.DB;
            if (face == "DC") return FncFace.DC;
            if (face == "DD") return FncFace.DD;
            return FncFace.Unknow;
        }

        public static FncFace[] GetUniqueFace(this FncFace face)
        {
            List<FncFace> allFace = new List<FncFace>();

            // Unknow is skipped inside the loop, so it appears in the result only when it is the
            // input itself.
            if (face == FncFace.Unknow)
                allFace.Add(FncFace.Unknow);
            else
            {
                // Enum.GetValues returns the values sorted by their underlying number, so the
                // result array follows that order.
                foreach (FncFace wFaceValue in Enum.GetValues(typeof(FncFace)))
                {
                    if (wFaceValue == FncFace.Unknow)
                        continue;
                    else if (face.HasFlag(wFaceValue))
                    {
                        allFace.Add(wFaceValue);
                    }
                }
            }

            return allFace.ToArray();
        }

        public static string ToUnit(this double value, FncUnit unit)
        {
            // Millimetres use the invariant culture with one to three decimals: 3 gives "3.0" and
            // 1.23456 gives "1.235".
            if (unit == FncUnit.Millimeter)
                return value.ToString("0.0##", CultureInfo.InvariantCulture);
            else
            {
                UnitConverter wUC = new UnitConverter();
                wUC.SP_Type = ValvoNia.Base.Enums.MeasurementType.Meter;
                wUC.SP_Unite = ValvoNia.Base.Enums.Unite.Inch;

                // For Inch, the converted double is written with exactly five decimals. Any other
                // unit falls through to the converter's own text from SetVal.
                if (unit == FncUnit.Inch)
                    return wUC.SetValDouble(value).ToString("0.00000", CultureInfo.InvariantCulture);

                return wUC.SetVal(value);
            }
        }

        #endregion ToString & Parse
    }
}
