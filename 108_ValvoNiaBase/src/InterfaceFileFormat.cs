namespace ValvoNia.Base
{
    /// <summary>
    /// Format of a file that an interface reads: text with separators, or an Excel workbook.
    /// </summary>
    public enum InterfaceFileFormat
    {
        CSV,
        Excel
    }
}
