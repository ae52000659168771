// Stand-in for SmartXLS.WorkBook (SmartXLS is not served by any registry). It holds the cells in
// memory, reads and writes CSV, reads the values, formulas and defined names of .xlsx files and writes their values.
// It calculates the plain formulas set through setFormula (numbers, references, defined names and arithmetic)
// when they are read; it has no functions, recalc keeps the last values of formulas read from files, and it cannot read or write the
// binary .xls format: those calls throw NotSupportedException. Selections, row heights, hidden columns, data validations,
// pictures and print settings are kept in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SmartXLS
{
    public class WorkBook : IDisposable
    {
        public const int TypeEmpty = 0;
        public const int TypeNumber = 1;
        public const int TypeText = 2;
        public const int TypeLogical = 4;
        public const int TypeError = 5;

        private readonly HashSet<object> _reading = new HashSet<object>();

        private sealed class CellData
        {
            public int Type;
            public string Text;
            public double Number;
            public string Formula;
            // Set by setFormula: the value is worked out from the formula when it is read.
            public bool Calculate;
        }

        private sealed class SheetData
        {
            public string Name;
            public readonly Dictionary<long, CellData> Cells = new Dictionary<long, CellData>();
        }

        private readonly List<SheetData> sheets = new List<SheetData>();
        private readonly List<KeyValuePair<string, string>> definedNames = new List<KeyValuePair<string, string>>();

        public WorkBook()
        {
            sheets.Add(new SheetData { Name = "Sheet1" });
        }

        /// <summary>Index of the sheet that the calls without a sheet argument work on.</summary>
        public int Sheet { get; set; }

        public bool AutoCalc { get; set; } = true;

        /// <summary>Separator of the CSV calls; 0 until set.</summary>
        public char CSVSeparator { get; set; }

        /// <summary>Setting it adds sheets (named Sheet1, Sheet2, ...) or drops the last ones.</summary>
        public int NumSheets
        {
            get => sheets.Count;
            set
            {
                while (sheets.Count < value)
                    sheets.Add(new SheetData { Name = "Sheet" + (sheets.Count + 1) });
                if (value > 0 && sheets.Count > value)
                    sheets.RemoveRange(value, sheets.Count - value);
                if (Sheet >= sheets.Count)
                    Sheet = sheets.Count - 1;
            }
        }

        public int LastRow => CurrentCells.Count == 0 ? 0 : CurrentCells.Keys.Max(k => (int)(k >> 20));

        public int LastCol => CurrentCells.Count == 0 ? 0 : CurrentCells.Keys.Max(k => (int)(k & 0xFFFFF));

        public int DefinedNameCount => definedNames.Count;

        private Dictionary<long, CellData> CurrentCells => sheets[Sheet].Cells;

        private static long Key(int row, int col) => ((long)row << 20) | (uint)col;

        private CellData Get(int sheet, int row, int col)
        {
            sheets[sheet].Cells.TryGetValue(Key(row, col), out CellData cell);
            return cell;
        }

        private CellData GetOrAdd(int sheet, int row, int col)
        {
            while (sheets.Count <= sheet)
            {
                sheets.Add(new SheetData { Name = "Sheet" + (sheets.Count + 1) });
            }
            var cells = sheets[sheet].Cells;
            if (!cells.TryGetValue(Key(row, col), out CellData cell))
            {
                cell = new CellData();
                cells.Add(Key(row, col), cell);
            }
            return cell;
        }

        public string getSheetName(int sheet) => sheets[sheet].Name;

        public void setSheetName(int sheet, string name) => sheets[sheet].Name = name;

        public int getType(int row, int col) => getType(Sheet, row, col);

        /// <summary>A cell that holds a formula gives the negative of its value type.</summary>
        public int getType(int sheet, int row, int col)
        {
            var cell = Get(sheet, row, col);
            if (cell == null)
            {
                return TypeEmpty;
            }
            return cell.Formula != null ? -cell.Type : cell.Type;
        }

        public string getText(int row, int col) => getText(Sheet, row, col);

        public string getText(int sheet, int row, int col)
        {
            var cell = Get(sheet, row, col);
            if (cell == null)
            {
                return string.Empty;
            }
            return cell.Type == TypeNumber ? cell.Number.ToString(CultureInfo.CurrentCulture) : cell.Text ?? string.Empty;
        }

        public string getText(string rangeName)
        {
            var r = Resolve(rangeName);
            return getText(r.Sheet, r.Row1, r.Col1);
        }

        public double getNumber(int row, int col) => getNumber(Sheet, row, col);

        /// <summary>Text that does not read as a number throws FormatException.</summary>
        public double getNumber(int sheet, int row, int col)
        {
            var cell = Get(sheet, row, col);
            if (cell == null)
            {
                return 0;
            }
            if (cell.Calculate && cell.Formula != null)
            {
                // A formula that reaches itself again is refused, as a spreadsheet's circular reference.
                if (_reading.Contains(cell))
                    throw new FormatException("Circular reference: " + cell.Formula);
                _reading.Add(cell);
                try
                {
                    return new FormulaReader(this, sheet, cell.Formula).Read();
                }
                finally
                {
                    _reading.Remove(cell);
                }
            }
            if (cell.Type == TypeNumber || cell.Type == TypeLogical)
            {
                return cell.Number;
            }
            return double.Parse(cell.Text, NumberStyles.Any, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Works out a formula set by setFormula: numbers, cell references (A1 or R1C1), defined names,
        /// + - * / ^, signs and brackets. Anything else (functions, text) throws FormatException.
        /// </summary>
        private sealed class FormulaReader
        {
            private readonly WorkBook _book;
            private readonly int _sheet;
            private readonly string _text;
            private int _pos;

            public FormulaReader(WorkBook book, int sheet, string formula)
            {
                _book = book;
                _sheet = sheet;
                _text = formula.TrimStart('=');
            }

            public double Read()
            {
                double value = Sum();
                Skip();
                if (_pos < _text.Length)
                    throw new FormatException("Unexpected '" + _text[_pos] + "' in formula: " + _text);
                return value;
            }

            private void Skip()
            {
                while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                    _pos++;
            }

            private bool Take(char c)
            {
                Skip();
                if (_pos < _text.Length && _text[_pos] == c)
                {
                    _pos++;
                    return true;
                }
                return false;
            }

            private double Sum()
            {
                double value = Product();
                while (true)
                {
                    if (Take('+')) value += Product();
                    else if (Take('-')) value -= Product();
                    else return value;
                }
            }

            private double Product()
            {
                double value = Power();
                while (true)
                {
                    if (Take('*')) value *= Power();
                    else if (Take('/')) value /= Power();
                    else return value;
                }
            }

            private double Power()
            {
                double value = Unary();
                return Take('^') ? Math.Pow(value, Power()) : value;
            }

            private double Unary()
            {
                if (Take('-')) return -Unary();
                if (Take('+')) return Unary();
                if (Take('('))
                {
                    double value = Sum();
                    if (!Take(')'))
                        throw new FormatException("Missing ')' in formula: " + _text);
                    return value;
                }
                Skip();
                int start = _pos;
                if (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                {
                    while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                        _pos++;
                    return double.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
                }
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '$' || _text[_pos] == '!'))
                    _pos++;
                if (_pos == start)
                    throw new FormatException("Formula ends early: " + _text);
                string name = _text.Substring(start, _pos - start);
                RangeRef r = _book.Resolve(name);
                return _book.getNumber(r.Sheet < 0 ? _sheet : r.Sheet, r.Row1, r.Col1);
            }
        }

        public double getNumber(string rangeName)
        {
            var r = Resolve(rangeName);
            return getNumber(r.Sheet, r.Row1, r.Col1);
        }

        public string getFormula(int sheet, int row, int col) => Get(sheet, row, col)?.Formula ?? string.Empty;

        public string getFormula(string rangeName)
        {
            var r = Resolve(rangeName);
            return getFormula(r.Sheet, r.Row1, r.Col1);
        }

        public void setText(int row, int col, string text) => setText(Sheet, row, col, text);

        /// <summary>A null or empty text empties the cell.</summary>
        public void setText(int sheet, int row, int col, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (sheet < sheets.Count)
                {
                    sheets[sheet].Cells.Remove(Key(row, col));
                }
                return;
            }
            var cell = GetOrAdd(sheet, row, col);
            cell.Type = TypeText;
            cell.Text = text;
            cell.Formula = null;
        }

        public void setText(string rangeName, string text)
        {
            var r = Resolve(rangeName);
            setText(r.Sheet, r.Row1, r.Col1, text);
        }

        public void setNumber(int row, int col, double number) => setNumber(Sheet, row, col, number);

        public void setNumber(int sheet, int row, int col, double number)
        {
            var cell = GetOrAdd(sheet, row, col);
            cell.Type = TypeNumber;
            cell.Number = number;
            cell.Text = null;
            cell.Formula = null;
        }

        public void setNumber(string rangeName, double number)
        {
            var r = Resolve(rangeName);
            setNumber(r.Sheet, r.Row1, r.Col1, number);
        }

        /// <summary>Enters the text as typed in a cell: a number or a date (of the current culture, kept as its serial
        /// number) is stored as a number, a text starting with '=' as a formula, anything else as text.</summary>
        public void setEntry(int row, int col, string entry)
        {
            if (string.IsNullOrEmpty(entry))
                setText(Sheet, row, col, entry);
            else if (entry[0] == '=')
                setFormula(Sheet, row, col, entry.Substring(1));
            else if (double.TryParse(entry, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                setNumber(Sheet, row, col, number);
            else if (DateTime.TryParse(entry, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date))
                setNumber(Sheet, row, col, date.ToOADate());
            else
                setText(Sheet, row, col, entry);
        }

        /// <summary>The formula is kept as written; the stand-in does not calculate it.</summary>
        public void setFormula(int sheet, int row, int col, string formula)
        {
            var cell = GetOrAdd(sheet, row, col);
            if (cell.Type == TypeEmpty)
            {
                cell.Type = TypeText;
            }
            cell.Formula = formula;
            cell.Calculate = true;
        }

        public void setFormula(int row, int col, string formula) => setFormula(Sheet, row, col, formula);

        /// <summary>Names a reference such as Sheet1!$A$1 (a name given again points at the new reference).</summary>
        public void setDefinedName(string name, string formula)
        {
            definedNames.RemoveAll(pair => string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase));
            definedNames.Add(new KeyValuePair<string, string>(name, formula));
        }

        /// <summary>The stand-in has no calculation engine: cells keep their last values.</summary>
        public void recalc()
        {
        }

        public RangeStyle getRangeStyle(int row1, int col1, int row2, int col2) => new RangeStyle();

        /// <summary>The default column width, in 1/256 of a character.</summary>
        public int getColWidth(int col) => 8 * 256;

        /// <summary>Name of the defined name at a 1-based index.</summary>
        public string getDefinedName(int index) => definedNames[index - 1].Key;

        /// <summary>The reference that a defined name stands for, such as Sheet1!$A$1.</summary>
        public string getDefinedName(string name)
        {
            foreach (var pair in definedNames)
            {
                if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }
            throw new ArgumentException("Unknown defined name: " + name);
        }

        /// <summary>Reads a reference such as Sheet1!$A$1:$B$2 (or A1 on the current sheet).</summary>
        public RangeRef getFormulaRange(string formula)
        {
            string text = formula.TrimStart('=').Replace("$", string.Empty);
            int sheet = Sheet;
            int bang = text.LastIndexOf('!');
            if (bang >= 0)
            {
                string name = text.Substring(0, bang).Trim('\'');
                sheet = sheets.FindIndex(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                if (sheet < 0)
                {
                    throw new ArgumentException("Unknown sheet: " + name);
                }
                text = text.Substring(bang + 1);
            }
            string[] parts = text.Split(':');
            ParseCell(parts[0], out int row1, out int col1);
            int row2 = row1, col2 = col1;
            if (parts.Length > 1)
            {
                ParseCell(parts[1], out row2, out col2);
            }
            return new RangeRef(sheet, row1, col1, row2, col2);
        }

        private RangeRef Resolve(string rangeName)
        {
            foreach (var pair in definedNames)
            {
                if (string.Equals(pair.Key, rangeName, StringComparison.OrdinalIgnoreCase))
                {
                    return getFormulaRange(pair.Value);
                }
            }
            return getFormulaRange(rangeName);
        }

        /// <summary>Turns "B3" (or "R3C2") into row 2, column 1 (zero-based).</summary>
        private static void ParseCell(string reference, out int row, out int col)
        {
            var r1c1 = System.Text.RegularExpressions.Regex.Match(reference, @"^R(\d+)C(\d+)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (r1c1.Success)
            {
                row = int.Parse(r1c1.Groups[1].Value, CultureInfo.InvariantCulture) - 1;
                col = int.Parse(r1c1.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
                return;
            }
            int i = 0;
            col = 0;
            while (i < reference.Length && char.IsLetter(reference[i]))
            {
                col = col * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
                i++;
            }
            if (i == 0 || i == reference.Length)
            {
                throw new ArgumentException("Not a cell reference: " + reference);
            }
            row = int.Parse(reference.Substring(i), CultureInfo.InvariantCulture) - 1;
            col -= 1;
        }

        private void Clear()
        {
            sheets.Clear();
            definedNames.Clear();
            Sheet = 0;
        }

        public void read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                read(stream);
            }
        }

        /// <summary>Reads an .xlsx package; the binary .xls format is not supported by the stand-in.</summary>
        public void read(Stream stream)
        {
            int b1 = stream.ReadByte();
            int b2 = stream.ReadByte();
            stream.Seek(-2, SeekOrigin.Current);
            if (b1 != 'P' || b2 != 'K')
            {
                throw new NotSupportedException("The SmartXLS stand-in cannot read binary .xls workbooks.");
            }
            readXLSX(stream);
        }

        public void readXLSX(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                readXLSX(stream);
            }
        }

        public void readXLSX(Stream stream)
        {
            XNamespace main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            XNamespace rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            XNamespace pkg = "http://schemas.openxmlformats.org/package/2006/relationships";
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                XDocument Load(string path)
                {
                    var entry = zip.GetEntry(path);
                    if (entry == null)
                    {
                        return null;
                    }
                    using (var s = entry.Open())
                    {
                        return XDocument.Load(s);
                    }
                }

                var workbook = Load("xl/workbook.xml") ?? throw new InvalidDataException("No workbook in the package.");
                var rels = Load("xl/_rels/workbook.xml.rels");
                var shared = Load("xl/sharedStrings.xml");
                var strings = shared == null
                    ? new List<string>()
                    : shared.Root.Elements(main + "si").Select(si => string.Concat(si.Descendants(main + "t").Select(t => t.Value))).ToList();

                Clear();
                foreach (var sheetElement in workbook.Root.Element(main + "sheets").Elements(main + "sheet"))
                {
                    var sheet = new SheetData { Name = (string)sheetElement.Attribute("name") };
                    sheets.Add(sheet);
                    string id = (string)sheetElement.Attribute(rel + "id");
                    string target = rels?.Root.Elements(pkg + "Relationship").FirstOrDefault(r => (string)r.Attribute("Id") == id)?.Attribute("Target")?.Value;
                    if (target == null)
                    {
                        continue;
                    }
                    var doc = Load(target.StartsWith("/") ? target.TrimStart('/') : "xl/" + target);
                    if (doc == null)
                    {
                        continue;
                    }
                    foreach (var c in doc.Descendants(main + "c"))
                    {
                        ParseCell((string)c.Attribute("r"), out int row, out int col);
                        string t = (string)c.Attribute("t");
                        string v = (string)c.Element(main + "v");
                        string f = (string)c.Element(main + "f");
                        var cell = new CellData { Formula = f };
                        switch (t)
                        {
                            case "s":
                                cell.Type = TypeText;
                                cell.Text = strings[int.Parse(v, CultureInfo.InvariantCulture)];
                                break;
                            case "inlineStr":
                                cell.Type = TypeText;
                                cell.Text = string.Concat(c.Descendants(main + "t").Select(x => x.Value));
                                break;
                            case "str":
                                cell.Type = TypeText;
                                cell.Text = v;
                                break;
                            case "b":
                                cell.Type = TypeLogical;
                                cell.Number = v == "1" ? 1 : 0;
                                break;
                            case "e":
                                cell.Type = TypeError;
                                cell.Text = v;
                                break;
                            default:
                                if (v == null)
                                {
                                    continue;
                                }
                                cell.Type = TypeNumber;
                                cell.Number = double.Parse(v, CultureInfo.InvariantCulture);
                                break;
                        }
                        sheet.Cells[Key(row, col)] = cell;
                    }
                }
                var names = workbook.Root.Element(main + "definedNames");
                if (names != null)
                {
                    foreach (var name in names.Elements(main + "definedName"))
                    {
                        definedNames.Add(new KeyValuePair<string, string>((string)name.Attribute("name"), name.Value));
                    }
                }
                if (sheets.Count == 0)
                {
                    sheets.Add(new SheetData { Name = "Sheet1" });
                }
            }
        }

        /// <summary>Reads a CSV file into the first sheet, with CSVSeparator (a comma while it is 0).</summary>
        public void readCSV(string fileName)
        {
            readCSV(File.ReadAllLines(fileName, Encoding.Default), Path.GetFileNameWithoutExtension(fileName));
        }

        /// <summary>Reads CSV text from the stream into the first sheet, as readCSV(fileName) does.</summary>
        public void readCSV(Stream stream)
        {
            var lines = new List<string>();
            using (var reader = new StreamReader(stream, Encoding.Default))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lines.Add(line);
            }
            readCSV(lines.ToArray(), "Sheet1");
        }

        private void readCSV(string[] lines, string sheetName)
        {
            Clear();
            var sheet = new SheetData { Name = sheetName };
            sheets.Add(sheet);
            char separator = CSVSeparator != 0 ? CSVSeparator : ',';
            for (int row = 0; row < lines.Length; row++)
            {
                string[] values = lines[row].Split(separator);
                for (int col = 0; col < values.Length; col++)
                {
                    string value = values[col];
                    if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                    {
                        value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
                    }
                    if (value.Length == 0)
                    {
                        continue;
                    }
                    var cell = new CellData();
                    if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                    {
                        cell.Type = TypeNumber;
                        cell.Number = number;
                    }
                    else
                    {
                        cell.Type = TypeText;
                        cell.Text = value;
                    }
                    sheet.Cells[Key(row, col)] = cell;
                }
            }
        }

        public void writeCSV(string fileName, char separator, bool unicode, bool quoteAll)
        {
            using (var stream = File.Create(fileName))
            {
                writeCSV(stream, separator, unicode, quoteAll);
            }
        }

        /// <summary>Writes the current sheet, one line a row; unicode writes UTF-16, else the system code page.</summary>
        public void writeCSV(Stream stream, char separator, bool unicode, bool quoteAll)
        {
            var writer = new StreamWriter(stream, unicode ? Encoding.Unicode : Encoding.Default);
            if (CurrentCells.Count > 0)
            {
                for (int row = 0; row <= LastRow; row++)
                {
                    var values = new List<string>();
                    for (int col = 0; col <= LastCol; col++)
                    {
                        string text = getText(Sheet, row, col);
                        if (quoteAll || text.IndexOf(separator) >= 0 || text.IndexOf('"') >= 0)
                        {
                            text = "\"" + text.Replace("\"", "\"\"") + "\"";
                        }
                        values.Add(text);
                    }
                    writer.WriteLine(string.Join(separator.ToString(), values));
                }
            }
            writer.Flush();
        }

        /// <summary>The stand-in keeps no formatting: the style is not stored.</summary>
        public void setRangeStyle(RangeStyle style, int row1, int col1, int row2, int col2)
        {
        }

        /// <summary>The stand-in keeps no column widths.</summary>
        public void setColWidth(int col, int width)
        {
        }

        /// <summary>The stand-in writes no frozen panes.</summary>
        public void freezePanes(int row, int col, int rowSplit, int colSplit, bool splitView)
        {
        }

        /// <summary>Writes the current sheet as CSV in the system code page.</summary>
        public void WriteCSV(string fileName, char separator)
        {
            writeCSV(fileName, separator, false, false);
        }

        /// <summary>Writes every sheet's values (numbers and texts, no styles) and the defined names as an .xlsx workbook.</summary>
        public void writeXLSX(string fileName)
        {
            using (var stream = File.Create(fileName))
                writeXLSX(stream);
        }

        /// <summary>Writes the workbook as writeXLSX(fileName) does; the stream is left open.</summary>
        public void writeXLSX(Stream stream)
        {
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                XNamespace rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                XNamespace pkg = "http://schemas.openxmlformats.org/package/2006/relationships";
                XNamespace ct = "http://schemas.openxmlformats.org/package/2006/content-types";
                Action<string, XElement> add = (name, root) =>
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(writer);
                };
                var numbers = Enumerable.Range(1, sheets.Count).ToList();
                add("[Content_Types].xml", new XElement(ct + "Types",
                    new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    numbers.Select(n => new XElement(ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet" + n + ".xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")))));
                add("_rels/.rels", new XElement(pkg + "Relationships",
                    new XElement(pkg + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"), new XAttribute("Target", "xl/workbook.xml"))));
                add("xl/workbook.xml", new XElement(ns + "workbook", new XAttribute(XNamespace.Xmlns + "r", rel),
                    new XElement(ns + "sheets", numbers.Select(n => new XElement(ns + "sheet", new XAttribute("name", getSheetName(n - 1)), new XAttribute("sheetId", n), new XAttribute(rel + "id", "rId" + n)))),
                    definedNames.Count == 0 ? null : new XElement(ns + "definedNames",
                        definedNames.Select(pair => new XElement(ns + "definedName", new XAttribute("name", pair.Key), pair.Value.TrimStart('='))))));
                add("xl/_rels/workbook.xml.rels", new XElement(pkg + "Relationships",
                    numbers.Select(n => new XElement(pkg + "Relationship", new XAttribute("Id", "rId" + n), new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet"), new XAttribute("Target", "worksheets/sheet" + n + ".xml")))));
                foreach (int n in numbers)
                {
                    var data = new XElement(ns + "sheetData");
                    foreach (var row in sheets[n - 1].Cells.OrderBy(c => c.Key).GroupBy(c => (int)(c.Key >> 20)))
                    {
                        var r = new XElement(ns + "row", new XAttribute("r", row.Key + 1));
                        foreach (var cell in row)
                        {
                            string reference = ColumnName((int)(cell.Key & 0xFFFFF)) + (row.Key + 1).ToString(CultureInfo.InvariantCulture);
                            if (cell.Value.Type == TypeNumber)
                                r.Add(new XElement(ns + "c", new XAttribute("r", reference), new XElement(ns + "v", cell.Value.Number.ToString("R", CultureInfo.InvariantCulture))));
                            else
                                r.Add(new XElement(ns + "c", new XAttribute("r", reference), new XAttribute("t", "inlineStr"), new XElement(ns + "is", new XElement(ns + "t", cell.Value.Text ?? ""))));
                        }
                        data.Add(r);
                    }
                    add("xl/worksheets/sheet" + n + ".xml", new XElement(ns + "worksheet", data));
                }
            }
        }

        private static string ColumnName(int col)
        {
            string name = "";
            for (col++; col > 0; col = (col - 1) / 26)
                name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        /// <summary>Inserts count empty sheets at index sheet (named Sheet1, Sheet2, ... as free).</summary>
        public void insertSheets(int sheet, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int n = sheets.Count + 1;
                while (sheets.Any(s => string.Equals(s.Name, "Sheet" + n, StringComparison.OrdinalIgnoreCase)))
                    n++;
                sheets.Insert(sheet + i, new SheetData { Name = "Sheet" + n });
            }
        }

        /// <summary>Removes count sheets from index sheet; the book keeps at least one.</summary>
        public void deleteSheets(int sheet, int count)
        {
            sheets.RemoveRange(sheet, Math.Min(count, sheets.Count - sheet));
            if (sheets.Count == 0)
                sheets.Add(new SheetData { Name = "Sheet1" });
            if (Sheet >= sheets.Count)
                Sheet = sheets.Count - 1;
        }

        private readonly Dictionary<int, HashSet<int>> hiddenCols = new Dictionary<int, HashSet<int>>();
        private readonly Dictionary<long, int> rowHeights = new Dictionary<long, int>();
        private readonly List<KeyValuePair<RangeRef, DataValidation>> validations = new List<KeyValuePair<RangeRef, DataValidation>>();
        private readonly List<KeyValuePair<RangeRef, byte[]>> pictures = new List<KeyValuePair<RangeRef, byte[]>>();
        private RangeRef selection;

        /// <summary>Hides or shows a column of the current sheet (kept, not written to files).</summary>
        public void setColHidden(int col, bool hidden)
        {
            if (!hiddenCols.TryGetValue(Sheet, out HashSet<int> cols))
                hiddenCols[Sheet] = cols = new HashSet<int>();
            if (hidden)
                cols.Add(col);
            else
                cols.Remove(col);
        }

        public bool PrintLandscape { get; set; }

        public double PrintTopMargin { get; set; } = 0.75;

        public double PrintBottomMargin { get; set; } = 0.75;

        public double PrintLeftMargin { get; set; } = 0.7;

        public double PrintRightMargin { get; set; } = 0.7;

        public bool PrintScaleFitToPage { get; set; }

        public int PrintScaleFitHPages { get; set; } = 1;

        /// <summary>Default row height, in twips (12.75 points).</summary>
        private const int DefaultRowHeight = 255;

        /// <summary>Sets a row of the current sheet to a fixed height, in twips.</summary>
        public void setRowHeight(int row, int height) => rowHeights[Key(Sheet, row)] = height;

        /// <summary>Height of a row of the current sheet, in twips.</summary>
        public int getRowHeight(int row) => rowHeights.TryGetValue(Key(Sheet, row), out int height) ? height : DefaultRowHeight;

        /// <summary>An automatic row takes back the default height (the stand-in measures no text).</summary>
        public void setRowHeightAuto(int row, bool auto)
        {
            if (auto)
                rowHeights.Remove(Key(Sheet, row));
        }

        /// <summary>Selects a range of the current sheet; the calls without a range work on it.</summary>
        public void setSelection(int row1, int col1, int row2, int col2)
        {
            selection = new RangeRef(Sheet, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
        }

        /// <summary>Selects a reference such as Sheet1!$A$1:$B$2 or a defined name; a reference to another sheet makes it current.</summary>
        public void setSelection(string range)
        {
            RangeRef r = Resolve(range);
            if (r.Sheet >= 0)
                Sheet = r.Sheet;
            setSelection(r.Row1, r.Col1, r.Row2, r.Col2);
        }

        /// <summary>The selected range (A1 until a range is selected).</summary>
        public RangeRef getSelection() => selection ?? new RangeRef(Sheet, 0, 0, 0, 0);

        /// <summary>The style of the selection.</summary>
        public RangeStyle getRangeStyle() => new RangeStyle();

        /// <summary>The stand-in keeps no formatting: the style is not stored.</summary>
        public void setRangeStyle(RangeStyle style)
        {
        }

        public DataValidation CreateDataValidation() => new DataValidation();

        /// <summary>Setting it attaches the validation to the selected range (kept, not written to files); reading gives the one of the selection.</summary>
        public DataValidation DataValidation
        {
            get
            {
                RangeRef s = getSelection();
                return validations.LastOrDefault(v => v.Key.Sheet == s.Sheet && v.Key.Row1 <= s.Row1 && v.Key.Col1 <= s.Col1 && v.Key.Row2 >= s.Row2 && v.Key.Col2 >= s.Col2).Value;
            }
            set => validations.Add(new KeyValuePair<RangeRef, DataValidation>(getSelection(), value));
        }

        /// <summary>Copies the cells of the source range of the current sheet over the destination range (the source repeats to fill it).</summary>
        public void copyRange(int srcRow1, int srcCol1, int srcRow2, int srcCol2, int dstRow1, int dstCol1, int dstRow2, int dstCol2)
        {
            int rows = srcRow2 - srcRow1 + 1, cols = srcCol2 - srcCol1 + 1;
            var copied = new Dictionary<long, CellData>();
            for (int r = dstRow1; r <= dstRow2; r++)
                for (int c = dstCol1; c <= dstCol2; c++)
                {
                    CellData src = Get(Sheet, srcRow1 + (r - dstRow1) % rows, srcCol1 + (c - dstCol1) % cols);
                    copied[Key(r, c)] = src == null ? null : new CellData { Type = src.Type, Text = src.Text, Number = src.Number, Formula = src.Formula, Calculate = src.Calculate };
                }
            foreach (var pair in copied)
            {
                if (pair.Value == null)
                    CurrentCells.Remove(pair.Key);
                else
                    CurrentCells[pair.Key] = pair.Value;
            }
        }

        /// <summary>Gives rows x cols cells of the current sheet from (row, col) as a table: a number cell as a double, any
        /// other as its text; with firstRowIsHeader the first row names the columns, else they are Column1, Column2, ...</summary>
        public System.Data.DataTable ExportDataTable(int row, int col, int rows, int cols, bool firstRowIsHeader)
        {
            var table = new System.Data.DataTable();
            for (int c = 0; c < cols; c++)
            {
                string name = firstRowIsHeader ? getText(Sheet, row, col + c) : string.Empty;
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    name = "Column" + (c + 1).ToString(CultureInfo.InvariantCulture);
                table.Columns.Add(name, typeof(object));
            }
            for (int r = firstRowIsHeader ? 1 : 0; r < rows; r++)
            {
                var values = new object[cols];
                for (int c = 0; c < cols; c++)
                {
                    CellData cell = Get(Sheet, row + r, col + c);
                    values[c] = cell == null ? (object)string.Empty : cell.Type == TypeNumber ? (object)getNumber(Sheet, row + r, col + c) : getText(Sheet, row + r, col + c);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>Places a picture (its file bytes) over fractional column/row positions of the current sheet (kept, not written to files).</summary>
        public void addPicture(double x1, double y1, double x2, double y2, byte[] data)
        {
            pictures.Add(new KeyValuePair<RangeRef, byte[]>(new RangeRef(Sheet, (int)y1, (int)x1, (int)Math.Ceiling(y2), (int)Math.Ceiling(x2)), data));
        }

        /// <summary>The stand-in cannot write the binary .xls format.</summary>
        public void write(string fileName)
        {
            throw new NotSupportedException("The SmartXLS stand-in cannot write .xls workbooks.");
        }

        /// <summary>The stand-in cannot write the binary .xls format.</summary>
        public void write(Stream stream)
        {
            throw new NotSupportedException("The SmartXLS stand-in cannot write .xls workbooks.");
        }

        public void Dispose()
        {
        }
    }
}
