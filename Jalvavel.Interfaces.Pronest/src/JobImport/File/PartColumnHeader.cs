namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines the <see cref="PartColumnHeader" />.
    /// </summary>
    public class PartColumnHeader
    {
        #region Fields
        public const string SequenceNumberLabel = "SequenceNumber";
        public const string SubNumberLabel = "SubNumber";
        /// <summary>
        /// The part name is read from the column headed "Part", not "PartName".
        /// </summary>
        public const string PartNameLabel = "Part";
        public const string SizeLabel = "Size";
        public const string WeightLabel = "Weight";
        public const string ReferenceLabel = "Reference";
        public const string AreaLabel = "Area";

        /// <summary>
        /// All known headers. Reference and Area may be absent; callers check them with HaveColumn.
        /// </summary>
        public static readonly string[] Columns = new[] { SequenceNumberLabel, SubNumberLabel, PartNameLabel, SizeLabel, WeightLabel, ReferenceLabel, AreaLabel };

        private Dictionary<string, int> columnsIndex;

        #endregion

        #region Properties

        /// <summary>
        /// The row index of the header line within its nesting block.
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// Gets the RowIndex.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }

            private set => rowIndex = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the column index of the given column name.
        /// </summary>
        /// <param name="columnIndex">The columnIndex<see cref="string"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public int this[string columnIndex]
        {
            get
            {
                // Throws KeyNotFoundException for a column that was not found, so use HaveColumn
                // first for optional columns.
                return columnsIndex[columnIndex];
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartColumnHeader"/> class.
        /// </summary>
        /// <param name="rowIndex">The rowIndex<see cref="int"/>.</param>
        /// <param name="columnsIndex">The columnsIndex<see cref="Dictionary{string,int}"/>.</param>
        public PartColumnHeader(int rowIndex, Dictionary<string, int> columnsIndex)
        {
            this.RowIndex = rowIndex;
            // The dictionary is stored without copying, so later changes made by the caller show
            // up here.
            this.columnsIndex = columnsIndex;
        }
        #endregion

        #region HaveColumn Methods

        /// <summary>
        /// The HaveColumn.
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool HaveColumn(string columnName)
        {
            bool hasReference = false;
            if (this.columnsIndex.ContainsKey(columnName))
            {
                hasReference = true;
            }

            return hasReference;
        }
        #endregion
    }
}
