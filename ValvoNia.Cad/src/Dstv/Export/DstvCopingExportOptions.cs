namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Opzioni di scrittura per il profilo negativo di tipo copiatura nel blocco AK amche avente lo stesso modo di scrittura.
    /// </summary>
    public class DstvCopingExportOptions : DstvOptions
    {
        private bool _enabled;

        /// <summary>
        /// Rappresenta l'abilitazione alla scrittura del profilo negativo di tipo coping.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { if (_enabled != value) { _enabled = value; OnPropertyChanged("Enabled"); } }
        }

        /// <summary>
        /// Copings are written by default; turning this off drops only the coping profile.
        /// </summary>
        public DstvCopingExportOptions() : base()
        {
            _enabled = true;
        }
    }
}
