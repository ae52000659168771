/*
 * Holds the settings for importing listings from spreadsheet or delimited files: the column that
 * carries each field, the line keys, the unit, the first row, the file format, the separator and
 * the backup folder. It extends the link import options and overrides one inherited flag so that
 * it always reports false. Every value sits in a private field behind a plain get/set property.
 * The constructor fills in defaults: project, part name and part quantity map to columns 0, 1 and
 * 2, and every other column index is set to -1.
 */
using System;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using ValvoNia.Base.Enums;


namespace Jalvavel.Interfaces.Job.Standard.Import
{
    /// <summary>
    /// The attribute lets the runtime serializer persist the private fields below, so any field
    /// added here becomes part of the serialized state.
    /// </summary>
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Fields

        //Paramètres spécifiques projet
        public const string DefaultBarLineKey = "BAR";
        public const string DefaultCompositionLineKey = "PART";

        /// <summary>
        /// Set to DefaultBarLineKey by the constructor.
        /// </summary>
        private string mBarLineKey;
        private string mCompositionLineKey;
        /// <summary>
        /// Copied once from Param.Unite when the object is built. Reassigning Param.Unite
        /// afterwards does not reach an existing instance unless Unit is set again.
        /// </summary>
        private Unite mUnit;
        /// <summary>
        /// Defaults to 0, the same starting value the first mapped column uses.
        /// </summary>
        private int mStartRowIndex;
        private InterfaceFileFormat mFormat;
        private string mCSVSeparator;
        /// <summary>
        /// The constructor never assigns this field, so a new instance holds null until
        /// BackupFolderPath is set.
        /// </summary>
        private string mBackupFolderPath;
        /// <summary>
        /// The constructor sets each of these column indexes to -1 except project (0), part name
        /// (1) and part quantity (2). With the defaults, a row therefore maps only its first three
        /// cells.
        /// </summary>
        private int mMefNameColumnIndex;
        private int mProjectNameColumnIndex;
        private int mDrawingNameColumnIndex;
        private int mAssemblyNameColumnIndex;
        private int mPartNameColumnIndex;
        private int mPartQuantityColumnIndex;
        private int mLineTypeColumnIndex;
        private int mBarTypeColumnIndex;
        private int mNestingNumberColumnIndex;
        private int mBarNumberColumnIndex;
        private int mBarLengthColumnIndex;
        private int mBarWidthColumnIndex;
        private int mBarQuantityColumnIndex;
        private int mMaterialNameColumnIndex;
        private int mTreatmentNameColumnIndex;
        private int mProfileNameColumnIndex;
        private int mNestedQuantityColumnIndex;
        private int mWorkstationColumnIndex;
        private int mComment1ColumnIndex;
        private int mComment2ColumnIndex;
        private int mDescriptionColumnIndex;
        /// <summary>
        /// Defaults to false in the constructor.
        /// </summary>
        private bool mIncreaseProjectQty;
        #endregion

        #region Property

