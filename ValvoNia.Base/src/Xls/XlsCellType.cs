namespace ValvoNia.Base.Xls
{
    /// <summary>
    /// Type of a cell value as the workbook reports it (negative codes, for formula results, fold onto the same values).
    /// </summary>
    public enum XlsCellType
    {
        Empty = 0,
        Number = 1,
        Text = 2,
        Logical = 4,
        Error = 5
    }
}
