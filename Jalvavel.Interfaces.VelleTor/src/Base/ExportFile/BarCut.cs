/*
 * Holds one cut record of the export: part length, end angles and cut type, written by SaveTo as a
 * "*Cut" line.
 */
namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    class BarCut
    {
        public string HeaderTag { get; private set; } = "*Cut";
        public int BarIndex { get; set; }
        public int PartIndex { get; set; }
        public int Quantity { get; set; }
        public double PartLength { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public CutType CutType { get; set; }
    }
}
