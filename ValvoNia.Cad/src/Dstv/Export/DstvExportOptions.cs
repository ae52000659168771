/*
 * Groups the eight option sets used for a Dstv export into one object: the file, header, toolings
 * and reference, the As3 (BA) file, header and nestings, and symmetries. The constructor gives
 * each set a fresh default instance. Each property setter swaps in a whole new set and raises
 * OnPropertyChanged, inherited from DstvOptions, with the property's name. Settings inside a set
 * are changed through that set's own object, so those changes raise no notification from this
 * container.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Export;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Classe des options d'exportation Dstv
    /// </summary>
    public class DstvExportOptions : DstvOptions
    {
        /// <summary>
        /// Each of these fields holds a default instance from the constructor until a setter
        /// replaces it. No setter checks for null, so a null assigned by a caller is stored and
        /// returned as is.
        /// </summary>
        private DstvFileExportOptions _file;
        private DstvHeaderExportOptions _header;
        private DstvToolingsExportOptions _toolings;
        private DstvReferenceExportOptions _reference;
        private DstvBarFileExportOptions _barFile;
        private DstvBarHeaderExportOptions _barHeader;
        private DstvBarNestingExportOptions _barNesting;
        private SymmetriesExportOptions _symmetries;

        /// <summary>
        /// Options pour le fichier Dstv
        /// </summary>
        public DstvFileExportOptions File
        {
            get { return _file; }
            set
            {
                // The new value is compared with != before storing, so assigning the current value
                // again changes nothing and raises no notification; the same pattern repeats in
                // every setter below.
                if (_file != value)
                {
                    _file = value;
                    // The string passed here is the name listeners receive, so it has to match the
                    // property name; renaming the property without this string would leave
                    // bindings waiting for a name that is never raised.
                    OnPropertyChanged("File");
                }
            }
        }

        /// <summary>
        /// Options pour l'entête Dstv
        /// </summary>
        public DstvHeaderExportOptions Header
        {
            get { return _header; }
            set
            {
                if (_header != value)
                {
                    _header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Options pour les usinages Dstv
        /// </summary>
        public DstvToolingsExportOptions Toolings
        {
            get { return _toolings; }
            set
            {
                if (_toolings != value)
                {
                    _toolings = value;
                    OnPropertyChanged("Toolings");
                }
            }
        }

        /// <summary>
        /// Options pour la référence Dstv
        /// </summary>
        public DstvReferenceExportOptions Reference
        {
            get { return _reference; }
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    OnPropertyChanged("Reference");
                }
            }
        }

        /// <summary>
        /// Options pour le fichier As3 (BA)
        /// </summary>
        public DstvBarFileExportOptions BarFile
        {
            get { return _barFile; }
            set
            {
                if (_barFile != value)
                {
                    _barFile = value;
                    OnPropertyChanged("BarFile");
                }
            }
        }

        /// <summary>
        /// Options pour l'entête As3 (BA)
        /// </summary>
        public DstvBarHeaderExportOptions BarHeader
        {
            get { return _barHeader; }
            set
            {
                if (_barHeader != value)
                {
                    _barHeader = value;
                    OnPropertyChanged("BarHeader");
                }
            }
        }

        /// <summary>
        /// Options d'exportation des nestings As3 (BA)
        /// </summary>
        public DstvBarNestingExportOptions BarNesting
        {
            get { return _barNesting; }
            set
            {
                if (_barNesting != value)
                {
                    _barNesting = value;
                    OnPropertyChanged("BarNesting");
                }
            }
        }

        /// <summary>
        /// Options pour la symétrie
        /// </summary>
        public SymmetriesExportOptions Symmetries
        {
            get { return _symmetries; }
            set
            {
                if (_symmetries != value)
                {
                    _symmetries = value;
                    OnPropertyChanged("Symmetries");
                }
            }
        }

        /// <summary>
        /// Constructeur par défault
        /// </summary>
        public DstvExportOptions() : base()
        {
            // Filling all eight fields here means a new options object can be read at once without
            // null checks; for example, Header returns a usable DstvHeaderExportOptions right
            // after construction.
            _file = new DstvFileExportOptions();
            _barFile = new DstvBarFileExportOptions();
            _symmetries = new SymmetriesExportOptions();
            _header = new DstvHeaderExportOptions();
            _reference = new DstvReferenceExportOptions();
            _toolings = new DstvToolingsExportOptions();
            _barHeader = new DstvBarHeaderExportOptions();
            _barNesting = new DstvBarNestingExportOptions();
        }
    }
}
