/*
 * Defines the XML-persisted settings for the 4D import: a root object holding form settings and
 * user options, each written under its own element in a fixed order. LoadFrom copies clones of
 * either or both parts from another Import4DSettings and then calls the base Settings logic, so
 * the loaded object never shares the source's sub-objects. SaveOptions and LoadOptions hand off to
 * the base SaveSettings and LoadSettings. User options raise PropertyChanged on every property
 * set, so bound controls follow changes.
 */
using System;
using System.Xml.Serialization;
using QuavoRio.Files;

namespace QuavoRio.Import4D
{
    [XmlRoot("Settings")]
    public class Import4DSettings : Settings
    {
        Import4DFormSettings formSettings;
        Import4DUserOptions userOptions;

        /// <summary>
        /// Order fixes the element sequence in the XML, so FormSettings is always written before
        /// UserOptions.
        /// </summary>
        [XmlElement("FormSettings", Order = 1)]
        public Import4DFormSettings FormSettings
        {
                get { return this.formSettings; }
                set { this.formSettings = value; }
        }

        [XmlElement("UserOptions", Order = 2)]
        public Import4DUserOptions UserOptions
        {
            get { return this.userOptions; }
            set { this.userOptions = value; }
        }

        /// <summary>
        /// Both parts start as defaults, so they are never null before a load, which LoadFrom
        /// relies on when the other object is the source being cloned.
        /// </summary>
        internal Import4DSettings()
        {
            this.formSettings = new Import4DFormSettings();
            this.userOptions = new Import4DUserOptions();
        }

        protected override void LoadFrom(object obj, bool loadSettings = true, bool loadOptions = true)
        {
            // An object of any other type, null included, is ignored: nothing is copied and the
            // base LoadFrom is not called.
            if(obj is Import4DSettings)
            {
                var settings = (Import4DSettings)obj;

                if(loadSettings)
                {
                    // Cloning keeps later edits to this object from changing the source settings
                    // object.
                    this.formSettings = (Import4DFormSettings)settings.FormSettings.Clone();
                }

                if(loadOptions)
                {
                    this.userOptions = (Import4DUserOptions)settings.UserOptions.Clone();
                }

                // The base logic runs only after this type's own parts have been replaced.
                base.LoadFrom(obj, loadSettings, loadOptions);
            }
        }

        public void SaveOptions()
        {
            this.SaveSettings();
        }

        public void LoadOptions()
        {
            // Passing false, true asks the base load to take only the user options and leave the
            // form settings as they are.
            this.LoadSettings(false, true);
        }
    }

    [XmlRoot("FormSettings")]
    public class Import4DFormSettings : ICloneable 
    {
        string importPath;
        string importExtension;
        bool writeInModelFolder;
        string writePath;
        bool resetModel;

        [XmlElement("ImportPath", Order = 1)]
        public string ImportPath
        {
            get { return this.importPath; }
            set { this.importPath = value; }
        }

        [XmlElement("ImportExtension", Order = 2)]
        public string ImportExtension
        {
            get { return this.importExtension; }
            set { this.importExtension = value; }
        }

        [XmlElement("WriteInModelFolder", Order = 3)]
        public bool WriteInModelFolder
        {
            get { return this.writeInModelFolder; }
            set { this.writeInModelFolder = value; }
        }

        [XmlElement("WritePath", Order = 4)]
        public string WritePath
        {
            get { return this.writePath; }
            set { this.writePath = value; }
        }

        /// <summary>
        /// Not serialized, so the reset choice is never saved and each new instance starts with the
        /// constructor's false.
        /// </summary>
        [XmlIgnore]
        public bool ResetModel
            {
                get { return this.resetModel; }
                set { this.resetModel = value; }
        }

        public Import4DFormSettings()
        {
            this.importPath = string.Empty;
            this.importExtension = string.Empty;
            // By default output goes to the model folder, which is why WritePath can start empty.
            this.writeInModelFolder = true;
            this.writePath = string.Empty;
            this.resetModel = false;
        }

        public object Clone()
        {
            var settings = (Import4DFormSettings)this.MemberwiseClone();

            // The three string fields must be non-null here; the constructor sets them to empty
            // strings, but a null assigned later through a setter would make these calls throw.
            settings.ImportPath = (string)this.importPath.Clone();
            settings.ImportExtension = (string)this.importExtension.Clone();
            settings.WritePath = (string)this.writePath.Clone();

            return settings;
        }
    }

    [XmlRoot("UserOptions")]
    public class Import4DUserOptions : ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        bool alwaysShowAttributesForm;
        bool updateActualStartDate;
        bool archiveFile;
        bool readDebugfile;


        /// <summary>
        /// Excluded from the XML, so the debug-file choice lasts only for the life of this object.
        /// </summary>
        [XmlIgnore]
        public bool ReadDebugfile
        {

            get { return this.readDebugfile; }
            set { this.readDebugfile = value; this.RaisePropertyChanged("ReadDebugfile"); }
        }

        [XmlElement("AlwaysShowAttributesForm", Order = 1)]
        public bool AlwaysShowAttributesForm
        {
            get { return this.alwaysShowAttributesForm; }
            set { this.alwaysShowAttributesForm = value; this.RaisePropertyChanged("AlwaysShowAttributesForm"); }
        }

        [XmlElement("UpdateActualStartDate", Order = 2)]
        public bool UpdateActualStartDate
        {
            get { return this.updateActualStartDate; }
            set { this.updateActualStartDate = value; this.RaisePropertyChanged("UpdateActualStartDate"); }
        }

        [XmlElement("ArchiveFile", Order = 3)]
        public bool ArchiveFile
        {
            get { return this.archiveFile; }
            set { this.archiveFile = value; this.RaisePropertyChanged("ArchiveFile"); }
        }

        public Import4DUserOptions()
        {
            this.alwaysShowAttributesForm = true;
            this.updateActualStartDate = true;
            this.archiveFile = true;
            this.readDebugfile = false;
        }

        public object Clone()
        {
            // A shallow copy is enough because every field is a bool; the PropertyChanged delegate
            // field is copied too, so the clone notifies the same subscribers.
            return (Import4DUserOptions)this.MemberwiseClone();
        }

        //Covers the ProperyChanged not being null check, since this is done within all Properties
        //Basically just a way to remove repeat code.
        private void RaisePropertyChanged(string propertyName = "")
        {
            // The check skips raising the event when no handler is attached.
            if (this.PropertyChanged != null)
                this.PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
