/*
 * Identifies a cell by sheet, row and column indexes, with value equality so that two instances
 * with the same indexes match as dictionary keys.
 */
namespace ValvoNia.Base.Xls
{
    public class XlsCellIndex
    {
        #region Accesseurs

        public int SheetIndex { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        #endregion

        #region Constructeurs

        public XlsCellIndex(int sheetIndex, int rowIndex, int columnIndex)
        {
            SheetIndex = sheetIndex;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        #endregion

        #region Surcharges

        public override int GetHashCode()
        {
            // The anonymous type hashes all three indexes, the same fields Equals compares, so
            // equal indexes give equal hashes.
            return new { SheetIndex, RowIndex, ColumnIndex }.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null or non-XlsCellIndex argument returns false.
            if (obj is XlsCellIndex)
                return RowIndex == ((XlsCellIndex)obj).RowIndex &&
                       SheetIndex == ((XlsCellIndex)obj).SheetIndex &&
                       ColumnIndex == ((XlsCellIndex)obj).ColumnIndex;

            return false;
        }

        #endregion
    }
}
