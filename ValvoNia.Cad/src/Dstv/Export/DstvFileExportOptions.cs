using System;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Classe d'options d'exportation du fichier Dstv
    /// </summary>
    public class DstvFileExportOptions : DstvOptions
    {
        /// <summary>
        /// Defaults come from the constructor and the initializers: NcFile extension, an empty
        /// custom extension, a "-" separator, and every flag false.
        /// </summary>
        private DstvFileExtension _extension;
        private string _customExtension;
        private bool _oneFolderPerProject;
        private bool _oneFolderPerDrawing;
        private bool _oneFilePerProject;
        private bool _manageGuids;
        private bool _wwelsaVik;
        private bool _projectPrefix;
        private bool _drawingPrefix;
        private bool _assemblyPrefix;
        private string _prefixSeparator = "-";

        /// <summary>
        /// Extension du fichier à exporter [Dstv, Nc, Nc1, ...]
        /// </summary>
        public DstvFileExtension Extension
        {
            get { return _extension; }
            set
            {
                if (_extension != value)
                {
                    _extension = value;
                    // HasCustomExtension is computed from the extension, so it has to be announced
                    // whenever the extension changes or bound controls keep the old state.
                    OnPropertyChanged("Extension");
                    OnPropertyChanged("HasCustomExtension");
                }
            }
        }

        /// <summary>
        /// Valeur de l'extension en enum
        /// </summary>
        [XmlIgnore]
        public int ExtensionValue
        {
            // ExtensionValue is the integer form of Extension for binding and is left out of XML
            // because Extension is already serialized.
            get { return (int)_extension; }
            set
            {
                // Enum.ToObject does not check that the integer names a defined member, so an
                // out-of-range value is stored as is; assigning through Extension still raises
                // both notifications.
                if ((int)_extension != value)
                    Extension = (DstvFileExtension)Enum.ToObject(typeof(DstvFileExtension), value);
            }
        }

        /// <summary>
        /// Indique si une extention spécfifique existe
        /// </summary>
        public bool HasCustomExtension
        {
            // Only CustomFile makes CustomExtension relevant; with any other extension the custom
            // text is kept but not used by this flag.
            get { return _extension == DstvFileExtension.CustomFile; }
        }

        /// <summary>
        /// Extension personnalisée
        /// </summary>
        public string CustomExtension
        {
            get { return _customExtension; }
            set
            {
                if (_customExtension != value)
                {
                    _customExtension = value;
                    OnPropertyChanged("CustomExtension");
                }
            }
        }

        /// <summary>
        /// Créer un seul dossier par projet
        /// </summary>
        public bool OneFolderPerProject
        {
            get { return _oneFolderPerProject; }
            set
            {
                if (_oneFolderPerProject != value)
                {
                    _oneFolderPerProject = value;
                    OnPropertyChanged("OneFolderPerProject");
                }
            }
        }

        /// <summary>
        /// Créer un seul dossier par plan de chantier
        /// </summary>
        public bool OneFolderPerDrawing
        {
            get { return _oneFolderPerDrawing; }
            set
            {
                if (_oneFolderPerDrawing != value)
                {
                    _oneFolderPerDrawing = value;
                    OnPropertyChanged("OneFolderPerDrawing");
                }
            }
        }

        /// <summary>
        /// Créer un seul fichier par projet
        /// </summary>
        public bool OneFilePerProject
        {
            get { return _oneFilePerProject; }
            set
            {
                if (_oneFilePerProject != value)
                {
                    _oneFilePerProject = value;
                    OnPropertyChanged("OneFilePerProject");
                }
            }
        }

        /// <summary>
        /// Gérer les Guids
        /// </summary>
        public bool ManageGuids
        {
            get { return _manageGuids; }
            set
            {
                if (_manageGuids != value)
                {
                    _manageGuids = value;
                    OnPropertyChanged("ManageGuids");
                }
            }
        }

        /// <summary>
        /// Indique si les GUIDs sont activés
        /// </summary>
        public bool GuidsEnabled
        {
            // This reads the shared Param.GestionGuid setting rather than this object, so it
            // raises no change notification of its own and can differ from ManageGuids.
            get { return Param.GestionGuid; }
        }

        /// <summary>
        /// Indique si il faut des espaces de fin de ligne
        /// </summary>
        public bool WwelsaVik
        {
            get { return _wwelsaVik; }
            set
            {
                if (_wwelsaVik != value)
                {
                    _wwelsaVik = value;
                    OnPropertyChanged("WwelsaVik");
                }
            }
        }

        /// <summary>
        /// Indique si il faut un préfixe de projet
        /// </summary>
        public bool ProjectPrefix
        {
            get { return _projectPrefix; }
            set
            {
                if (_projectPrefix != value)
                {
                    _projectPrefix = value;
                    OnPropertyChanged("ProjectPrefix");
                }
            }
        }

        /// <summary>
        /// Indique si il faut un préfixe de plan
        /// </summary>
        public bool DrawingPrefix
        {
            get { return _drawingPrefix; }
            set
            {
                if (_drawingPrefix != value)
                {
                    _drawingPrefix = value;
                    OnPropertyChanged("DrawingPrefix");
                }
            }
        }

        /// <summary>
        /// Indique si il faut un préfixe d'assemblage
        /// </summary>
        public bool AssemblyPrefix
        {
            get { return _assemblyPrefix; }
            set
            {
                if (_assemblyPrefix != value)
                {
                    _assemblyPrefix = value;
                    OnPropertyChanged("AssemblyPrefix");
                }
            }
        }

        /// <summary>
        /// Indique le séparateur de préfixe
        /// </summary>
        public string PrefixSeparator
        {
            get { return _prefixSeparator; }
            set
            {
                // The comparison is by string value, so null and empty count as different
                // separators.
                if (_prefixSeparator != value)
                {
                    _prefixSeparator = value;
                    OnPropertyChanged("PrefixSeparator");
                }
            }
        }

        /// <summary>
        /// Consructeur par défaut
        /// </summary>
        public DstvFileExportOptions() : base()
        {
            // The constructor sets the extension and custom extension explicitly; the remaining
            // booleans keep their default of false.
            _extension = DstvFileExtension.NcFile;
            _customExtension = string.Empty;
        }
    }
}
