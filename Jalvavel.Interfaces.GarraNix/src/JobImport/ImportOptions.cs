/*
 * Holds the settings for importing files: the unit, the first row to read, the file format, the
 * CSV separator, a backup folder path and the zero-based column positions for two row layouts. The
 * bar layout uses columns 0 to 9 plus four optional columns, and the part layout uses columns 0 to
 * 5. Both layouts start at column 0, so their default positions overlap. The class is marked
 * serializable, so every field here travels with a serialized instance.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.GarraNix.JobImport
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Overrides the base option with a fixed true and has no setter, so callers cannot switch
        /// it off through this class.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get { return true; }
        }


        /// <summary>
        /// The initializer runs for each new instance, so the default unit is read from Param.Unite
        /// whenever an instance is created.
        /// </summary>
        Unite unit = Param.Unite;
        public Unite Unit { get { return unit; } set { unit = value; } }


        /// <summary>
        /// Left at 0 when not set.
        /// </summary>
        int startRowIndex;
        public int StartRowIndex { get { return startRowIndex; } set { startRowIndex = value; } }


        GarraNixImportFileFormat format;
        public GarraNixImportFileFormat Format { get { return format; } set { format = value; } }

        /// <summary>
        /// Starts from the DEF.NBÜNil constant rather than from a separator literal.
        /// </summary>
        string csvSeparator = DEF.NBÜNil;
        public string CSVSeparator { get { return csvSeparator; } set { csvSeparator = value; } }

        string  backupFolderPath;
        public string BackupFolderPath { get { return backupFolderPath; } set { backupFolderPath = value; } }

        /// <summary>
        /// Entity key values for the two row layouts; the part key is "POS", not "PART".
        /// </summary>
        public const string BAR_ENTITY_KEY = "BAR";
        public const string PART_ENTITY_KEY = "POS";

        /// <summary>
        /// Two cutting names kept as constants; "S1" is the one named as the default.
        /// </summary>
        public const string DEFAULT_CUTTING_WS_NAME = "S1";
        public const string SECOND_CUTTING_WS_NAME = "S2";

        /// <summary>
        /// The bar layout defaults run without gaps, from 0 for the entity column to 9 for the
        /// machine column.
        /// </summary>
        int barEntityColumnIndex = 0;
        public int BarEntityColumnIndex { get => barEntityColumnIndex; set => barEntityColumnIndex = value; }

        int nestingNumberColumnIndex = 1;
        public int NestingNumberColumnIndex { get => nestingNumberColumnIndex; set => nestingNumberColumnIndex = value; }

        int barNumberColumnIndex = 2;
        public int BarNumberColumnIndex { get => barNumberColumnIndex; set => barNumberColumnIndex = value; }

        int profileNameColumnIndex = 3;
        public int ProfileNameColumnIndex { get => profileNameColumnIndex; set => profileNameColumnIndex = value; }

        int materialNameColumnIndex = 4;
        public int MaterialNameColumnIndex { get => materialNameColumnIndex; set => materialNameColumnIndex = value; }

        int barLengthColumnIndex = 5;
        /// <summary>
        /// The public name drops the "bar" prefix that the field has, and QuantityColumnIndex below
        /// does the same.
        /// </summary>
        public int LengthColumnIndex { get => barLengthColumnIndex; set => barLengthColumnIndex = value; }

        int scrapColumnIndex = 6;
        public int ScrapColumnIndex { get => scrapColumnIndex; set => scrapColumnIndex = value; }

        int barQuantityColumnIndex = 7;
        public int QuantityColumnIndex { get => barQuantityColumnIndex; set => barQuantityColumnIndex = value; }

        int rotationColumnIndex = 8;
        public int RotationColumnIndex { get => rotationColumnIndex; set => rotationColumnIndex = value; }

        int machineColumnIndex = 9;
        public int MachineColumnIndex { get => machineColumnIndex; set => machineColumnIndex = value; }

        /// <summary>
        /// These four default to -1, which lies outside any zero-based column, unlike the defaults
        /// of 0 to 9 above.
        /// </summary>
        int slColumnIndex = -1;
        public int SLColumnIndex { get => slColumnIndex; set => slColumnIndex = value; }

        int spColumnIndex = -1;
        public int SPColumnIndex { get => spColumnIndex; set => spColumnIndex = value; }

        int scColumnIndex = -1;
        public int SCColumnIndex { get => scColumnIndex; set => scColumnIndex = value; }

        int srsColumnIndex = -1;
        public int SRSColumnIndex { get => srsColumnIndex; set => srsColumnIndex = value; }


        /// <summary>
        /// The part layout numbering starts again at 0, so with the defaults each part column
        /// shares its position with a bar column.
        /// </summary>
        int partEntityColumnIndex = 0;
        public int PartEntityColumnIndex { get => partEntityColumnIndex; set => partEntityColumnIndex = value; }

        int projectColumnIndex = 1;
        public int ProjectColumnIndex { get => projectColumnIndex; set => projectColumnIndex = value; }

        int partNameColumnIndex = 2;
        public int PartNameColumnIndex { get => partNameColumnIndex; set => partNameColumnIndex = value; }

        int partLengthColumnIndex = 3;
        public int PartLengthColumnIndex { get => partLengthColumnIndex; set => partLengthColumnIndex = value; }

        int partQuantityColumnIndex = 4;
        public int PartQuantityColumnIndex { get => partQuantityColumnIndex; set => partQuantityColumnIndex = value; }

        int partRotationColumnIndex = 5;
        public int PartRotationColumnIndex { get => partRotationColumnIndex; set => partRotationColumnIndex = value; }
    }
}
