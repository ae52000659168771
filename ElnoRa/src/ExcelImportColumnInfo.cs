/*
 * Describes how one Excel column maps to a property: whether to import it, its column index, and
 * whether it is mandatory. Setting ImportColumn or ColumnIndex raises PropertyChanged only when
 * the stored value actually changes. PropertyName, PropertyText and MandatoryColumn have no
 * setters and are XmlIgnore, so only the constructors can fill them. XML serialization therefore
 * round-trips just ImportColumn and ColumnIndex.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElnoRa
{
    [Serializable]
    public class ExcelImportColumnInfo : INotifyPropertyChanged
    {
        private bool importColumn = true;
        private int columnIndex;
        /// <summary>
        /// Defaults to true, but the parameterless constructor leaves propertyName null, so
        /// ImportColumn still returns the stored flag in that case.
        /// </summary>
        private bool mandatoryColumn = true;
        private string propertyName;
        private string propertyText;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ImportColumn
        {
            get
            {
                // A mandatory column with a name is always imported. For example, after new
                // ExcelImportColumnInfo("A", "a"), setting ImportColumn = false stores false and
                // raises the event, yet the getter keeps returning true.
                if (this.mandatoryColumn == true && this.propertyName != null)
                {
                    return true;
                }
                else
                {
                    return this.importColumn;
                }
            }
            set
            {
                // Compares against the stored field, not the getter, so a mandatory column still
                // records and announces a change to false.
                if (this.importColumn != value)
                {
                    this.importColumn = value;
                    this.OnPropertyChanged(nameof(ImportColumn));
                }
            }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set
            {
                if (columnIndex != value)
                {
                    columnIndex = value;
                    this.OnPropertyChanged(nameof(ColumnIndex));
                }
            }
        }

        [XmlIgnore]
        public string PropertyName
        {
            get { return this.propertyName; }
        }

        [XmlIgnore]
        public string PropertyText
        {
            get { return this.propertyText; }
        }

        [XmlIgnore]
        public bool MandatoryColumn { get { return mandatoryColumn; } }

        /// <summary>
        /// Needed by XmlSerializer; leaves the name and text null.
        /// </summary>
        public ExcelImportColumnInfo()
        {
        }

        public ExcelImportColumnInfo(string propertyName, string propertyText, bool mandatoryColumn = true)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName");
            if (propertyText == null)
                throw new ArgumentNullException("propertyText");

            this.propertyName = propertyName;
            this.mandatoryColumn = mandatoryColumn;
            this.propertyText = propertyText;
        }

        public ExcelImportColumnInfo(string propertyName, string propertyText, int defaulIndex, bool mandatoryColumn = true)
            : this(propertyName, propertyText, mandatoryColumn)
        {
            // Written to the field directly, so construction raises no PropertyChanged.
            this.columnIndex = defaulIndex;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while nothing is subscribed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