        public string BarLineKey { get { return mBarLineKey; } set { mBarLineKey = value; } }
        public string CompositionLineKey { get { return mCompositionLineKey; } set { mCompositionLineKey = value; } }
        /// <summary>
        /// This read-only override returns false whatever the base class would return, and it has
        /// no setter, so configuration cannot change it.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return false;  } }
        public Unite Unit { get { return mUnit; } set { mUnit = value; } }
        public int StartRowIndex { get { return mStartRowIndex; } set { mStartRowIndex = value; } }
        public InterfaceFileFormat Format { get { return mFormat; } set { mFormat = value; } }
        public string CSVSeparator { get { return mCSVSeparator; } set { mCSVSeparator = value; } }
        public string BackupFolderPath { get { return mBackupFolderPath; } set { mBackupFolderPath = value; } }
        public int MefNameColumnIndex { get { return mMefNameColumnIndex; } set { mMefNameColumnIndex = value; } }
        public int ProjectNameColumnIndex { get { return mProjectNameColumnIndex; } set { mProjectNameColumnIndex = value; } }
        public int DrawingNameColumnIndex { get { return mDrawingNameColumnIndex; } set { mDrawingNameColumnIndex = value; } }
        public int AssemblyNameColumnIndex { get { return mAssemblyNameColumnIndex; } set { mAssemblyNameColumnIndex = value; } }
        public int PartNameColumnIndex { get { return mPartNameColumnIndex; } set { mPartNameColumnIndex = value; } }
        public int PartQuantityColumnIndex { get { return mPartQuantityColumnIndex; } set { mPartQuantityColumnIndex = value; } }
        public int LineTypeColumnIndex { get { return mLineTypeColumnIndex; } set { mLineTypeColumnIndex = value; } }
        public int BarTypeColumnIndex { get { return mBarTypeColumnIndex; } set { mBarTypeColumnIndex = value; } }
        public int NestingNumberColumnIndex { get { return mNestingNumberColumnIndex; } set { mNestingNumberColumnIndex = value; } }
        public int BarNumberColumnIndex { get { return mBarNumberColumnIndex; } set { mBarNumberColumnIndex = value; } }
        public int BarLengthColumnIndex { get { return mBarLengthColumnIndex; } set { mBarLengthColumnIndex = value; } }
        public int BarWidthColumnIndex { get { return mBarWidthColumnIndex; } set { mBarWidthColumnIndex = value; } }
        public int BarQuantityColumnIndex { get { return mBarQuantityColumnIndex; } set { mBarQuantityColumnIndex = value; } }
        public int MaterialNameColumnIndex { get { return mMaterialNameColumnIndex; } set { mMaterialNameColumnIndex = value; } }
        public int TreatmentNameColumnIndex { get { return mTreatmentNameColumnIndex; } set { mTreatmentNameColumnIndex = value; } }
        public int ProfileNameColumnIndex { get { return mProfileNameColumnIndex; } set { mProfileNameColumnIndex = value; } }
        public int NestedQuantityColumnIndex { get { return mNestedQuantityColumnIndex; } set { mNestedQuantityColumnIndex = value; } }
        public int WorkstationColumnIndex { get { return mWorkstationColumnIndex; } set { mWorkstationColumnIndex = value; } }
        public int Comment1ColumnIndex { get { return mComment1ColumnIndex; } set { mComment1ColumnIndex = value; } }
        public int Comment2ColumnIndex { get { return mComment2ColumnIndex; } set { mComment2ColumnIndex = value; } }
        public int DescriptionColumnIndex { get { return mDescriptionColumnIndex; } set { mDescriptionColumnIndex = value; } }

        public bool IncreaseProjectQty { get { return mIncreaseProjectQty; } set { mIncreaseProjectQty = value; } }
        #endregion

        #region Constructor
        public ImportOptions()
        {
            // Defaults are assigned through the public setters rather than the fields, so the
            // values pass through the same properties callers use.
            BarLineKey = DefaultBarLineKey;
            ProjectNameColumnIndex = 0;
            PartNameColumnIndex = 1;
            PartQuantityColumnIndex = 2;
            // The three name columns before and after the first three mapped columns start at -1,
            // so none of them is mapped by default.
            MefNameColumnIndex = -1;
            DrawingNameColumnIndex = -1;
            AssemblyNameColumnIndex = -1;

            // Uses the default value of InterfaceFileFormat rather than naming a specific format.
            Format = default(InterfaceFileFormat);
            // The unit is taken from Param.Unite as it stands at construction time.
            Unit = Param.Unite;
            StartRowIndex = 0;
            IncreaseProjectQty = false;
            WorkstationColumnIndex = -1;
            ProfileNameColumnIndex = -1;
            BarLengthColumnIndex = -1;
            BarWidthColumnIndex = -1;
            CompositionLineKey = "FLAT";
            // Defaults to a semicolon as the CSV separator. Callers must set CSVSeparator
            // explicitly for any other delimiter.
            CSVSeparator = ";";
            LineTypeColumnIndex = -1;
            BarTypeColumnIndex = -1;
            NestingNumberColumnIndex = -1;
            BarNumberColumnIndex = -1;
            BarQuantityColumnIndex = -1;
            MaterialNameColumnIndex = -1;
            TreatmentNameColumnIndex = -1;
            NestedQuantityColumnIndex = -1;
            Comment1ColumnIndex = -1;
            Comment2ColumnIndex = -1;
            // After this line every column index holds either 0, 1, 2 or -1, so a caller must set
            // an index to map any further field.
            DescriptionColumnIndex = -1;

        }
        #endregion
    }
}
