using System;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Opzioni di scrittura per il profilo esterno della sezione nel blocco AK.
    /// </summary>
    public class DstvContoursExportOptions : DstvOptions
    {
        /// <summary>
        /// Fields mirror the public properties; their defaults are set in the constructor, not
        /// here.
        /// </summary>
        private bool _enabled;
        private bool _inlinesEnabled;
        private bool _clockwiseOriented;
        private DstvWriteFaceMode _writeFaces;
        private bool _radius;

        /// <summary>
        /// Rappresenta l'abilitazione alla scrittura del profilo esterno e dei profili negativi di tipo inline nel blocco AK.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { if (_enabled != value) { _enabled = value; OnPropertyChanged("Enabled"); } }
        }

        /// <summary>
        /// Rappresenta l'abilitazione alla scrittura dei profili negativi di tipo inline nel blocco AK.
        /// </summary>
        public bool InlinesEnabled
        {
            get { return _inlinesEnabled; }
            set { if (_inlinesEnabled != value) { _inlinesEnabled = value; OnPropertyChanged("InlinesEnabled"); } }
        }

        /// <summary>
        /// Rappresenta true se il profilo esterno deve andare scritto con orientamento orario.
        /// </summary>
        public bool ClockwiseOriented
        {
            get { return _clockwiseOriented; }
            set { if (_clockwiseOriented != value) { _clockwiseOriented = value; OnPropertyChanged("ClockwiseOriented"); } }
        }

        /// <summary>
        /// Rappresenta la faccia da scrivere.
        /// </summary>
        public DstvWriteFaceMode WriteFaces
        {
            // Changing the face mode also notifies WriteFacesValue so integer bindings follow.
            get { return _writeFaces; }
            set { if (_writeFaces != value) { _writeFaces = value; OnPropertyChanged("WriteFaces"); OnPropertyChanged("WriteFacesValue"); } }
        }

        /// <summary>
        /// Integer view of WriteFaces for bindings; excluded from XML so the enum is the only
        /// stored form.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int WriteFacesValue
        {
            get { return (int)WriteFaces; }
            // Undefined integers pass through Enum.ToObject unchanged and become stored face
            // modes.
            set { if ((int)WriteFaces != value) WriteFaces = (DstvWriteFaceMode)Enum.ToObject(typeof(DstvWriteFaceMode), value); }
        }

        /// <summary>
        /// Rappresenta true se occorre scrivere il raggio sugli spigoli.
        /// Il raggio è scritto per i contorni di tipo poligono aperto per ora.
        /// </summary>
        public bool Radius
        {
            get { return _radius; }
            set { if (_radius != value) { _radius = value; OnPropertyChanged("Radius"); } }
        }


        /// <summary>
        /// Defaults: contour and inline profiles on, counter-clockwise orientation, automatic face
        /// choice and edge radius written.
        /// </summary>
        public DstvContoursExportOptions() : base()
        {
            _enabled = true;
            _inlinesEnabled = true;
            _clockwiseOriented = false;
            _writeFaces = DstvWriteFaceMode.Automatic;
            _radius = true;
        }
    }
}
