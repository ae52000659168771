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
        Excel2016 = 2,
        // The formats 164's Seldelio feedback exports (Fb1, Fb2) and job export (Exp3) write and offer: .XLS workbook, text with separators, .xlsx workbook.
        XLS = 3, // chosen
        txt = 4, // chosen
        XLSX = 5 // chosen
    }
}
