/*
 * Adds SmartXLS workbook helpers for naming cells, formatting dates, merging, aligning and
 * bordering ranges and placing bitmaps, plus the data types that carry transmittal generation
 * parameters, import inputs and import results. Each range helper reads the current style of the
 * range, changes only the fields whose arguments pass its threshold, and writes the style back
 * over the same range. AddPicture turns the bitmap's pixel size into column and row spans by
 * walking the sheet's column widths and row heights, so those sizes must be set before it is
 * called. TransmittalImportResult copies a TransmittalDoc's type and file name but not its
 * content.
 */
using Ionic.Zlib;

using ValvoNia.Base.Extensions;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalAction;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Jalvavel.Processes.Plm.Blueprints
{
    internal static class ExcelExtension
    {
        /// <summary>
        /// Lower bound used by ToExcelDateString: any date earlier than this is shown as an empty
        /// string.
        /// </summary>
        static DateTime _1900 = new DateTime(1900, 1, 1);
        /// <summary>
        /// The row and the column are zero-based, and the column is written as spreadsheet
        /// letters (A..Z, AA, AB, ...) by SmartXLSHelper, so (0, 0) gives "A1".
        /// </summary>
        internal static string CellName(int row, int col)
        {
            return $"{ValvoNia.Base.Xls.SmartXLSHelper.GetExcelColumnName(col)}{row + 1}";
        }
        /// <summary>
        /// Writes the absolute value in base 26 with A as the zero digit, most significant letter
        /// first, so 1 gives "B", 26 gives "BA" and 27 gives "BB"; a negative input gets a leading
        /// minus sign.
        /// </summary>
        public static string DecimalToAlphabet(long decimalNumber)
        {
            // Zero needs its own case because the loop below writes no letter for it.
            if (decimalNumber == 0) return "A";

            long number = Math.Abs(decimalNumber);
            // 64 slots are more than the 14 base-26 digits that the largest long needs.
            int digits = 64;
            char[] buffer = new char[digits];
            int index = digits - 1;
            while (number != 0)
            {
                int remainder = (int)(number % 26);
                buffer[index--] = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[remainder];
                number = number / 26;
            }
            // The letters fill the buffer from the end, so only the slots after the last written
            // index hold the result.
            string ret = new string(buffer, index + 1, digits - index - 1);
            return decimalNumber < 0 ? string.Concat("-", ret) : ret;
        }
        internal static string ToExcelDateString(this object input)
        {
            var tmp = input.ToDateTime(true);
            // The "d" format gives the current culture's short date pattern, and only the date
            // part is kept.
            return tmp < _1900 ? string.Empty : $"{tmp.Date:d}";
        }
        /// <summary>
        /// Alignment arguments are applied only when greater than zero, so both the -1 default and
        /// 0 leave the range's alignment unchanged.
        /// </summary>
        internal static void MergeCells(this SmartXLS.WorkBook wb, int row1, int col1, int row2, int col2, short hAlign = -1, short vAlign = -1)
        {
            var rangeStyle = wb.getRangeStyle(row1, col1, row2, col2);
            rangeStyle.MergeCells = true;
            if (hAlign > 0)
                rangeStyle.HorizontalAlignment = hAlign;
            if (vAlign > 0)
                rangeStyle.VerticalAlignment = vAlign;

            wb.setRangeStyle(rangeStyle, row1, col1, row2, col2);
        }
        /// <summary>
        /// An omitted end row or column limits the range to the start row or column; unlike
        /// MergeCells, an alignment of 0 is applied and only negative values are skipped.
        /// </summary>
        internal static void AlignCells(this SmartXLS.WorkBook wb, int row1, int col1, int row2 = -1, int col2 = -1, short hAlign = -1, short vAlign = -1)
        {
            if (row2 < 0) row2 = row1;
            if (col2 < 0) col2 = col1;

            var rangeStyle = wb.getRangeStyle(row1, col1, row2, col2);

            if (hAlign >= 0)
                rangeStyle.HorizontalAlignment = hAlign;
            if (vAlign >= 0)
                rangeStyle.VerticalAlignment = vAlign;

            wb.setRangeStyle(rangeStyle, row1, col1, row2, col2);
        }

        /// <summary>
        /// Border styles are applied only when greater than zero. allOuter takes precedence and
        /// sets all four sides; otherwise hOuter replaces top and bottom and vOuter replaces left
        /// and right, overriding the single-side arguments. bothInner likewise replaces both inside
        /// borders.
        /// </summary>
        internal static void SetBorderCells(this SmartXLS.WorkBook wb, int row1, int col1, int row2, int col2,
            short allOuter = -1, short vOuter = -1, short hOuter = -1,
            short top = -1, short bottom = -1, short left = -1, short right = -1,
            short bothInner = -1, short vInner = -1, short hInner = -1)
        {
            var rangeStyle = wb.getRangeStyle(row1, col1, row2, col2);

            if (allOuter > 0)
            {
                top = bottom = left = right = allOuter;
            }
            else
            {
                if (hOuter > 0)
                    top = bottom = hOuter;
                if (vOuter > 0)
                    left = right = vOuter;
            }

            if (top > 0)
                rangeStyle.TopBorder = top;
            if (bottom > 0)
                rangeStyle.BottomBorder = bottom;
            if (left > 0)
                rangeStyle.LeftBorder = left;
            if (right > 0)
                rangeStyle.RightBorder = right;

            if (bothInner > 0)
                vInner = hInner = bothInner;
            if (hInner > 0)
                rangeStyle.HorizontalInsideBorder = hInner;
            if (vInner > 0)
                rangeStyle.VerticalInsideBorder = vInner;

            wb.setRangeStyle(rangeStyle, row1, col1, row2, col2);
        }
        /// <summary>
        /// Places the bitmap with its top-left corner at column x1, row y1 (fractions allowed) and
        /// returns the truncated row where it ends. Without x2, the width in inches times 3500 is
        /// consumed column by column: 192 px at 96 dpi gives 7000, which with columns 3000 wide
        /// ends at x1 + 2 + 1000/3000. With x2 given, the covered width sets an effective vertical
        /// resolution so that the height keeps the bitmap's aspect ratio.
        /// </summary>
        internal static int AddPicture(this SmartXLS.WorkBook wb, Bitmap bitmap,
            double x1, double y1, double x2 = -1, double y2 = -1)
        {
            int y = -1;
            int vres = -1;

            if (x2 < 0)
            {
                int w = (int)((double)bitmap.Width / bitmap.HorizontalResolution * 3500);
                x2 = x1;

                while (w > 0)
                {
                    int rw = wb.getColWidth((int)x2);

                    if (rw < w)
                    {
                        ++x2;
                        w -= rw;
                    }
                    else
                    {
                        x2 += (double)w / rw;
                        w = 0;
                    }
                }
            }
            else
            {
                int w = 0;
                // The last column may be covered only in part, so only that fraction of its width
                // is counted.
                for (int i = (int)x1; i < x2; ++i)
                {
                    if (x2 - i >= 1)
                        w += wb.getColWidth((int)i);
                    else
                        w += (int)(wb.getColWidth((int)i) * (x2 - i));
                }

                // Scales the vertical resolution by natural width over available width: a natural
                // 7000 placed in w = 3500 doubles vres and so halves the computed height.
                vres = (int)((bitmap.Width * 3500 * bitmap.VerticalResolution) / (w * bitmap.HorizontalResolution));
            }

            if (y2 < 0)
            {
                // The height in inches times 1250 is consumed row by row in the same way as the
                // width; a vres that is not positive falls back to the bitmap's own resolution.
                int h = (int)((double)bitmap.Height / (vres > 0 ? vres : bitmap.VerticalResolution) * 1250);

                y2 = y1;
                while (h > 0)
                {
                    int rh = wb.getRowHeight((int)y2);
                    if (rh < h)
                    {
                        h -= rh;
                        ++y2;
                    }
                    else
                    {
                        y2 += (double)h / rh;
                        h = 0;
                    }
                }
            }

            using (var stream = new MemoryStream())
            {
                // The bytes passed to addPicture are written in the format the bitmap was loaded
                // from.
                bitmap.Save(stream, bitmap.RawFormat);

                y = (int)y2;
                wb.addPicture(x1, y1, x2, y2, stream.ToArray());
            }

            return y;
        }
    }
    /// <summary>
    /// Parameters for generating a transmittal document; EmailContacts can be set only from inside
    /// this assembly.
    /// </summary>
    public class TransmittalDocGenParam
    {
        public TransmittalDocType DocTypeWanted { get; set; }
        public Transmittal_Row TransmittalRow { get; set; }
        public TransmittalAction_Table TransmittalActionsTable { get; set; }
        public EmailContactList EmailContacts { get; internal set; }
    }
    /// <summary>
    /// Input of the import process: the documents to import and an optional transmittal table, null
    /// by default, which is passed on to TransmittalStateManager.
    /// </summary>
    public class TransmittalImportArgs
    {
        public IEnumerable<TransmittalDoc> DocList => _DocList;
        public Transmittal_Table TransmittalTable => _TransmittalTable;

        private Transmittal_Table _TransmittalTable;
        private IEnumerable<TransmittalDoc> _DocList;

        public TransmittalImportArgs(IEnumerable<TransmittalDoc> docList, Transmittal_Table transmittalTable = null)
        {
            _DocList = docList;
            _TransmittalTable = transmittalTable;
        }
    }
    /// <summary>
    /// Result for each imported document; the import process sets Error on it.
    /// </summary>
    public class TransmittalImportResult : TransmittalDoc
    {
        public TransmittalImportResult()
        {
        }
        public TransmittalImportResult(TransmittalDoc source) : this()
        {
            DocType = source.DocType;
            FileName = source.FileName;

            // On pas besoin de renvoyer le contenu du fichier
            Content = null;
        }
    }
}
