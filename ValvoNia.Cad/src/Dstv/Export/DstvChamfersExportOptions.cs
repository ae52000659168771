namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Opzioni di scrittura per i profli negativi di tipo smusso.
    /// Appartengono al blocco di tipo ST.
    /// </summary>
    public class DstvChamfersExportOptions : DstvOptions
    {
        /// <summary>
        /// Rappresenta l'abilitazione alla scrittura dei profili negativi di tipo smusso.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// Rappresenta se occorre scrivere tutti i profili negativi di tipo smusso.        
        /// </summary> 
        /// <remarks>
        /// Se l'opzione  true, ogni smusso sarà scritto nel blocco ST con il testuale sp
        /// separati da colonne.
        /// Se l'opzione  false, nel blocco ST sarà scritto solo il primo profilo smusso
        /// individuato dall'algoritmo di trovamento dei profili.
        /// </remarks>
        private bool _writeAllColumns;
        /// <summary>
        /// Rappresenta l'abilitazione alla generazione dei profili negativi di tipo smusso.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { if (_enabled != value) { _enabled = value; OnPropertyChanged("Enabled"); } }
        }

        

        /// <summary>
        /// Rappresenta se occorre scrivere tutti i profili negativi di tipo smusso.        
        /// </summary> 
        /// <remarks>
        /// Se l'opzione  true, ogni smusso sarà scritto nel blocco ST con il testuale sp
        /// separati da colonne.
        /// Se l'opzione  false, nel blocco ST sarà scritto solo il primo profilo smusso
        /// individuato dall'algoritmo di trovamento dei profili.
        /// </remarks>   
        public bool WriteAllColumns
        {
            get { return _writeAllColumns; }
            set { if (_writeAllColumns != value) { _writeAllColumns = value; OnPropertyChanged("WriteAllColumns"); } }
        }

        /// <summary>
        /// Chamfers are written by default, but only the first one found unless WriteAllColumns is
        /// turned on.
        /// </summary>
        public DstvChamfersExportOptions() : base()
        {
            _enabled = true;
            _writeAllColumns = false;
        }
    }
}
