/*
 * Parses length text, scaling a trailing M by 1000, maps four angle values to a CutType, and
 * defines an attribute attaching an item code to a field.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Geom;
using System;

namespace Jalvavel.Interfaces.VelleTor.Base
{
    internal static class Helper
    {
        /// <summary>
        /// Blank text gives 0. An M counts only past the first character and scales by 1000 only
        /// when last, but every M is removed: "2.5m" gives 2500, "25MM" gives 25.
        /// </summary>
        public static double GetMetricValue(string textValue)
        {
            int index = 0;
            double resukt = 0;
            double multipli = 1;

            if (!string.IsNullOrWhiteSpace(textValue))
            {
                var valueText = textValue.ToUpperInvariant().ToTrim();
                index = valueText.IndexOf(nameof(ValvoNia.Geom.UnitOfLength.M));
                if (index > 0)
                {
                    if (index == valueText.Length - 1) multipli = 1000;
                    valueText = valueText.Replace(nameof(ValvoNia.Geom.UnitOfLength.M), string.Empty);
                }

                resukt = valueText.ToDouble() * multipli;
            }

            return resukt;
        }

        /// <summary>
        /// Any of c00/c01 at or above 0.01 picks CDCBM (one), CBOM (opposite signs) or CBIM (same);
        /// c10/c11 decide the A variants only when c00 and c01 are both small. E.g. (30, -30, 5, 5)
        /// gives CBOM.
        /// </summary>
        public static CutType GetCutType(double c00, double c01, double c10, double c11)
        {
            var result = CutType.CD;
            if (Math.Abs(c00) < 0.01 && Math.Abs(c01) < 0.01 && Math.Abs(c10) < 0.01 && Math.Abs(c11) < 0.01) result = CutType.CD;
            else if ((Math.Abs(c00) >= 0.01 && Math.Abs(c01) < 0.01) || (Math.Abs(c01) >= 0.01 && Math.Abs(c00) < 0.01)) result = CutType.CDCBM;
            else if ((c00 > 0 && c01 < 0) || (c00 < 0 && c01 > 0)) result = CutType.CBOM;
            else if ((c00 > 0 && c01 > 0) || (c00 < 0 && c01 < 0)) result = CutType.CBIM;
            else if ((Math.Abs(c10) >= 0.01 && Math.Abs(c11) < 0.01) || (Math.Abs(c11) >= 0.01 && Math.Abs(c10) < 0.01)) result = CutType.CDCBA;
            else if ((c10 > 0 && c11 < 0) || (c10 < 0 && c11 > 0)) result = CutType.CBOA;
            else if ((c10 > 0 && c11 > 0) || (c10 < 0 && c11 < 0)) result = CutType.CBIA;
            return result;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ItemCodeAttribute : Attribute
    {
        public string ItemCode { get; set; }

        public ItemCodeAttribute(string itemCode)
        {
            ItemCode = itemCode;
        }
    }
}
