/*
 * ImportOptions is a serializable settings object for spreadsheet or CSV imports. For each piece
 * of part data it records which column holds it, and it also keeps the unit, file format, CSV
 * separator, first data row and a backup folder path. Every member is a plain get/set over a
 * private field with no validation, so any integer, negative ones included, can be stored. By
 * default, affaire, drawing, assembly, quantity, secondary, profile and secondary quantity get
 * indices 0 to 6 in that order, and every other column index is -1. It derives from
 * LinkImportFilesOptions and reports that imported files cannot be deleted.
 */
using System;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Xls;
using NormeLin.Plm;

namespace Jalvavel.Interfaces.Plm.Excel.Import
{
    /// <summary>
    /// Formatter serialization stores these private fields by name, so renaming or retyping one
    /// changes how saved data maps back. An instance restored this way takes its values from the
    /// stored data, not from the initialisers below.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Fields

        ValvoNia.Base.Enums.Unite unit = Param.Unite;
        InterfaceFileFormat format;
        /// <summary>
        /// A semicolon by default; any string, including an empty one or null, can be assigned.
        /// </summary>
        string csvSeparator = ";";
        /// <summary>
        /// No initialiser, so the first data row defaults to 0.
        /// </summary>
        int startRowIndex;

        /// <summary>
        /// No initialiser, so it takes the int default 0 and is first in the 0 to 6 default layout.
        /// </summary>
        int affaireColumnIndex;
        int drawingColumnIndex = 1;
        int assemblyColumnIndex = 2;
        int quantityColumnIndex = 3;
        int secondaryColumnIndex = 4;
        int profileColumnIndex = 5;
        int secondaryQuantityColumnIndex = 6;
        /// <summary>
        /// From here on every column index starts at -1, outside the range 0 to 6 used by the
        /// default layout above.
        /// </summary>
        int totalQuantityColumnIndex = -1;
        int lengthColumnIndex = -1;
        int widthColumnIndex = -1;
        int materialColumnIndex = -1;
        int treatmentColumnIndex = -1;
        int weightColumnIndex = -1;
        int surfaceColumnIndex = -1;
        int descriptionPrincipalColumnIndex = -1;
        int descriptionSecondaireColumnIndex = -1;
        int comment1ColumnIndex = -1;
        int comment2ColumnIndex = -1;
        int comment3ColumnIndex = -1;
        int approColumnIndex = -1;
        int finitionColumnIndex = -1;
        int clientColumnIndex = -1;
        int groupeColumnIndex = -1;
        int stockItemColumnIndex = -1;
        int projectCustomerColumnIndex = -1;
        int coupeAmeAVColumnIndex = -1;
        int coupeAmeARColumnIndex = -1;
        int coupeAileAVColumnIndex = -1;
        int coupeAileARColumnIndex = -1;
        int plmIdColumnIndex = -1;
        int comObjColumnIndex = -1;
        int copingYNColumnIndex = -1;

        /// <summary>
        /// No initialiser, so it is null until assigned.
        /// </summary>
        string backupFolderPath;

        int scribingColumnIndex = -1;
        int hardStampOFFColumnIndex = -1;

        int firstMacroColumnIndex = -1;
        int projectNameColumnIndex = -1;
        int partNameColumnIndex = -1;
        int contractNameColumnIndex = -1;
        #endregion
        #region Properties

        /// <summary>
        /// The base option is overridden with a constant false, and there is no setter, so this
        /// type cannot enable it.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;

        public ValvoNia.Base.Enums.Unite Unit
        {
            get => unit;
            set => unit = value;
        }

        public int StartRowIndex
        {
            get => startRowIndex;
            set => startRowIndex = value;
        }

        public int AffaireColumnIndex
        {
            get => affaireColumnIndex;
            set => affaireColumnIndex = value;
        }

        public int DrawingColumnIndex
        {
            get => drawingColumnIndex;
            set => drawingColumnIndex = value;
        }

        public int AssemblyColumnIndex
        {
            get => assemblyColumnIndex;
            set => assemblyColumnIndex = value;
        }

        public int QuantityColumnIndex
        {
            get => quantityColumnIndex;
            set => quantityColumnIndex = value;
        }

        public int DescriptionPrincipalColumnIndex
        {
            get => descriptionPrincipalColumnIndex;
            set => descriptionPrincipalColumnIndex = value;
        }

        public int DescriptionSecondaireColumnIndex
        {
            get => descriptionSecondaireColumnIndex;
            set => descriptionSecondaireColumnIndex = value;
        }

        public int SecondaryColumnIndex
        {
            get => secondaryColumnIndex;
            set => secondaryColumnIndex = value;
        }

