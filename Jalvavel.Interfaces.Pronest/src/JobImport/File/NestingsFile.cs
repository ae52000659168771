/*
 * Reads a semicolon-separated export file into a read-only list of Nesting blocks and derives
 * project, drawing, painting and product fields from the file name. Read loads the rows as code
 * page 1252 text and cuts them into blocks, each starting at a row whose first cell begins with
 * "#". It hands every block to Nesting.Read through ReadNestingFile. The static ReadFromFile
 * helpers give bounds-checked, trimmed cell access used by NestingPart.Read, and Culture supplies
 * the en-US culture for number parsing. GetParts and GetNestingPart total or search across all
 * blocks once the file is built.
 */
namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using SmartXLS;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Xls;
    using NormeLin;

    /// <summary>
    /// Defines the <see cref="NestingsFile" />.
    /// </summary>
    public class NestingsFile : ReadOnlyCollection<Nesting>
    {
        /// <summary>
        /// Defines the InchLabel.
        /// </summary>
        public const string InchLabel = "in.";

        /// <summary>
        /// Defines the LbLabel.
        /// </summary>
        public const string LbLabel = "lb";

        #region Fields

        /// <summary>
        /// Cache for GetParts; it is built on the first call and then returned as is, so later
        /// calls see the same dictionary instance.
        /// </summary>
        private Dictionary<string, int> parts;

        #endregion

        #region Properties

        private static CultureInfo culture;

        /// <summary>
        /// Gets the Culture.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                // Created on first use and kept, so the size and weight parsing in NestingPart and
                // Size reads decimal points and thousands separators the en-US way, whatever the
                // machine's settings are.
                if (culture == null)
                {
                    culture = CultureInfo.CreateSpecificCulture("en-US");
                }

                return culture;
            }
        }

        private string fileName;

        /// <summary>
        /// Gets the FileName.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }

            private set => fileName = value;
        }

        private string projectNumber;

        /// <summary>
        /// Gets the ProjectNumber.
        /// </summary>
        public string ProjectNumber
        {
            get
            {
                return projectNumber;
            }

            private set => projectNumber = value;
        }

        private string drawing;

        /// <summary>
        /// Gets the Drawing.
        /// </summary>
        public string Drawing
        {
            get
            {
                return drawing;
            }

            private set => drawing = value;
        }

        private string painting;

        /// <summary>
        /// Gets the Painting.
        /// </summary>
        public string Painting
        {
            get
            {
                return painting;
            }

            private set => painting = value;
        }

        private string productCode;

        /// <summary>
        /// Gets the ProductCode.
        /// </summary>
        public string ProductCode
        {
            get
            {
                return productCode;
            }

            private set => productCode = value;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NestingsFile"/> class.
        /// </summary>
        /// <param name="files">The files<see cref="List{Nesting}"/>.</param>
        private NestingsFile(List<Nesting> files) : base(files)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// The GetParts.
        /// </summary>
        /// <returns>The <see cref="Dictionary{string, int}"/>.</returns>
        public Dictionary<string, int> GetParts()
        {
            if (parts == null)
            {
                parts = new Dictionary<string, int>();
                // Sums the values of equal keys over every nesting: one nesting giving {P1: 2} and
                // another giving {P1: 3, P2: 1} produce {P1: 5, P2: 1}. Keys use the dictionary's
                // default comparison, so keys that differ only by case stay separate.
                foreach (Nesting nesting in this)
                {
                    foreach (KeyValuePair<string, int> item in nesting.GetParts())
                    {
                        if (parts.ContainsKey(item.Key))
                        {
                            parts[item.Key] = parts[item.Key] + item.Value;
                        }
                        else
                        {
                            parts.Add(item.Key, item.Value);
                        }
                    }
                }
            }

            return parts;
        }

        /// <summary>
        /// The GetNestingPart.
        /// </summary>
        /// <param name="partName">The partName<see cref="string"/>.</param>
        /// <returns>The <see cref="NestingPart"/>.</returns>
        public NestingPart GetNestingPart(string partName)
        {
            Nesting nesting = null;
            return GetNestingPart(partName, out nesting);
        }

        /// <summary>
        /// The GetNestingPart.
        /// </summary>
        /// <param name="partName">The partName<see cref="string"/>.</param>
        /// <param name="nesting">The nesting<see cref="Nesting"/>.</param>
        /// <returns>The <see cref="NestingPart"/>.</returns>
        public NestingPart GetNestingPart(string partName, out Nesting nesting)
        {
            nesting = null;
            // Nestings are searched in file order and the first one that returns a part wins; when
            // none does, both the result and nesting are null.
            foreach (Nesting item in this)
            {
                NestingPart part = item.GetNestingPart(partName);
                if (part != null)
                {
                    nesting = item;
                    return part;
                }
            }

            return null;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// The Read.
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        /// <returns>The <see cref="NestingsFile"/>.</returns>
        public static NestingsFile Read(string filePath)
        {
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
            List<Nesting> files = new List<Nesting>();
            NestingsFile res;
            using (SpWorkBook workBook = new SpWorkBook())
            {
                workBook.CSVSeparator = ';';
                List<List<string>> data = workBook.readCSVFile(filePath, System.Text.Encoding.GetEncoding(1252));
                // Stays null until the first "#" row, so any rows before it belong to no block and
                // are dropped.
                List<List<string>> nestingLines = null;
                foreach (List<string> line1 in data)
                {
                    // Each row whose trimmed first cell starts with "#" closes the current block
                    // and opens a new one that includes this row, so rows #1, a, b, #2, c give the
                    // blocks [#1, a, b] and [#2, c]. Every row must have at least one cell,
                    // because the first cell is read directly. On the first pass nestingLines is
                    // null and ReadNestingFile does nothing.
                    if (line1[0].Trim().StartsWith("#"))
                    {
                        _ = ReadNestingFile(files, nestingLines);
                        nestingLines = new List<List<string>>();
                    }

                    if (nestingLines != null)
                    {
                        nestingLines.Add(line1);
                    }
                }

                // Flushes the last block, which no later "#" row would close.
                _ = ReadNestingFile(files, nestingLines);
            }

            res = new NestingsFile(files);
            // The name is upper-cased before parsing, so the 'P' searches below also match a
            // lower-case p in the file name.
            string line = fileNameWithoutExtension.ToUpper();
            res.FileName = line;
            if (line.Length < 4)
            {
                return res;
            }

            // For the name 1234ABCP1P22, the first four characters give ProjectNumber 1234 and the
            // text before the next P gives Drawing ABC. The P-led piece up to the following P
            // gives Painting P1, and the rest, P22, becomes ProductCode. Each early return leaves
            // the remaining fields null.
            res.ProjectNumber = ReadLine(ref line, 4);
            // An index of 0 or -1 means the remainder starts with P or contains no P, so no
            // drawing can be taken and parsing stops.
            int index = line.IndexOf('P');
            if (index <= 0)
            {
                return res;
            }

            res.Drawing = ReadLine(ref line, index);
            if (line.Length <= 2)
            {
                return res;
            }

            // Searching from position 1 skips the P that now starts the remainder, so the split
            // falls at the second P.
            index = line.IndexOf('P', 1);
            if (index <= 0)
            {
                return res;
            }

            res.Painting = ReadLine(ref line, index);
            res.ProductCode = line;
            return res;
        }

        /// <summary>
        /// The ReadLine.
        /// </summary>
        /// <param name="line">The line<see cref="string"/>.</param>
        /// <param name="lineIndex">The lineIndex<see cref="int"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private static string ReadLine(ref string line, int lineIndex)
        {
            // Splits line at lineIndex, stores the tail back into line and returns the head, which
            // lets Read consume the file name from left to right.
            string[] res = ReadLine(line, lineIndex);
            line = res[1];
            return res[0];
        }

        /// <summary>
        /// The ReadLine.
        /// </summary>
        /// <param name="line">The line<see cref="string"/>.</param>
        /// <param name="lineIndex">The lineIndex<see cref="int"/>.</param>
        /// <returns>The <see cref="string[]"/>.</returns>
        private static string[] ReadLine(string line, int lineIndex)
        {
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            string[] res = new string[2];
            // When lineIndex is at or past the end, the whole line becomes the head and the tail
            // is empty; for "1234" and index 4 the head is "1234" and the tail is "".
            if (line.Length > lineIndex)
            {
                res[0] = StringFunctions.SP_Substring(line, 0, lineIndex);
                res[1] = StringFunctions.SP_Substring(line, lineIndex, line.Length - lineIndex);
            }
            else
            {
                res[0] = line;
                res[1] = string.Empty;
            }

            return res;
        }

        /// <summary>
        /// The ReadFromFile.
        /// </summary>
        /// <param name="nestingLines">The nestingLines<see cref="List{List{string}}"/>.</param>
        /// <param name="columnIndex">The columnIndex<see cref="int"/>.</param>
        /// <param name="rowIndex">The rowIndex<see cref="int"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ReadFromFile(List<List<string>> nestingLines, int columnIndex, int rowIndex)
        {
            // A row index beyond the block gives an empty string rather than an error.
            if (rowIndex < nestingLines.Count)
            {
                return ReadFromFile(nestingLines[rowIndex], columnIndex);
            }

            return string.Empty;
        }

        /// <summary>
        /// The ReadFromFile.
        /// </summary>
        /// <param name="nestingLine">The nestingLine<see cref="List{string}"/>.</param>
        /// <param name="columnIndex">The columnIndex<see cref="int"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ReadFromFile(List<string> nestingLine, int columnIndex)
        {
            // Columns beyond the row and null cells both give an empty string, and values are
            // trimmed, so callers can test results with IsNullOrWhiteSpace without null checks.
            if (columnIndex < nestingLine.Count)
            {
                string res = nestingLine[columnIndex];
                return res?.Trim() ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// The ReadNestingFile.
        /// </summary>
        /// <param name="files">The files<see cref="List{Nesting}"/>.</param>
        /// <param name="nestingLines">The nestingLines<see cref="List{List{string}}"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool ReadNestingFile(List<Nesting> files, List<List<string>> nestingLines)
        {
            if (files == null)
            {
                throw new ArgumentNullException(nameof(files));
            }

            if (nestingLines != null)
            {
                // Blocks for which Nesting.Read returns null are skipped, so the collection holds
                // only nestings that were read; the return value reports whether one was added.
                Nesting newNesting = Nesting.Read(nestingLines);
                if (newNesting != null)
                {
                    files.Add(newNesting);
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
