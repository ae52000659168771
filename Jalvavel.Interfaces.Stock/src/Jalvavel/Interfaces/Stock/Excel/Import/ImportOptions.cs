/*
 * Holds the settings for importing stock from spreadsheet or CSV files: which zero-based column
 * holds each field, the start row, unit, separator, backup folder and filter switches. It extends
 * LinkImportFilesOptions and raises its own PropertyChanged event, but only for the filter flags,
 * the storage location name filter and the storage location and project column indexes. Setters
 * for every other property just store the value. The constructor leaves StockTypeInfos empty, and
 * SetDefaultValues fills it with one entry per StockType.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using ElnoRa.Link;
using System.Collections.Generic;
using System.ComponentModel;
using ElnoRa.Data;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{

    /// <summary>
    /// Serializable, so every field below, including the stock type list, travels with the object.
    /// Column fields start at fixed defaults and are set by callers.
    /// </summary>
    [System.Serializable]
    public class ImportOptions : LinkImportFilesOptions, INotifyPropertyChanged
    {
        /// <summary>
        /// Always false here, whatever the base class allows.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return false; } }

        /// <summary>
        /// The initializer reads Param.Unite for each new instance, so later changes to Param.Unite
        /// do not reach existing options.
        /// </summary>
        Unite unit = Param.Unite;
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// The first six columns default to positions 0 through 5 in order: profile, material,
        /// treatment, quantity, length, width.
        /// </summary>
        int startRowIndex = 0;
        public int StartRowIndex
        {
            get { return startRowIndex; }
            set { startRowIndex = value; }
        }
        int profileColumnIndex = 0;
        public int ProfileColumnIndex
        {
            get { return profileColumnIndex; }
            set { profileColumnIndex = value; }
        }
        int materialColumnIndex = 1;
        public int MaterialColumnIndex
        {
            get { return materialColumnIndex; }
            set { materialColumnIndex = value; }
        }
        int treatmentColumnIndex = 2;
        public int TreatmentColumnIndex
        {
            get { return treatmentColumnIndex; }
            set { treatmentColumnIndex = value; }
        }
        int quantityColumnIndex = 3;
        public int QuantityColumnIndex
        {
            get { return quantityColumnIndex; }
            set { quantityColumnIndex = value; }
        }
        int lengthColumnIndex = 4;
        public int LengthColumnIndex
        {
            get { return lengthColumnIndex; }
            set { lengthColumnIndex = value; }
        }
        int widthColumnIndex = 5;
        public int WidthColumnIndex
        {
            get { return widthColumnIndex; }
            set { widthColumnIndex = value; }
        }
        /// <summary>
        /// Like the other optional columns below, this starts at -1 rather than at a position.
        /// </summary>
        int storageLocationIndex = -1;
        public int StorageLocationIndex
        {
            get { return storageLocationIndex; }
            set
            {
                // The equality check means assigning the current value raises no PropertyChanged.
                if (value != this.storageLocationIndex)
                {
                    this.storageLocationIndex = value;
                    OnPropertyChanged("StorageLocationIndex");
                }
            }
        }
        /// <summary>
        /// No change notification, unlike StorageLocationIndex, so bound listeners do not see
        /// updates made through this setter.
        /// </summary>
        int wareHouseIndex = -1;
        public int WareHouseIndex
        {
            get { return wareHouseIndex; }
            set { wareHouseIndex = value; }
        }
        int castingIndex = -1;
        public int CastingIndex
        {
            get { return castingIndex; }
            set { castingIndex = value; }
        }
        int comment1Index = -1;
        public int Comment1Index
        {
            get { return comment1Index; }
            set { comment1Index = value; }
        }
        int comment2Index = -1;
        public int Comment2Index
        {
            get { return comment2Index; }
            set { comment2Index = value; }
        }
        int comment3Index = -1;
        public int Comment3Index
        {
            get { return comment3Index; }
            set { comment3Index = value; }
        }
        int fabricationJobColumnIndex = -1;
        public int FabricationJobColumnIndex
        {
            get { return fabricationJobColumnIndex; }
            set { fabricationJobColumnIndex = value; }
        }
        int barTypeColumnIndex = -1;
        public int BarTypeColumnIndex
        {
            get { return barTypeColumnIndex; }
            set { barTypeColumnIndex = value; }
        }
        /// <summary>
        /// Left at the enum's default value until a caller sets it.
        /// </summary>
        InterfaceFileFormat format;
        public InterfaceFileFormat Format
        {
            get { return format; }
            set { format = value; }
        }
        /// <summary>
        /// Defaults to a comma and is stored as a string, so a separator of more than one character
        /// can be held.
        /// </summary>
        string csvSeparator = ",";
        public string CSVSeparator
        {
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }


        /// <summary>
        /// Pairs each StockType with the keyword it maps from. A setter that assigns null makes
        /// SetDefaultValues throw on Clear.
        /// </summary>
        List<StockTypeInfo> stockTypeInfos;
        public List<StockTypeInfo> StockTypeInfos
        {
            get { return stockTypeInfos; }
            set { stockTypeInfos = value; }
        }

        string backupFolderPath;
        public string BackupFolderPath
        {
            get { return backupFolderPath; }
            set { backupFolderPath = value; }
        }

        bool showErrorLog;
        public bool ShowErrorLog
        {
            get { return showErrorLog; }
            set { showErrorLog = value; }
        }

        int tonColumnIndex = -1;
        public int TonColumnIndex
        {
            get { return this.tonColumnIndex; }
            set { this.tonColumnIndex = value; }
        }
        int deliveryDateColumnIndex = -1;
        public int DeliveryDateColumnIndex
        {
            get { return this.deliveryDateColumnIndex; }
            set { this.deliveryDateColumnIndex = value; }
        }
        int nextDeliveryDateColumnIndex = -1;
        public int NextDeliveryDateColumnIndex
        {
            get { return this.nextDeliveryDateColumnIndex; }
            set { this.nextDeliveryDateColumnIndex = value; }
        }
        int projectIndex = -1;
        public int ProjectIndex
        {
            get { return this.projectIndex; }
            set
            {
                // Same notify-only-on-change pattern as StorageLocationIndex.
                if (value != this.projectIndex)
                {
                    this.projectIndex = value;
                    OnPropertyChanged("ProjectIndex");
                }
            }
        }
        int drawingIndex = -1;
        public int DrawingIndex
        {
            get { return this.drawingIndex; }
            set { this.drawingIndex = value; }
        }
        int orderIndex = -1;
        public int OrderIndex
        {
            get { return this.orderIndex; }
            set { this.orderIndex = value; }
        }
        int supplierIndex = -1;
        public int SupplierIndex
        {
            get { return this.supplierIndex; }
            set { this.supplierIndex = value; }
        }
        int certificateIndex = -1;
        public int CertificateIndex
        {
            get { return this.certificateIndex; }
            set { this.certificateIndex = value; }
        }
        int externalReferenceIndex = -1;
        public int ExternalReferenceIndex
        {
            get { return externalReferenceIndex; }
            set { this.externalReferenceIndex = value; }
        }

        /// <summary>
        /// Starts with an empty, non-null list, and SetDefaultValues depends on that. Field
        /// initializers such as Unit run before this body.
        /// </summary>
        public ImportOptions()
        {
            this.stockTypeInfos = new List<StockTypeInfo>();
        }

        bool filterByProject = false;
        public bool FilterByProject
        {
            get => this.filterByProject;
            set
            {
                if (value != this.filterByProject)
                {
                    this.filterByProject = value;
                    this.OnPropertyChanged("FilterByProject");
                }
            }
        }

        bool filterByLocation = false;
        public bool FilterByLocation
        {
            get => this.filterByLocation;
            set
            {
                if (value != this.filterByLocation)
                {
                    this.filterByLocation = value;
                    this.OnPropertyChanged("FilterByLocation");
                }
            }
        }

        string filterByStorageLocationName = string.Empty;
        public string FilterByStorageLocationName
        {
            get => this.filterByStorageLocationName;
            set
            {
                // Ordinal string comparison, so switching between null and an empty string still
                // counts as a change and raises the event.
                if (value != this.filterByStorageLocationName)
                {
                    this.filterByStorageLocationName = value;
                    this.OnPropertyChanged("FilterByStorageLocationName");
                }
            }
        }

        /// <summary>
        /// Starts true, unlike the filter flags, and raises no notification.
        /// </summary>
        bool quantitySelected = true;
        public bool QuantitySelected
        {
            get { return this.quantitySelected; }
            set { this.quantitySelected = value; }
        }

        bool filterByContract = false;
        public bool FilterByContract
        {
            get => this.filterByContract;
            set
            {
                if (value != this.filterByContract)
                {
                    this.filterByContract = value;
                    this.OnPropertyChanged("FilterByContract");
                }
            }
        }

        /// <summary>
        /// Replaces any existing entries rather than appending to them. Each StockType's keyword
        /// becomes its underlying integer as text, so a member with value 2 gets keyword "2".
        /// Entries follow the order of Enum.GetValues.
        /// </summary>
        public void SetDefaultValues()
        {
            stockTypeInfos.Clear();
            foreach (StockType type in System.Enum.GetValues(typeof(StockType)))
            {
                this.stockTypeInfos.Add(new StockTypeInfo()
                {
                    StockType = type,
                    Keyword = ((int)type).ToString()
                });
            }

        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The new modifier hides an inherited PropertyChanged member. OnPropertyChanged reaches
        /// only handlers attached to this declaration, not those added through a
        /// LinkImportFilesOptions reference.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Skips raising the event when no handler is attached.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
