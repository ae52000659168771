/*
 * Holds the settings for the bar-file export as bindable properties on top of DstvOptions, most of
 * them backed by a private field. Most setters compare the new value first and call
 * OnPropertyChanged only on a real change, so a repeated assignment raises nothing. Each enum
 * setting has an int companion marked XmlIgnore, which converts through Enum.ToObject and writes
 * back through the enum property, so one field holds the state and XML serialization writes only
 * the enum form. The constructor fills every field directly, so no change notices fire while
 * defaults are set.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Opzioni di scrittura per il file di esportazione funzionale alla macchina di taglio barre.    
    /// </summary>
    public class DstvBarFileExportOptions : DstvOptions
    {
        /// <summary>
        /// Rappresenta l'estensione del file di esportazione.
        /// Estensone per il file DSTV --> Norma/VDSBame
        /// Altra estensione per il file di esportazione --> CustomExtension
        /// </summary>
        private DstvBarsFileExtension _ext;
        /// <summary>
        /// Rappresenta l'estensione del file di esportazione.
        /// Estensone per il file DSTV --> Norma/VDSBame
        /// Altra estensione per il file di esportazione --> CustomExtension
        /// </summary>
        private string _customExt = string.Empty;

        /// <summary>
        /// The setter also raises ExtensionValue and HasCustomExtension because both are read from
        /// _ext and have no field of their own, so bindings on them would otherwise keep the old
        /// value.
        /// </summary>
        public DstvBarsFileExtension Extension
        {
            get { return _ext; }
            set
            {
                if (_ext != value)
                {
                    _ext = value;
                    OnPropertyChanged("Extension");
                    OnPropertyChanged("ExtensionValue");
                    OnPropertyChanged("HasCustomExtension");
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps this int view out of the XML, so only Extension is written and read back
        /// and a saved file cannot hold two differing values.
        /// </summary>
        [XmlIgnore]
        public int ExtensionValue
        {
            get { return (int)(DstvBarsFileExtension)_ext; }
            // Enum.ToObject does not check that the number names a member, so an undefined int is
            // stored as is. For example, passing the int of CustomFile stores CustomFile through
            // Extension, which raises all three names and makes HasCustomExtension true, while
            // passing the current value does nothing.
            set { if ((int)_ext != value) Extension = (DstvBarsFileExtension)Enum.ToObject(typeof(DstvBarsFileExtension), value); }
        }

        /// <summary>
        /// Restituisce true se l'estensione del file  personalizzata
        /// </summary>
        public bool HasCustomExtension { get { return _ext == DstvBarsFileExtension.CustomFile; } }

        /// <summary>
        /// This text is kept apart from Extension: it starts empty, and changing Extension leaves
        /// it untouched.
        /// </summary>
        public string CustomExtension
        {
            get { return _customExt; }
            set { if (_customExt != value) { _customExt = value; OnPropertyChanged("CustomExtension"); } }
        }

        private bool _exportBar;
        public bool ExportBar
        {
            get { return _exportBar; }
            set { if (_exportBar != value) { _exportBar = value; OnPropertyChanged("ExportBar"); } }
        }

        private bool _oneFolderPerCuttingSheet;
        public bool OneFolderPerCuttingSheet
        {
            get { return _oneFolderPerCuttingSheet; }
            set { if (_oneFolderPerCuttingSheet != value) { _oneFolderPerCuttingSheet = value; OnPropertyChanged("OneFolderPerCuttingSheet"); } }
        }

        private DstvBarPathManagement _pathManagement;
        public DstvBarPathManagement PathManagement
        {
            get { return _pathManagement; }
            set
            {
                if (_pathManagement != value)
                {
                    _pathManagement = value;
                    OnPropertyChanged("PathManagement");
                }
            }
        }


        [XmlIgnore]
        public int PathManagementValue
        {
            get { return (int)PathManagement; }
            // Writes go through PathManagement, so that property's notice is raised; because both
            // setters check for equality, repeating the current number triggers nothing.
            set { if ((int)PathManagement != value) PathManagement = (DstvBarPathManagement)Enum.ToObject(typeof(DstvBarPathManagement), value); }
        }

        private DstvBarMachineName _machineName;
        public DstvBarMachineName MachineName
        {
            get { return _machineName; }
            set { if (_machineName != value) { _machineName = value; OnPropertyChanged("MachineName"); OnPropertyChanged("MachineNameValue"); OnPropertyChanged("HasCustomMachineName"); } }
        }

        /// <summary>
        /// Integer view of MachineName. The setter of MachineName also notifies this name and
        /// HasCustomMachineName, so bindings on them stay current after a direct change.
        /// </summary>
        [XmlIgnore]
        public int MachineNameValue
        {
            get { return (int)MachineName; }
            set { if ((int)MachineName != value) MachineName = (DstvBarMachineName)Enum.ToObject(typeof(DstvBarMachineName), value); }
        }

        /// <summary>
        /// Restituisce true se il nome della macchina è personalizzato.
        /// </summary>
        public bool HasCustomMachineName { get { return _machineName == DstvBarMachineName.Custom; } }

        /// <summary>
        /// The text starts as "DSTV" here and again in the constructor, and changing MachineName
        /// never resets it.
        /// </summary>
        private string _customMachineName = "DSTV";

        public string CustomMachineName
        {
            get { return _customMachineName; }
            set { if (_customMachineName != value) { _customMachineName = value; OnPropertyChanged("CustomMachineName"); } }
        }

        private bool _invert;
        public bool Invert
        {
            get { return _invert; }
            set { if (_invert != value) { _invert = value; OnPropertyChanged("Invert"); } }
        }

        private DstvBarPosUpn _posUpn;
        public DstvBarPosUpn PosUpn
        {
            get { return _posUpn; }
            // The setter also raises PosUpnValue, whose getter reads this property.
            set { if (_posUpn != value) { _posUpn = value; OnPropertyChanged("PosUpn"); OnPropertyChanged("PosUpnValue"); } }
        }

        [XmlIgnore]
        public int PosUpnValue
        {
            get { return (int)PosUpn; }
            set { if ((int)PosUpn != value) PosUpn = (DstvBarPosUpn)Enum.ToObject(typeof(DstvBarPosUpn), value); }
        }

        private bool _daito;
        public bool Daito
        {
            get { return _daito; }
            set { if (_daito != value) { _daito = value; OnPropertyChanged("Daito"); } }
        }

        private bool _barCuttingSheet;
        public bool BarCuttingSheet
        {
            get { return _barCuttingSheet; }
            set { if (_barCuttingSheet != value) { _barCuttingSheet = value; OnPropertyChanged("BarCuttingSheet"); } }
        }


        private bool _vacam;
        public bool Vacam
        {
            get { return _vacam; }
            set { if (_vacam != value) { _vacam = value; OnPropertyChanged("Vacam"); } }
        }

        /// <summary>
        /// The prefix starts empty here and in the constructor, and it is stored apart from Vacam,
        /// so turning Vacam off keeps the text.
        /// </summary>
        private string _vacamPrefix = string.Empty;
        public string VacamPrefix
        {
            get { return _vacamPrefix; }
            set { if (_vacamPrefix != value) { _vacamPrefix = value; OnPropertyChanged("VacamPrefix"); } }
        }

        private bool _mivifen;
        public bool Mivifen
        {
            get { return _mivifen; }
            set { _mivifen = value; OnPropertyChanged("Mivifen"); }
        }

        /// <summary>
        /// The constructor runs the base constructor first, then assigns fields rather than
        /// properties, so OnPropertyChanged is not called. The defaults are the BarFile extension,
        /// Absolute path management, the ExportName machine name, FlangeDown and every flag false.
        /// The three string fields get the same values as their initializers.
        /// </summary>
        public DstvBarFileExportOptions() : base()
        {
            _ext = DstvBarsFileExtension.BarFile;
            _customExt = string.Empty;
            _exportBar = false;
            _oneFolderPerCuttingSheet = false;
            _pathManagement = DstvBarPathManagement.Absolute;
            _machineName = DstvBarMachineName.ExportName;
            _customMachineName = "DSTV";
            _invert = false;
            _posUpn = DstvBarPosUpn.FlangeDown;
            _daito = false;
            _barCuttingSheet = false;
            _vacam = false;
            _vacamPrefix = string.Empty;
            _mivifen = false;
        }

    }
}
