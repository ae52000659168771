/*
 * String and row extensions for the workshop assistant. The string helpers strip a barcode-type
 * prefix and read what follows as decimal or base-36 ids, or split a multi-part barcode on the
 * shared separator. The other helpers rank feedback rows by production entity type, cut times to
 * the minute and apply a fixed grid style. Most methods forward to library string and conversion
 * functions, and the parsers build on Mid, SpSubstring and FromBase36. They keep no state and need
 * no call order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WA.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Processes.Plm;

namespace Jalvavel.WorkshopAssistant
{
    internal static class Extension
    {
        #region String Extension

        public static string Mid(this string value, int start)
        {
            return ValvoNia.Base.WA.Extensions.StringExtensions.Mid(value, start);
        }

        public static int MidInt(this string value, int start)
        {
            return Mid(value, start).ToInt32();
        }

        public static int InnerId(this string value)
        {
            // Skips as many characters as the Operator barcode description has, then reads the
            // rest as a decimal integer.
            return value.MidInt(BarcodeType.Operator.GetDescription().Length);
        }

        public static int InnerBase36Id(this string value)
        {
            // Same skip as InnerId, but the rest is read as base-36, and the long result is cast
            // to int without a range check.
            return (int) value.Mid(BarcodeType.Operator.GetDescription().Length).FromBase36();
        }

        public static int ParseFirstBase36Id(this string value)
        {
            // Reads the text between the OpeIn prefix and the first separator. For example, a
            // 3-character prefix with the separator at index 7 gives SpSubstring(3, 4).
            return (int) value.SpSubstring(BarcodeType.OpeIn.GetDescription().Length,
                value.IndexOf(SpCommonProcess.BARCODE_INFOS_SEPARATOR) - BarcodeType.OpeIn.GetDescription().Length)
                .FromBase36();
        }

        public static int ParseLastBase36Id(this string value)
        {
            // Reads the text after the first separator; any later separators stay inside the
            // parsed text.
            return (int) value.SpSubstring(value.IndexOf(SpCommonProcess.BARCODE_INFOS_SEPARATOR) + 1,
                    value.Length - value.IndexOf(SpCommonProcess.BARCODE_INFOS_SEPARATOR))
                .FromBase36();
        }

        /// <summary>
        /// Reads a base-36 text (the ids the tracking and stock-movement codes carry).
        /// </summary>
        public static long FromBase36(this string value)
        {
            return ConversionFunctions.FromBase36(value);
        }

        public static string InnerValue(this string value)
        {
            return ValvoNia.Base.WA.Extensions.StringExtensions.InnerValue(value);
        }

        public static string InnerCastValue(this string value)
        {
            return ValvoNia.Base.WA.Extensions.StringExtensions.InnerCastValue(value);
        }

        /// <summary>
        /// SubString（輸入參數為起始位置和長度）
        /// </summary>
        public static string SpSubstring(this string str, int start, int length)
        {
            return StringFunctions.SP_Substring(str, start, length);
        }

        #endregion

        public static int ToPdeTypOrder(this View_Feedback_Man_Row vfmRow)
        {
            // Builds a sort key: Manual always sorts first (0) and Undefined last (99). Every
            // other type sorts by the numeric value of PDE_TYP, so a type stored as 3 gets 3.
            switch (vfmRow.PDE_TYP.ToEnumType<ProductionEntityType>())
            {
                case ProductionEntityType.Manual: return 0;
                case ProductionEntityType.Undefined: return 99;
                default: return vfmRow.PDE_TYP.ToInt32();
            }
        }

        public static DateTime GetWithoutSeconds(this DateTime parametre)
        {
            // Drops seconds and sub-second parts, so 14:37:52.5 becomes 14:37:00. The new value
            // has DateTimeKind.Unspecified whatever the input's kind was.
            return new DateTime(parametre.Year, parametre.Month, parametre.Day, parametre.Hour, parametre.Minute, 0);
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo")]
        public static void InitDataGridView(this SP_DataGridView dgv)
        {
            dgv.RowTemplateHeight = 36;
            dgv.ColumnHeadersHeight = 26;
            // The same 12-point font is set on the default cell style and again through SetFont.
            dgv.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));

            dgv.SetFont(new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
        }

        public static (int wsId, double empId, double machId, int operationTypeId) ParseTrackingIdInfos(
            this string value)
        {
            // All four values stay 0 when the input is null, empty or whitespace.
            var result1 = 0;
            double result2 = 0, result3 = 0;
            var result4 = 0;
            if (!String.IsNullOrWhiteSpace(value))
            {
                // Replace removes every occurrence of the Operator prefix, not only a leading one.
                value = value.Replace(BarcodeType.Operator.GetDescription(), string.Empty);
                // Parts are read in a fixed order: workstation, employee, machine, operation type.
                // A value with only two parts fills wsId and empId and leaves the other two at 0.
                var parts = value.Split(new[] { SpCommonProcess.BARCODE_INFOS_SEPARATOR }, StringSplitOptions.None);
                if (parts.Length > 0)
                {
                    result1 = (int) parts[0].FromBase36();
                }

                if (parts.Length > 1)
                {
                    result2 = parts[1].FromBase36();
                }

                if (parts.Length > 2)
                {
                    result3 = parts[2].FromBase36();
                }

                if (parts.Length > 3)
                {
                    result4 = (int) parts[3].FromBase36();
                }
            }

            return (result1, result2, result3, result4);
        }

        public static (int operationTypeId, string prefix) ParseStockMovementInfos(this string value)
        {
            var result2 = string.Empty;
            // -1 signals that there is no operation type when the input is blank.
            var result1 = -1;
            if (!String.IsNullOrWhiteSpace(value))
            {
                value = value.Replace(BarcodeType.StockMovement.GetDescription(), string.Empty);
                var parts = value.Split(new[] { SpCommonProcess.BARCODE_INFOS_SEPARATOR }, StringSplitOptions.None);
                if (parts.Length > 0)
                {
                    result1 = (int) parts[0].FromBase36();
                }

                if (parts.Length > 1)
                {
                    if (!string.IsNullOrWhiteSpace(parts[1]))
                    {
                        // The prefix is kept only when the second part starts with the OpeStock
                        // description. Substring(3) then drops exactly three characters, which
                        // removes the whole prefix only when that description is three characters
                        // long.
                        if (parts[1].StartsWith(BarcodeType.OpeStock.GetDescription()))
                        {
                            result2 = parts[1].Substring(3);
                        }
                    }
                }
            }

            return (result1, result2);
        }
    }
}
