/*
 * Extends the SmartXLS WorkBook so that CSV input can be read back as the raw split lines of the
 * file as well as through the workbook's parsed cells. read and readCSV record the CSV path in
 * CSVFilePathRead. readCSVFile caches that file's lines split on CSVSeparator. readText serves
 * type-1 cells from that cache when a separator and a path are set, and readNumber and
 * readDateTime build on getNumber, getText and readText. GetFileExcelOrCSV picks the reader by
 * file extension and disposes the workbook if loading fails.
 */
using SmartXLS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
namespace ValvoNia.Base.Xls
{
    public sealed class SpWorkBook : WorkBook
    {
 
        /// <summary>
        /// Holds the cached split lines and the path they came from; readCSVFile replaces both
        /// together.
        /// </summary>
        private List<List<string>> _fileCSVLines;
        private string _fileCSVLinesPath;
        public static string ex = "";

        public string CSVFilePathRead { get; private set; }

        /// <summary>
        /// These methods hide the base ones with new, so the path is recorded only when they are
        /// called through an SpWorkBook reference; the extension check ignores case.
        /// </summary>
        public new void read(string filename)
        {
            if (Path.GetExtension(filename).ToUpperInvariant() == ".CSV")
            {
                this.CSVFilePathRead = filename;
                
            }
            base.read(filename);
        }

        public new void readCSV(string filename)
        {
            this.CSVFilePathRead = filename;
            base.readCSV(filename);
        }


        /// <summary>
        /// Uses the path from the last CSV read on this instance.
        /// </summary>
        public List<List<string>> readCSVFile()
        {
            return this.readCSVFile(this.CSVFilePathRead);
        }

        /// <summary>
        /// Lines are cached per instance. The cache is rebuilt whenever the filename differs from
        /// the file last cached, so reading another file does not keep its lines for later calls.
        /// </summary>
        public List<List<string>> readCSVFile(string filename, Encoding encoding = null)
        {
            // The cache is keyed on filename alone, so a later call with a different encoding
            // returns the lines already cached.
            if (filename != _fileCSVLinesPath || _fileCSVLines == null)
            {
                _fileCSVLines = new List<List<string>>();
                _fileCSVLinesPath = filename;

                string[] lines = null;

                if (encoding == null)
                {
                    lines = File.ReadAllLines(filename);
                }
                else
                {
                    lines = File.ReadAllLines(filename, encoding);
                }

                for (int i = 0; i < lines.Length; i += 1)
                {
                    // Split keeps empty fields, so with ';' as separator the line "a;;b" gives
                    // "a", "" and "b".
                    var collection = lines[i].Split(this.CSVSeparator).ToList();

                    _fileCSVLines.Add(collection);
                }
            }

            return _fileCSVLines;
        }

        public string readText(int row, int col, string defaultText = "")
        {
            var result = defaultText;

            // A negative row or column returns defaultText.
            if (col >= 0 && row >= 0)
            {
                if (this.getType(row, col) == 1)
                {
                    if (this.CSVSeparator != 0)
                    {
                        if (string.IsNullOrEmpty(this.CSVFilePathRead) == false)
                        {
                            // Returns the raw text at that position in the file rather than the
                            // workbook's value; a row or column past the end of the split lines
                            // throws ArgumentOutOfRangeException.
                            result = this.readCSVFile()[row][col];
                        }
                        else
                        {
                            result = this.getText(row, col);
                        }
                    }
                    else
                    {
                        result = this.getText(row, col);
                    }
                }
                else
                {
                    result = this.getText(row, col);
                }
            }

            return result;
        }

        public double readNumber(int row, int col, double defaultNumber = 0)
        {
            var result = defaultNumber;

            // Cells of type 1 are read as numbers, and the trimmed text of any other cell is
            // parsed with the current culture.
            if (this.getType(row, col) == 1)
            {
                result = this.getNumber(row, col);
            }
            else
            {
                string text = this.getText(row, col)?.Trim();

                // TryParse sets result to 0 on failure, so the default is put back; null text also
                // fails here.
                if (double.TryParse(text, out result) == false)
                {
                    result = defaultNumber;
                }
            }

            return result;
        }

        public DateTime? readDateTime(int row, int col,
            InterfaceFileFormat format = InterfaceFileFormat.CSV, string parseFormat = "dd/MM/yyyy",
            DateTime? defaultDateTime = null)
        {
            var result = defaultDateTime;

            double number = 0;

            if (col >= 0)
            {
                if (format == InterfaceFileFormat.Excel)
                {
                    number = this.getNumber(row, col);
                    result = DateTime.FromOADate(number);
                }
                else if (format == InterfaceFileFormat.CSV)
                {
                    // With a recorded CSV file this is the raw field text, and ParseExact throws
                    // FormatException when it does not match parseFormat.
                    string dateText = this.readText(row, col);

                    result = DateTime.ParseExact(dateText, parseFormat, CultureInfo.InvariantCulture);
                }
            }

            return result;
        }

        public void writeText(int row, int col, string text)
        {
            // A negative column is ignored without error.
            if (col >= 0)
            {
                this.setText(row, col, text);
            }
        }

        public static SpWorkBook GetFileExcelOrCSV(string filePath, string cSVSeparator)
        {
            // A null, empty or whitespace path throws before any workbook is created.
            if (String.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException("Incorrect FilePath Value");
            }

            SpWorkBook result = new SpWorkBook();
            try
            {
                // Extension matching ignores case; .XLS and .CSV go through the hiding read and
                // readCSV so that CSV paths are recorded, while .XLSX uses the base readXLSX.
                var extension = Path.GetExtension(filePath).ToUpperInvariant();

                if (extension == ".XLS")
                {
                    result.read(filePath);
                }
                else if (extension == ".CSV")
                {
                    // Char.Parse throws unless cSVSeparator is exactly one character, and the
                    // catch handles that throw like a load failure.
                    result.CSVSeparator = Char.Parse(cSVSeparator);

                    result.readCSV(filePath);
                }
                else if (extension == ".XLSX")
                {
                    result.readXLSX(filePath);
                }
                else
                {
                    throw new Exception("File Type not supported");
                }

                return result;

            }
            catch (Exception ex)
            {
                // Disposes the partly loaded workbook before rethrowing, so the caller owns a
                // workbook only when loading succeeds.
                if (result != null)
                {
                    result.Dispose();
                }
                
                throw ex;
            }
        }
    }
}
