/*
 * Wraps SmartXLS workbooks with helpers that read cell values as text, numbers or dates, write a
 * workbook out as CSV in a chosen encoding, turn a zero-based column index into a letter name, and
 * test whether a file or stream holds a workbook. The read helpers return their default when the
 * column index is negative, and otherwise work from getType, getText, getNumber and the cell's
 * custom format. AssertExcelContent copies the input into memory and checks it against two fixed
 * byte signatures in turn. It confirms any match by fully parsing the copy with SpWorkBook.
 */
using SmartXLS;
using ValvoNia.Base.Enums;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ValvoNia.Base.Xls
{
    public static class SmartXLSHelper
    {
        #region "Read"

        /// <summary>
        /// Formats date cells with the shared Variables.Culture.
        /// </summary>
        public static string ReadText(WorkBook workbook, int row, int col, string defaultText = "")
        {
            return ReadText(workbook, row, col, Variables.Culture, defaultText);
        }

        public static string ReadText(WorkBook workbook, int row, int col, CultureInfo culture,
            string defaultText = "")
        {
            // Only a negative column keeps defaultText; the row is passed on unchecked.
            var result = defaultText;

            if (col >= 0)
            {
                const string DateTimeFormat = "dd/MM/yy HH:mm";

                // The date branch runs only when getType reports 1, a CSV separator is set and the
                // cell's custom format contains "date;@", compared case-insensitively; every other
                // case returns the workbook's own text for the cell.
                if (workbook.getType(row, col) == 1)
                {
                    if (workbook.CSVSeparator != 0)
                    {
                        if (
                            workbook.getRangeStyle(row, col, row, col).CustomFormat.ToLower()
                                .Contains("date;@"))
                        {
                            DateTime date;

                            // If the number cannot be read or is not a valid OLE Automation date,
                            // the empty catch leaves result at defaultText rather than falling
                            // back to the cell text.
                            try
                            {
                                date = DateTime.FromOADate(workbook.getNumber(row, col));
                                // For example serial 45000.5 with the format "dd/MM/yy HH:mm"
                                // gives "15/03/23 12:00"; HH is the 24-hour clock, so afternoon
                                // times stay distinct from morning times.
                                result = date.ToString(DateTimeFormat, culture);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            result = workbook.getText(row, col);
                        }
                    }
                    else
                    {
                        result = workbook.getText(row, col);
                    }
                }
                else
                {
                    result = workbook.getText(row, col);
                }
            }

            return result;
        }

        /// <summary>
        /// No type check is made, so the result is whatever getNumber gives for the cell; only a
        /// negative column returns defaultNumber.
        /// </summary>
        public static double ReadNumber(WorkBook workbook, int row, int col, double defaultNumber = 0)
        {
            var result = defaultNumber;

            if (col >= 0)
            {
                result = workbook.getNumber(row, col);
            }

            return result;
        }

        /// <summary>
        /// Negative columns and formats other than Excel and CSV return defaultDateTime, while
        /// parse failures in the CSV path throw rather than returning the default.
        /// </summary>
        public static DateTime? ReadDateTime(WorkBook workbook, int row, int col,
            InterfaceFileFormat format = InterfaceFileFormat.CSV, string parseFormat = "dd/MM/yyyy",
            DateTime? defaultDateTime = null)
        {
            var result = defaultDateTime;

            double number = 0;

            if (col >= 0)
            {
                if (format == InterfaceFileFormat.Excel)
                {
                    // In Excel mode the cell is taken as an OLE Automation serial, so 45000
                    // becomes 15 March 2023.
                    number = workbook.getNumber(row, col);
                    result = DateTime.FromOADate(number);
                }
                else
                {
                    if (format == InterfaceFileFormat.CSV)
                    {
                        var dateText = workbook.getText(row, col);

                        if (workbook.getRangeStyle(row, col, row, col).CustomFormat.ToLower() == "dd/mm/yyyy")
                        {
                            // it is Excel Timestamp
                            DateTime newYears = DateTime.FromOADate(Convert.ToDouble(dateText));

                            dateText = newYears.ToString("dd/MM/yyyy");
                        }


                        // ParseExact uses the invariant culture and throws FormatException when
                        // the text does not fit parseFormat.
                        result = DateTime.ParseExact(dateText, parseFormat, CultureInfo.InvariantCulture);
                    }
                }
            }

            return result;
        }

        #endregion "Read"

        #region "Write"

        /// <summary>
        /// EnumEncoding.ASCII writes nothing; Unicode and UTF8 go through an in-memory copy; any
        /// other value lets SmartXLS write the file directly with its unicode flag set.
        /// </summary>
        public static void WriteCSV(WorkBook workbook, string fileName, char separator, EnumEncoding encoding)
        {
            switch (encoding)
            {
                case EnumEncoding.ASCII:
                    {
                        break;
                    }
                case EnumEncoding.Unicode:
                case EnumEncoding.UTF8:
                    using (var stream = new MemoryStream())
                    {
                        // Writing to a memory stream first lets the text be re-encoded before it
                        // reaches the file.
                        workbook.writeCSV(stream, separator, false, false);

                        // Rewinds so the reader starts at the first byte written.
                        stream.Position = 0;

                        using (var sr = new StreamReader(stream))
                        {
                            // The flag is true only for UTF8, so only that case writes a
                            // byte-order mark; the Unicode case also writes UTF-8, without one.
                            var utf8 = new System.Text.UTF8Encoding(encoding == EnumEncoding.UTF8);

                            // Passing false for append overwrites any existing file.
                            using (var sw = new StreamWriter(fileName, false, utf8))
                            {
                                sw.Write(sr.ReadToEnd());

                                sw.Close();
                            }
                        }
                    }

                    break;

                default:
                    {
                        workbook.writeCSV(fileName, separator, true, false);

                        break;
                    }
            }
        }

        /// <summary>
        /// Passes the unicode flag straight to SmartXLS and writes to the named file.
        /// </summary>
        public static void WriteCSV(WorkBook workbook, string fileName, char separator, bool unicode)
        {
            workbook.writeCSV(fileName, separator, unicode, false);
        }

        #endregion "Write"

        /// <summary>
        /// Recurses on index / 26 - 1 for the leading letters and appends 'A' plus index % 26 as
        /// the last one: 0 gives A, 25 gives Z, 26 gives AA, 701 gives ZZ and 702 gives AAA.
        /// </summary>
        public static string GetExcelColumnName(int index)
        {
            var num = index / 26;
            if (num > 0)
            {
                return GetExcelColumnName(num - 1) +
                       ((char)((index % 26) + 65)).ToString();
            }
            else
            {
                return "" +
                       ((char)((index % 26) + 65)).ToString();
            }
        }

        /// <summary>
        /// A missing file gives None without opening anything; an existing one is opened for the
        /// stream check and closed afterwards.
        /// </summary>
        public static ExcelContent AssertExcelContent(string filePath)
        {
            var result = ExcelContent.None;
            if (new FileInfo(filePath).Exists)
            {
                using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
                {
                    result = AssertExcelContent(fs);
                }
            }

            return result;
        }

        public static ExcelContent AssertExcelContent(Stream candidateStream)
        {
            bool isNewExcel = false,
                isOldExcel = false;
            // Length and the later Seek calls need a seekable stream; a zero-length stream is
            // reported as None.
            if ((candidateStream.Length > 0) == false)
            {
                // empty content
                return ExcelContent.None;
            }

            var bytes = new byte[] { 80, 75, 0x03, 0x04, 0x14, 0x00, 0x06, 0x00 };
            using (var ms = new MemoryStream())
            {
                // CopyTo starts from the stream's current position, so both checks see only the
                // bytes from there on; candidateStream is then rewound to 0.
                candidateStream.CopyTo(ms);

                #region Excel 2007-2013

                try
                {
                    candidateStream.Seek(0, SeekOrigin.Begin);
                    ms.Seek(0, SeekOrigin.Begin);

                    var buffer = new byte[8];
                    // A copy shorter than eight bytes leaves the rest of the buffer zero, so the
                    // comparison fails.
                    ms.Read(buffer, 0, 8);

                    // A signature match alone is not enough: readXLSX must also parse the whole
                    // copy, and if it throws, isNewExcel stays false and the second check runs.
                    if (Enumerable.SequenceEqual(buffer, bytes))
                    {
                        ms.Seek(0, SeekOrigin.Begin);

                        using (var workbook = new SpWorkBook())
                        {
                            workbook.readXLSX(ms);
                            isNewExcel = true;
                        }
                    }
                }
                catch
                {
                    // nothing to do
                }

                #endregion Excel 2007-2013

                #region Excel 97-2003

                if (isNewExcel == false)
                {
                    try
                    {
                        var bytes2 = new byte[] { 0x09, 0x08, 0x10, 0x00, 0x00, 0x06, 0x05, 0x00 };
                        // The second signature is looked for at offset 512 rather than at the
                        // start; seeking past the end of a short copy just makes Read return no
                        // bytes.
                        ms.Seek(512, SeekOrigin.Begin);

                        var buffer = new byte[8];
                        ms.Read(buffer, 0, 8);

                        if (Enumerable.SequenceEqual(buffer, bytes2))
                        {
                            ms.Seek(0, SeekOrigin.Begin);

                            using (var workbook = new SpWorkBook())
                            {
                                // As with the first check, this format counts only if read parses
                                // the copy without throwing.
                                workbook.read(ms);
                                isOldExcel = true;
                            }
                        }
                    }
                    catch
                    {
                        // nothing to do
                    }
                }

                #endregion Excel 97-2003
            }

            // New wins over Old, and content that passes neither check is Bad, which stays
            // distinct from None for empty or missing input.
            if (isNewExcel)
            {
                return ExcelContent.New;
            }
            else
            {
                if (isOldExcel)
                {
                    return ExcelContent.Old;
                }
                else
                {
                    return ExcelContent.Bad;
                }
            }
        }
    }
}