        public int ProfileColumnIndex
        {
            get => profileColumnIndex;
            set => profileColumnIndex = value;
        }

        public int SecondaryQuantityColumnIndex
        {
            get => secondaryQuantityColumnIndex;
            set => secondaryQuantityColumnIndex = value;
        }

        public int TotalQuantityColumnIndex
        {
            get => totalQuantityColumnIndex;
            set => totalQuantityColumnIndex = value;
        }

        public int LengthColumnIndex
        {
            get => lengthColumnIndex;
            set => lengthColumnIndex = value;
        }

        public int WidthColumnIndex
        {
            get => widthColumnIndex;
            set => widthColumnIndex = value;
        }

        public int MaterialColumnIndex
        {
            get => materialColumnIndex;
            set => materialColumnIndex = value;
        }

        public int TreatmentColumnIndex
        {
            get => treatmentColumnIndex;
            set => treatmentColumnIndex = value;
        }

        public int WeightColumnIndex
        {
            get => weightColumnIndex;
            set => weightColumnIndex = value;
        }

        public int SurfaceColumnIndex
        {
            get => surfaceColumnIndex;
            set => surfaceColumnIndex = value;
        }

        /// <summary>
        /// Comment1Index, Comment2Index and Comment3Index read and write comment1ColumnIndex,
        /// comment2ColumnIndex and comment3ColumnIndex.
        /// </summary>
        public int Comment1Index
        {
            get => comment1ColumnIndex;
            set => comment1ColumnIndex = value;
        }

        public int Comment2Index
        {
            get => comment2ColumnIndex;
            set => comment2ColumnIndex = value;
        }

        public int Comment3Index
        {
            get => comment3ColumnIndex;
            set => comment3ColumnIndex = value;
        }

        public int ApproColumnIndex
        {
            get => approColumnIndex;
            set => approColumnIndex = value;
        }

        public int FinitionColumnIndex
        {
            get => finitionColumnIndex;
            set => finitionColumnIndex = value;
        }

        public int ClientColumnIndex
        {
            get => clientColumnIndex;
            set => clientColumnIndex = value;
        }

        public int GroupeColumnIndex
        {
            get => groupeColumnIndex;
            set => groupeColumnIndex = value;
        }
        
        public int StockItemColumnIndex
        {
            get => stockItemColumnIndex;
            set => stockItemColumnIndex = value;
        }

        public int CoupeAmeAVColumnIndex { get => coupeAmeAVColumnIndex; set => coupeAmeAVColumnIndex = value; }
        public int CoupeAmeARColumnIndex { get => coupeAmeARColumnIndex; set => coupeAmeARColumnIndex = value; }
        public int CoupeAileAVColumnIndex { get => coupeAileAVColumnIndex; set => coupeAileAVColumnIndex = value; }
        public int CoupeAileARColumnIndex { get => coupeAileARColumnIndex; set => coupeAileARColumnIndex = value; }

        public int ScribingColumnIndex
        {
            get => scribingColumnIndex;
            set => scribingColumnIndex = value;
        }

        public int HardStampOFFColumnIndex
        {
            get => hardStampOFFColumnIndex;
            set => hardStampOFFColumnIndex = value;
        }

        public int ProjectCustomerColumnIndex { get => projectCustomerColumnIndex; set => projectCustomerColumnIndex = value; }

        /// <summary>
        /// No initialiser, so format holds the default value of InterfaceFileFormat until it is
        /// assigned.
        /// </summary>
        public InterfaceFileFormat Format
        {
            get => format;
            set => format = value;
        }

        public string CSVSeparator
        {
            get => csvSeparator;
            set => csvSeparator = value;
        }

        public int PlmIdColumnIndex
        {
            get => plmIdColumnIndex;
            set => plmIdColumnIndex = value;
        }

        public int ComObjColumnIndex { get => comObjColumnIndex; set => comObjColumnIndex = value; }

        public int CopingYNColumnIndex
        {
            get => copingYNColumnIndex;
            set => copingYNColumnIndex = value;
        }

        /// <summary>
        /// Stored as given, with no check that the folder exists or that the path is well formed.
        /// </summary>
        public string BackupFolderPath { get => backupFolderPath; set => backupFolderPath = value; }

        public int FirstMacroColumnIndex { get => firstMacroColumnIndex; set => firstMacroColumnIndex = value; }

        public int ProjectNameColumnIndex { get => projectNameColumnIndex; set => projectNameColumnIndex = value; }

        public int PartNameColumnIndex { get => partNameColumnIndex; set => partNameColumnIndex = value; }

        public int ContractNameColumnIndex { get => contractNameColumnIndex; set => contractNameColumnIndex = value; }
        #endregion
    }
}
