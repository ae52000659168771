using System;

namespace Jalvavel.Interfaces.ZalleDex.Import
{
    /// <summary>
    /// Options de l'import des fichiers produit par ZalleDex
    /// </summary>
    [Serializable]
    public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
    {
        /// <summary>
        /// Always false, so files read by this import are never offered for deletion after import,
        /// whatever the base class would allow.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get { return false; }
        }

        /// <summary>
        /// Initialised from the global unit setting when the options object is created; later
        /// changes to that setting do not reach an existing instance.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit = ValvoNia.Base.Param.Unite;

        public ValvoNia.Base.Enums.Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }


        /// <summary>
        /// Defaults to 1 so the first row, index 0, is skipped; with a header row in the sheet this
        /// keeps the header out of the part list.
        /// </summary>
        private int startRowIndex = 1;
        /// <summary>
        /// Index de la première ligne à importer
        /// </summary>
        public int StartRowIndex
        {
            get { return startRowIndex; }
            set { startRowIndex = value; }
        }

        /// <summary>
        /// Column indexes are zero based. The default layout maps job number, drawing, assembly,
        /// quantity, secondary part, profile and secondary quantity to columns 0 to 6.
        /// </summary>
        private int affaireColumnIndex = 0;
        /// <summary>
        /// Index de la colonne contenant le numéro d'affaire
        /// </summary>
        public int AffaireColumnIndex
        {
            get { return affaireColumnIndex; }
            set { affaireColumnIndex = value; }
        }

        private int drawingColumnIndex = 1;
        /// <summary>
        /// Index de la colonne du drawing
        /// </summary>
        public int DrawingColumnIndex
        {
            get { return drawingColumnIndex; }
            set { drawingColumnIndex = value; }
        }


        private int assemblyColumnIndex = 2;
        /// <summary>
        /// Index de la colonne de l'assemblage
        /// </summary>
        public int AssemblyColumnIndex
        {
            get { return assemblyColumnIndex; }
            set { assemblyColumnIndex = value; }
        }

        private int quantityColumnIndex = 3;
        /// <summary>
        /// Index de la colonne de la quantité
        /// </summary>
        public int QuantityColumnIndex
        {
            get { return quantityColumnIndex; }
            set { quantityColumnIndex = value; }
        }


        /// <summary>
        /// A value of -1 marks a column as not mapped; every optional column starts at -1.
        /// </summary>
        private int descriptionPrincipalColumnIndex = -1;
        /// <summary>
        /// Index de la colonne du livre sheet
        /// </summary>
        public int DescriptionPrincipalColumnIndex
        {
            get { return descriptionPrincipalColumnIndex; }
            set { descriptionPrincipalColumnIndex = value; }
        }

        private int descriptionSecondaireColumnIndex = -1;
        /// <summary>
        /// Index de la colonne du Type
        /// </summary>
        public int DescriptionSecondaireColumnIndex
        {
            get { return descriptionSecondaireColumnIndex; }
            set { descriptionSecondaireColumnIndex = value; }
        }

        private int secondaryColumnIndex = 4;
        /// <summary>
        /// Index de la colonne de la pièce secondaire
        /// </summary>
        public int SecondaryColumnIndex
        {
            get { return secondaryColumnIndex; }
            set { secondaryColumnIndex = value; }
        }

        private int profileColumnIndex = 5;
        /// <summary>
        /// Index de la colonne du nom du profilé
        /// </summary>
        public int ProfileColumnIndex
        {
            get { return profileColumnIndex; }
            set { profileColumnIndex = value; }
        }


        private int secondaryQuantityColumnIndex = 6;
        /// <summary>
        /// Index de la colonne de la quantité de pièce secondaire
        /// </summary>
        public int SecondaryQuantityColumnIndex
        {
            get { return secondaryQuantityColumnIndex; }
            set { secondaryQuantityColumnIndex = value; }
        }


        private int totalQuantityColumnIndex = -1;
        /// <summary>
        /// Index de la colonne de la quantité total
        /// </summary>
        public int TotalQuantityColumnIndex
        {
            get { return totalQuantityColumnIndex; }
            set { totalQuantityColumnIndex = value; }
        }

        private int lengthColumnIndex = -1;
        /// <summary>
        /// Index de la colonne de la longueur du profilé
        /// </summary>
        public int LengthColumnIndex
        {
            get { return lengthColumnIndex; }
            set { lengthColumnIndex = value; }
        }

        private int widthColumnIndex = -1;
        /// <summary>
        /// Index de la colonne de la largeur du profilé
        /// </summary>
        public int WidthColumnIndex
        {
            get { return widthColumnIndex; }
            set { widthColumnIndex = value; }
        }

        private int materialColumnIndex = -1;
        /// <summary>
        /// Index de la colonne du matériau du profilé
        /// </summary>
        public int MaterialColumnIndex
        {
            get { return materialColumnIndex; }
            set { materialColumnIndex = value; }
        }

        private int treatmentColumnIndex = -1;
        /// <summary>
        /// Index de la colonne du traitement de surface du profilé
        /// </summary>
        public int TreatmentColumnIndex
        {
            get { return treatmentColumnIndex; }
            set { treatmentColumnIndex = value; }
        }

        private int weightColumnIndex = -1;
        /// <summary>
        /// Index de la colonne du poids du profilé
        /// </summary>
        public int WeightColumnIndex
        {
            get { return weightColumnIndex; }
            set { weightColumnIndex = value; }
        }

        private int surfaceColumnIndex = -1;
        /// <summary>
        /// Index de la colonne de la surface du profilé
        /// </summary>
        public int SurfaceColumnIndex
        {
            get { return surfaceColumnIndex; }
            set { surfaceColumnIndex = value; }
        }

        /// <summary>
        /// All of these start unmapped at -1. Giving two fields the same index makes them read the
        /// same cell, since nothing here checks for duplicates.
        /// </summary>
        private int comment1ColumnIndex = -1;
        private int comment2ColumnIndex = -1;
        private int comment3ColumnIndex = -1;
        private int approColumnIndex = -1;
        private int finitionColumnIndex = -1;
        private int clientColumnIndex = -1;
        private int groupeColumnIndex = -1;
        private int stockItemColumnIndex = -1;
        private int projectCustomerColumnIndex = -1;
        private int coupeAmeAVColumnIndex = -1;
        private int coupeAmeARColumnIndex = -1;
        private int coupeAileAVColumnIndex = -1;
        private int coupeAileARColumnIndex = -1;
        private int scribingColumnIndex = -1;
        private int hardStampOFFColumnIndex = -1;

        public int Comment1Index
        {
            get { return comment1ColumnIndex; }
            set { comment1ColumnIndex = value; }
        }

        public int Comment2Index
        {
            get { return comment2ColumnIndex; }
            set { comment2ColumnIndex = value; }
        }

        public int Comment3Index
        {
            get { return comment3ColumnIndex; }
            set { comment3ColumnIndex = value; }
        }

        public int ApproColumnIndex
        {
            get { return approColumnIndex; }
            set { approColumnIndex = value; }
        }

        public int FinitionColumnIndex
        {
            get { return finitionColumnIndex; }
            set { finitionColumnIndex = value; }
        }

        public int ClientColumnIndex
        {
            get { return clientColumnIndex; }
            set { clientColumnIndex = value; }
        }

        public int GroupeColumnIndex
        {
            get { return groupeColumnIndex; }
            set { groupeColumnIndex = value; }
        }

        public int StockItemColumnIndex
        {
            get { return stockItemColumnIndex; }
            set { stockItemColumnIndex = value; }
        }

        public int CoupeAmeAVColumnIndex
        {
            get { return coupeAmeAVColumnIndex; }
            set { coupeAmeAVColumnIndex = value; }
        }

        public int CoupeAmeARColumnIndex
        {
            get { return coupeAmeARColumnIndex; }
            set { coupeAmeARColumnIndex = value; }
        }

        public int CoupeAileAVColumnIndex
        {
            get { return coupeAileAVColumnIndex; }
            set { coupeAileAVColumnIndex = value; }
        }

        public int CoupeAileARColumnIndex
        {
            get { return coupeAileARColumnIndex; }
            set { coupeAileARColumnIndex = value; }
        }

        public int ScribingColumnIndex
        {
            get { return scribingColumnIndex; }
            set { scribingColumnIndex = value; }
        }

        public int HardStampOFFColumnIndex
        {
            get { return hardStampOFFColumnIndex; }
            set { hardStampOFFColumnIndex = value; }
        }

        public int ProjectCustomerColumnIndex
        {
            get { return projectCustomerColumnIndex; }
            set { projectCustomerColumnIndex = value; }
        }

        /// <summary>
        /// Defaults to Excel (xlsx); the CSV separator below only matters when the format is CSV.
        /// </summary>
        private ValvoNia.Base.InterfaceFileFormat format = ValvoNia.Base.InterfaceFileFormat.Excel;
        /// <summary>
        /// Fomat du fichier à importer, xls ou csv.
        /// </summary>
        public ValvoNia.Base.InterfaceFileFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Kept as a string so a separator longer than one character can be set; the default is a
        /// semicolon.
        /// </summary>
        private string csvSeparator = ";";
        /// <summary>
        /// Séparateur de colonne pour les fichiers csv.
        /// </summary>
        public string CSVSeparator
        {
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }

        #region STATION TUBE

        /// <summary>
        /// These columns also start at -1 and stay unmapped until set.
        /// </summary>
        private int plmIdColumnIndex = -1;
        private int comObjColumnIndex = -1;
        private int copingYNColumnIndex = -1;
        /// <summary>
        /// Null by default; no backup folder is set unless one is assigned.
        /// </summary>
        private string backupFolderPath;
        private int firstMacroColumnIndex = -1;
        private int projectNameColumnIndex = -1;
        private int partNameColumnIndex = -1;
        private int contractNameColumnIndex = -1;

        public int PlmIdColumnIndex
        {
            get { return plmIdColumnIndex; }
            set { plmIdColumnIndex = value; }
        }

        public int ComObjColumnIndex
        {
            get { return comObjColumnIndex; }
            set { comObjColumnIndex = value; }
        }

        public int CopingYNColumnIndex
        {
            get { return copingYNColumnIndex; }
            set { copingYNColumnIndex = value; }
        }
        #endregion

        public string BackupFolderPath
        {
            get { return backupFolderPath; }
            set { backupFolderPath = value; }
        }

        /// <summary>
        /// Stays -1 while unmapped, like the other optional columns.
        /// </summary>
        public int FirstMacroColumnIndex
        {
            get { return firstMacroColumnIndex; }
            set { firstMacroColumnIndex = value; }
        }

        public int ProjectNameColumnIndex
        {
            get { return projectNameColumnIndex; }
            set { projectNameColumnIndex = value; }
        }

        public int PartNameColumnIndex
        {
            get { return partNameColumnIndex; }
            set { partNameColumnIndex = value; }
        }

        public int ContractNameColumnIndex
        {
            get { return contractNameColumnIndex; }
            set { contractNameColumnIndex = value; }
        }
    }
}
