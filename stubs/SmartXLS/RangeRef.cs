// Stand-in for the range that SmartXLS.WorkBook.getFormulaRange returns (SmartXLS is not served by
// any registry).
namespace SmartXLS
{
    public class RangeRef
    {
        public RangeRef(int sheet, int row1, int col1, int row2, int col2)
        {
            Sheet = sheet;
            Row1 = row1;
            Col1 = col1;
            Row2 = row2;
            Col2 = col2;
        }

        public int Sheet { get; }

        public int Row1 { get; }

        public int Col1 { get; }

        public int Row2 { get; }

        public int Col2 { get; }
    }
}
