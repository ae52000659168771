namespace ValvoNia.Base.Xls
{
    /// <summary>
    /// What AssertExcelContent found in a file: nothing, an xlsx package, a BIFF xls workbook, or
    /// something that does not open as either.
    /// </summary>
    public enum ExcelContent
    {
        None,
        New,
        Old,
        Bad
    }
}
