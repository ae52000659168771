/*
 * Holds a single on/off switch for Dstv folding export, raising OnPropertyChanged("Enabled") only
 * when the value actually changes.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvFoldingExportOptions : DstvOptions
    {
        private bool _enabled;

        /// <summary>
        /// Indique si l'exportation est active
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DstvFoldingExportOptions()
        {
            // Export starts enabled, so a new instance must be set to false explicitly to turn it
            // off.
            _enabled = true;
        }
    }
}
