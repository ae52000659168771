using System.Collections.Generic;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class MefPrioritiesUpdateEventArgs : EventArgs
    {
        #region Variables

        private List<int> _BradavanMef;

        #endregion

        #region Propriedade

        public List<int> BradavanMefUpdate => _BradavanMef;

        #endregion

        #region Construtores

        public MefPrioritiesUpdateEventArgs(List<int> bradavan)
        {
            // Kept by reference, not copied: the sender's later changes show through BradavanMefUpdate,
            // and null passes through unchanged.
            _BradavanMef = bradavan;
        }

        #endregion
    }
}
