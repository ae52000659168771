using System;

namespace ValvoNia.Base.Support
{
    // Members of SupportFile that the Jalvavel forms (120's FormBeltaZoManager, UpdateHelper) and 082's BeltaZoChecker
    // call and that no part holds.
    public partial class SupportFile : IDisposable
    {
        /// <summary>
        /// Set by 120's UpdateHelper before loading the file; no caller reads it back, so it only holds the value.
        /// </summary>
        public bool SupportMode { get; set; }

        /// <summary>
        /// The licence check of the loaded rows for the given protection user. The check did not come
        /// with the commit, so no file is ever taken as valid: each row is marked in error (the updater
        /// reads the rows' errors) and the callers show or report an invalid licence file and copy nothing.
        /// </summary>
        public bool CheckRows(string protectUserName)
        {
            foreach (System.Data.DataRow row in ProdTable.Rows)
            {
                row.RowError = "licence check not available";
            }
            return false;
        }

        /// <summary>
        /// Releases the data set that holds the file's rows.
        /// </summary>
        public void Dispose()
        {
            data.Dispose();
        }
    }
}
