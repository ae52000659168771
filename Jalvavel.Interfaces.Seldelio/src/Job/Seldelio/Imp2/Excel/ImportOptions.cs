using System;

using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;

namespace Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel
{
    /// <summary>
    /// Column positions, start row, drawing name template, file format, CSV separator and unit for
    /// importing assembly and part lists from a spreadsheet.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Taken from Param.Unite when the object is constructed, so a later change to Param.Unite
        /// does not reach an instance that already exists.
        /// </summary>
        private Unite unit = Param.Unite;
        /// <summary>
        /// Default drawing name template. The percent-delimited tokens are stored as written; this
        /// class does not replace them.
        /// </summary>
        private string defaultDwgName = "%FABJOBNUMBER%_%ASSEMBLYNAME%";
        private int startRowIndex = 1;
        private int contractColumnIndex = 2;
        private int assemblyColumnIndex = 3;
        private int partNameColumnIndex = 4;
        private int partQtyColumnIndex = 5;
        private int nestingScopeColumnIndex = 6;
        private int loadingGroupColumnIndex = 7;
        /// <summary>
        /// The sequence, storage location, exit point and drawing columns default to -1, unlike the
        /// other columns.
        /// </summary>
        private int sequenceOfLoadColumnIndex = -1;
        private int storageLocationColumnIndex = -1;
        private int exitPointColumnIndex = -1;
        /// <summary>
        /// The defaults skip index 8: the loading group is at 7 and the delivery date at 9.
        /// </summary>
        private int deliveryDateColumnIndex = 9;
        private int productionDateColumnIndex = 10;
        private int drawingColumnIndex = -1;
        /// <summary>
        /// Not initialized, so it starts at the zero value of InterfaceFileFormat.
        /// </summary>
        private InterfaceFileFormat format;
        private string csvSeparator = ";";
        private int fabricationJobColumnIndex = 0;
        /// <summary>
        /// Null until set.
        /// </summary>
        private string backupFolderPath;

        /// <summary>
        /// Always false for this import.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;

        /// <summary>
        /// Gets or sets utilisation des pouces <br/>
        /// utilise <see cref="Param.Unite"/>
        /// </summary>
        public Unite Unit
        {
            get
            {
                return this.unit;
            }

            set
            {
                this.unit = value;
            }
        }

        /// <summary>
        /// Gets or sets index de commence de l'import
        /// </summary>
        public int StartRowIndex
        {
            // None of the setters check their value. Negative, duplicate or out-of-sheet indices
            // are stored unchanged.
            get
            {
                return this.startRowIndex;
            }

            set
            {
                this.startRowIndex = value;
            }
        }

        public string DefaultDwgName
        {
            get
            {
                return this.defaultDwgName;
            }

            set
            {
                this.defaultDwgName = value;
            }
        }

        public int FabricationJobColumnIndex
        {
            get
            {
                return this.fabricationJobColumnIndex;
            }

            set
            {
                this.fabricationJobColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import du numéro de contrat
        /// </summary>
        public int ContractColumnIndex
        {
            get
            {
                return this.contractColumnIndex;
            }

            set
            {
                this.contractColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import du numéro d'assemblage
        /// </summary>
        public int AssemblyColumnIndex
        {
            get
            {
                return this.assemblyColumnIndex;
            }

            set
            {
                this.assemblyColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import du nom de la pièce
        /// </summary>
        public int PartNameColumnIndex
        {
            get
            {
                return this.partNameColumnIndex;
            }

            set
            {
                this.partNameColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de la quantité de pièces
        /// </summary>
        public int PartQtyColumnIndex
        {
            get
            {
                return this.partQtyColumnIndex;
            }

            set
            {
                this.partQtyColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index du scope de nestage
        /// </summary>
        public int NestingScopeColumnIndex
        {
            get
            {
                return this.nestingScopeColumnIndex;
            }

            set
            {
                this.nestingScopeColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index du groupe de modèles
        /// </summary>
        public int LoadingGroupColumnIndex
        {
            get
            {
                return this.loadingGroupColumnIndex;
            }

            set
            {
                this.loadingGroupColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de la sequence
        /// </summary>
        public int SequenceOfLoadColumnIndex
        {
            get
            {
                return this.sequenceOfLoadColumnIndex;
            }

            set
            {
                this.sequenceOfLoadColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de la location
        /// </summary>
        public int StorageLocationColumnIndex
        {
            get
            {
                return this.storageLocationColumnIndex;
            }

            set
            {
                this.storageLocationColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de la point de sortie
        /// </summary>
        public int ExitPointColumnIndex
        {
            get
            {
                return this.exitPointColumnIndex;
            }

            set
            {
                this.exitPointColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de la date de livraison
        /// </summary>
        public int DeliveryDateColumnIndex
        {
            get
            {
                return this.deliveryDateColumnIndex;
            }

            set
            {
                this.deliveryDateColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import de date de fabrication
        /// </summary>
        public int ProductionDateColumnIndex
        {
            get
            {
                return this.productionDateColumnIndex;
            }

            set
            {
                this.productionDateColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets index de l'import des numeros de DWG
        /// </summary>
        public int DrawingColumnIndex
        {
            get
            {
                return this.drawingColumnIndex;
            }

            set
            {
                this.drawingColumnIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets format du document a importer
        /// </summary>
        public InterfaceFileFormat Format
        {
            get
            {
                return this.format;
            }

            set
            {
                this.format = value;
            }
        }

        public string CSVSeparator
        {
            get { return this.csvSeparator; }
            set { this.csvSeparator = value; }
        }

        public string BackupFolderPath { get => this.backupFolderPath; set => this.backupFolderPath = value; }
    }
}
