/*
 * Holds the settings an employee Excel import runs with: the first row to read, the column layout,
 * whether to compare data, and the workstation list separator. Their defaults are 0, a new
 * ExcelImportColumnsInfo, true and "|". The class extends LinkImportFilesOptions but disallows
 * deleting imported files.
 */
using System;
using ElnoRa;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Data.Employee.Excel.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Campos
        private int startRowIndex = 0;

        private ExcelImportColumnsInfo columnSettings;

        private string workstationSeparator = "|";

        private bool compareData = true;
        #endregion

        #region Propriedades

        /// <summary>
        /// Fixed to false, so no instance reports that imported files may be deleted.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Stored as given with no range check, so a negative value is accepted.
        /// </summary>
        public int StartRowIndex
        {
            get
            {
                return startRowIndex;
            }
            set
            {
                startRowIndex = value;
            }
        }

        public ExcelImportColumnsInfo ColumnSettings
        {
            get
            {
                return columnSettings;
            }
            // Accepts null, which replaces the layout the constructor created.
            set
            {
                columnSettings = value;
            }
        }

        public bool CompareData
        {
            get
            {
                return compareData;
            }
            set
            {
                compareData = value;
            }
        }

        public string WorkstationSeparator
        {
            get
            {
                return workstationSeparator;
            }
            set
            {
                workstationSeparator = value;
            }
        }
        #endregion

        /// <summary>
        /// Each instance gets its own column layout, so two options objects never share one list of
        /// entries.
        /// </summary>
        public ImportOptions()
        {
            columnSettings = new ExcelImportColumnsInfo();
        }
    };
}
