/*
 * Bar summary written as the "*Bar" line ahead of its cuts; SaveTo prints RemnantLength with two
 * decimals, e.g. 12.5 as 12.50.
 */
namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    class BarMain
    {
        public string HeaderTag { get; private set; } = "*Bar";
        public int BarIndex { get; set; }
        public string ItemCode { get; set; }
        public int Quantity { get; set; }
        public int CutCount { get; set; }
        public double RemnantLength { get; set; }
    }
}
