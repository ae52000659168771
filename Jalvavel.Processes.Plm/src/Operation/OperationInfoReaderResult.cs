namespace Jalvavel.Processes.Plm.Operation
{
    /// <summary>
    /// Fonction : Resultat du process de calcul de la duree d'une operation,
    /// </summary>
    class OperationInfoReaderResult
    {
        #region Members

        /// <summary>
        /// Resultat duree operation
        /// </summary>
        int _resultAsInt;

        #endregion

        #region Properties

        /// <summary>
        /// Resultat duree operation
        /// </summary>
        public int ResultAsInt
        {
            // Holds the duration returned by the data layer as is; it stays 0 when the process
            // never sets it.
            get
            {
                return _resultAsInt;
            }
            set
            {
                _resultAsInt = value;
            }
        }
        #endregion

        #region Public method

        /// <summary>
        /// Ctor
        /// </summary>
        public OperationInfoReaderResult()
          : base()
        {

        }
        #endregion
    }
}
