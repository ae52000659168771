namespace ValvoNia.Base
{
    /// <summary>
    /// Format of a file that an interface reads: text with separators, or an Excel workbook.
    /// </summary>
    public enum InterfaceFileFormat
    {
        CSV,
        Excel,
        // The .xlsx workbook that 106's job import names (its file filter); own value (chosen).
        Excel2016 = 2
    }
}
