using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// A handler sets Enabled. It starts false, so the button stays disabled if no handler answers.
    /// </summary>
    public class ExplodeButtonEnabledValueRequiredEventArgs : EventArgs
    {
        private int _nstId;

        private bool _enabled;

        /// <summary>
        /// Récupère l'id de la nomenclature que l'on veut tester
        /// </summary>
        public int NstId
        {
            get => _nstId;
            private set => _nstId = value;
        }

        /// <summary>
        /// Récupère ou définit un boolean pour la valeur du enabled du bouton explosé
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>
        /// NstId can only be set here.
        /// </summary>
        public ExplodeButtonEnabledValueRequiredEventArgs(int nstId)
        {
            NstId = nstId;
        }
    }
}
