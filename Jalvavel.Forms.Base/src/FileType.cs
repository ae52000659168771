using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Represents available file types for import and export operations.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Represents an undefined or uninitialized file type.
        /// </summary>
        Null=0,

        /// <summary>
        /// Represents a SQL file type, typically containing database queries or scripts.
        /// </summary>
        SqlFile=1,

        /// <summary>
        /// Represents a Tab-Delimited file type (.txt/.csv).
        /// </summary>
        CsvFileTAB=2,

        /// <summary>
        /// Represents a Pipe-Delimited file type (.csv).
        /// </summary>
        CsvFilePV=3,

        /// <summary>
        /// Represents an Excel file type (.xls, .xlsx).
        /// </summary>
        ExcelFile=4
    }
}
