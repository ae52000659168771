/*
 * Holds the fields of one nested bar and turns them into one comma-separated record. SetElrarelBar
 * copies values from a nesting item and its bar nesting into the properties. It then appends the
 * record to a private buffer, which WriteTo later sends to a stream writer. The constructors only
 * set fields and build no text, so an instance made with the eight-value constructor writes
 * nothing until SetElrarelBar runs. The record order is bar number, project, drawing, part,
 * machine, part quantity, bar length and bar quantity.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Linq;
using System.IO;
using System.Globalization;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Optimizing;

namespace ValvoNia.Cad.Elrarel.Sections
{
    public class ElrarelBar
    {
        int _barNum;
        int _partQty;
        int _barQty;

        string _project;
        string _drawing;
        string _part;
        string _machine;
        double _barLength;

        /// <summary>
        /// Starts null, which string concatenation treats as empty, so the first record appends
        /// with nothing before it.
        /// </summary>
        string buffer;

        public int BarNum { get => _barNum; set => _barNum = value; }
        public string Project { get => _project; set => _project = value; }
        public double BarLength { get => _barLength; set => _barLength = value; }
        public string Part { get => _part; set => _part = value; }
        public int BarQty { get => _barQty; set => _barQty = value; }
        public string Machine { get => _machine; set => _machine = value; }
        public int PartQty { get => _partQty; set => _partQty = value; }
        public string Drawing { get => _drawing; set => _drawing = value; }

        /// <summary>
        /// Leaves PartQty at its default of zero and starts the strings empty rather than null.
        /// </summary>
        public ElrarelBar()
        {
            _barNum = 0;
            _barLength = 0;
            _barQty = 0;
            _drawing = string.Empty;
            _part = string.Empty;
            _project = string.Empty;
            _machine = string.Empty;
        }

        public ElrarelBar(int barNum, int partQty, int barQty,string project, string drawing, string part, string machine,
            double barLength)
        {
            _barNum = barNum;
            _partQty = partQty;
            _machine = machine;
            _barLength = barLength;
            _barQty = barQty;
            _part = part;
            _drawing = drawing;
            _project = project;
        }

        public void SetElrarelBar(BarNestingItem barNestingItem, BarNesting barNesting, string wsName)
        {
            // The nesting's cutting sheet number serves as the bar number.
            BarNum = barNestingItem.GetNesting().CuttingSheet;
            Machine = wsName;
            // The drawing name comes from the first part of the nesting, through that part's first
            // assembly and that assembly's first drawing. First throws if the nesting holds no
            // parts.
            Drawing = barNestingItem.GetNesting().GetParts().First().GetPart().GetFirstAssembly().GetFirstDrawing().Name;
            // BarQty counts the whole bar nesting, while PartQty below counts this item alone.
            BarQty = barNesting.Quantity;
            Part = barNestingItem.GetNestingPart().GetPart().Name;
            BarLength = barNesting.GetStock().GetStockProfileItem().Length;
            Project = barNestingItem.GetNestingPart().GetProject().Name;
            PartQty = barNestingItem.Quantity;
            // The buffer is appended, not replaced, and no line break is added. Calling this twice
            // on one instance writes two records on one line. The length goes through "F", so 6000
            // becomes "6000.00" in the invariant culture.
            buffer += string.Format("{0},{1},{2},{3},{4},{5},{6:D1},{7}", BarNum, Project, Drawing, Part, Machine,
               PartQty, BarLength.ToString("F", CultureInfo.InvariantCulture), BarQty);


        }
        /// <summary>
        /// Writes whatever the set methods have built so far. Nothing is written before
        /// SetElrarelBar is called.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            writer.Write(buffer);
        } 

    }
}
