/*
 * Turns one block of a ProNest nesting report, given as rows of cell strings, into a read-only
 * list of nested parts plus header fields taken from fixed cells. Read drives the process:
 * GetPartColumnHeader uses GetKeywordLocation to find the row and columns of the part table's
 * headings, then each part row below is parsed by NestingPart.Read. The part-count dictionary,
 * stock size and thickness are computed on first request and cached in private fields. The part
 * list cannot change after construction, so these caches stay consistent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    /// <summary>
    /// Instances come only from Read, because the constructor is private.
    /// </summary>
    [DebuggerDisplay("Details={Details}, Machine={Machine}, Nest={Nest}")]
    public class Nesting : ReadOnlyCollection<NestingPart>
    {
        public const string StartingNestinhKey = "ProNest";

        /// <summary>
        /// Cache for GetParts, built on first call; the same dictionary object is returned each
        /// time, so changes made by a caller show up in later calls.
        /// </summary>
        private Dictionary<string, int> parts = null;

        /// <summary>
        /// Parsed from PlateDimension by ReadStockSize the first time a width or length is asked
        /// for.
        /// </summary>
        private Size stockSize;
        /// <summary>
        /// Filled on the first GetStockThickness call; that call never yields null, so the value is
        /// parsed only once.
        /// </summary>
        private Measurement stockThickness = null;

        public string ProNestVersion { get; private set; }

        public string NestingType { get; private set; }

        public string Details { get; private set; }

        public string Machine { get; private set; }

        public string OutputFileName { get; private set; }

        public string Material { get; private set; }

        public string Class { get; private set; }

        public string PlateDimension { get; private set; }

        public string NestDimension { get; private set; }

        public string TimesCut { get; private set; }

        public string ProcessesUsed { get; private set; }

        public string Nest { get; private set; }

        public string BaseFeedrate { get; private set; }

        public string BaseKerf { get; private set; }

        public string ProductionTime { get; private set; }

        public string TotalCutLength { get; private set; }

        public string TotalPierces { get; private set; }

        public string CropUtilization { get; private set; }

        public string PlateWeight { get; private set; }

        private Nesting(List<NestingPart> nestingParts)
            : base(nestingParts)
        {
        }

        /// <summary>
        /// Names are looked up as given, while the cached keys are upper case, so a filter name
        /// matches only if it is already upper case; names with no match are left out of the
        /// result.
        /// </summary>
        public Dictionary<string, int> GetParts(IEnumerable<string> partFiler)
        {
            Dictionary<string, int> parts = new Dictionary<string, int>();
            Dictionary<string, int> allparts = GetParts();
            foreach (string partName in partFiler)
            {
                if (allparts.ContainsKey(partName))
                {
                    parts.Add(partName, allparts[partName]);
                }
            }
            return parts;
        }

        /// <summary>
        /// Counts how many entries share each part name, ignoring case, e.g. parts "a", "A", "b"
        /// give {"A": 2, "B": 1}.
        /// </summary>
        public Dictionary<string, int> GetParts()
        {
            if (parts == null)
            {
                parts = new Dictionary<string, int>();
                foreach (NestingPart nestingPart in this)
                {
                    string key = nestingPart.PartName.ToUpper();
                    if (parts.ContainsKey(key))
                    {
                        parts[key]++;
                    }
                    else
                    {
                        parts.Add(key, 1);
                    }
                }
            }
            return parts;
        }

        /// <summary>
        /// Case-insensitive linear search that returns the first matching part, or null when there
        /// is none.
        /// </summary>
        public NestingPart GetNestingPart(string partName)
        {
            if (partName == null)
            {
                throw new ArgumentNullException(nameof(partName));
            }
            partName = partName.ToUpper();
            foreach (NestingPart nestingPart in this)
            {
                if (partName == nestingPart.PartName.ToUpper())
                {
                    return nestingPart;
                }
            }
            return null;
        }

        public Measurement GetStockWidth()
        {
            if (stockSize == null)
            {
                ReadStockSize();
            }
            return stockSize.Width;
        }

        public Measurement GetStockLength()
        {
            if (stockSize == null)
            {
                ReadStockSize();
            }
            return stockSize.Length;
        }

        public Measurement GetStockThickness()
        {
            if (stockThickness == null)
            {
                stockThickness = GetThicknessFromMaterialString(Material);
            }
            return stockThickness;
        }

        private void ReadStockSize()
        {
            stockSize = Size.FromString(PlateDimension);
        }

        #region METHODS

        /// <summary>
        /// Takes the second space-separated token as the thickness, so "Steel 12.5 mm" gives 12.5.
        /// A null or blank string, a single token or an unparsable token all give 0, because
        /// TryParse writes 0 on failure.
        /// </summary>
        public static Measurement GetThicknessFromMaterialString(string value)
        {
            double thicknessValue = 0d;
            if (!string.IsNullOrWhiteSpace(value))
            {
                string[] stringArray = value.Split(' ');
                if (stringArray.Length >= 2)
                {
                    double.TryParse(stringArray[1], NumberStyles.Any, NestingsFile.Culture, out thicknessValue);
                }
            }
            return new Measurement(UOM.Thickness, thicknessValue, true);
        }

        /// <summary>
        /// Part rows start four rows below the header row and are read every second row, stopping
        /// before the last two lines. With a header at row 20 and 30 lines, rows 24, 26 and 28 are
        /// read. Rows for which NestingPart.Read returns null are skipped. Metadata fields come
        /// from fixed cell coordinates and are set only when at least one part was found; otherwise
        /// the result is null.
        /// </summary>
        public static Nesting Read(List<List<string>> nestingLines)
        {
            try
            {
                if (nestingLines == null)
                {
                    throw new ArgumentNullException(nameof(nestingLines));
                }
                List<NestingPart> nestingParts = new List<NestingPart>();
                PartColumnHeader partColumns = GetPartColumnHeader(nestingLines);
                if (partColumns != null)
                {
                    for (int i = partColumns.RowIndex + 4; i < nestingLines.Count - 2; i += 2)
                    {
                        NestingPart nestingPartUsed = NestingPart.Read(nestingLines[i], partColumns);
                        if (nestingPartUsed != null)
                        {
                            nestingParts.Add(nestingPartUsed);
                        }
                    }
                }
                return nestingParts.Count > 0
                    ? new Nesting(nestingParts)
                    {
                        ProNestVersion = NestingsFile.ReadFromFile(nestingLines, 0, 0),
                        NestingType = NestingsFile.ReadFromFile(nestingLines, 0, 1),

                        Machine = NestingsFile.ReadFromFile(nestingLines, 4, 5),
                        OutputFileName = NestingsFile.ReadFromFile(nestingLines, 4, 6),
                        Material = NestingsFile.ReadFromFile(nestingLines, 4, 7),
                        Class = NestingsFile.ReadFromFile(nestingLines, 4, 8),
                        PlateDimension = NestingsFile.ReadFromFile(nestingLines, 4, 9),
                        NestDimension = NestingsFile.ReadFromFile(nestingLines, 4, 10),
                        TimesCut = NestingsFile.ReadFromFile(nestingLines, 4, 11),
                        ProcessesUsed = NestingsFile.ReadFromFile(nestingLines, 4, 12),

                        Nest = NestingsFile.ReadFromFile(nestingLines, 18, 5),
                        BaseFeedrate = NestingsFile.ReadFromFile(nestingLines, 18, 6),
                        BaseKerf = NestingsFile.ReadFromFile(nestingLines, 18, 7),
                        ProductionTime = NestingsFile.ReadFromFile(nestingLines, 18, 8),
                        TotalCutLength = NestingsFile.ReadFromFile(nestingLines, 18, 9),
                        TotalPierces = NestingsFile.ReadFromFile(nestingLines, 18, 10),
                        CropUtilization = NestingsFile.ReadFromFile(nestingLines, 18, 11),
                        PlateWeight = NestingsFile.ReadFromFile(nestingLines, 18, 12),
                    }
                    : null;
            }
            catch
            {
                // Any exception, including the null-argument check above, is swallowed here.
                // Callers get the same null for bad input as for a block with no parts.
                return null;
            }
        }

        /// <summary>
        /// Looks up every expected heading anywhere in the grid and takes the lowest row on which
        /// any heading appears as the header row. Each heading then maps to its leftmost column on
        /// that row. For example, if one heading is found at (col 2, row 20) and (col 2, row 40),
        /// and another at (col 5, row 20), the header row is 20 and the map is {first: 2, second:
        /// 5}. The result is null when no heading is found at all.
        /// </summary>
        public static PartColumnHeader GetPartColumnHeader(List<List<string>> nestingLines)
        {
            if (nestingLines == null)
            {
                throw new ArgumentNullException(nameof(nestingLines));
            }
            HashSet<int> headersRow = null;
            string[] PartColumnsNames = PartColumnHeader.Columns;
            Dictionary<string, List<CellLocation>> headersLocation = new Dictionary<string, List<CellLocation>>();
            for (int columIndex = 0; columIndex < PartColumnsNames.Length; columIndex++)
            {
                string partColumnName = PartColumnsNames[columIndex];
                List<CellLocation> keywordLocations = GetKeywordLocation(nestingLines, partColumnName);
                if (keywordLocations.Count > 0)
                {
                    headersLocation.Add(partColumnName, keywordLocations);
                    // The first set is adopted as is and later sets are merged into it, so
                    // headersRow ends up as the union of every row where any heading occurs.
                    HashSet<int> keywordRowsLocations = CellLocation.GetRows(keywordLocations);
                    if (headersRow == null)
                    {
                        headersRow = keywordRowsLocations;
                    }
                    else
                    {
                        headersRow.UnionWith(keywordRowsLocations);
                    }
                    if (headersRow.Count == 0)
                    {
                        return null;
                    }
                }
            }
            if (headersRow != null && headersRow.Count > 0)
            {
                int headerRowIndex = headersRow.Min();
                Dictionary<string, int> columnNamesIndex = new Dictionary<string, int>();
                for (int columIndex = 0; columIndex < PartColumnsNames.Length; columIndex++)
                {
                    string partColumnName = PartColumnsNames[columIndex];
                    // Column names that never appear in the header row are left out of the map.
                    if (headersLocation.ContainsKey(partColumnName))
                    {
                        // Filtering to the header row drops matches of the same word inside the
                        // part data further down.
                        IEnumerable<int> headerColumns = CellLocation.GetColumns(headersLocation[partColumnName], headerRowIndex);
                        if (headerColumns.Any())
                        {
                            columnNamesIndex.Add(partColumnName, headerColumns.Min());
                        }
                    }
                }
                return new PartColumnHeader(headerRowIndex, columnNamesIndex);
            }
            return null;
        }

        /// <summary>
        /// Scans every cell of every line and compares after trimming and upper-casing both sides,
        /// so " part " matches "PART". Each match is recorded as (column = cell index, row = line
        /// index), in reading order.
        /// </summary>
        public static List<CellLocation> GetKeywordLocation(List<List<string>> nestingLines, string keyword)
        {

            List<CellLocation> cellLocations = new List<CellLocation>();
            if (nestingLines == null)
            {
                throw new ArgumentNullException(nameof(nestingLines));
            }
            for (int i = 0; i < nestingLines.Count; i++)
            {
                for (int j = 0; j < nestingLines[i].Count; j++)
                {
                    if (nestingLines[i][j].Trim().ToUpper() == keyword.ToUpper())
                    {
                        cellLocations.Add(new CellLocation(j, i));
                    }
                }
            }
            return cellLocations;
        }

        #endregion

    }
}
