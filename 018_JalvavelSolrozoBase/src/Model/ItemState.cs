using System;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Etat de l'item
    /// </summary>
    [Serializable]
    public enum ItemState
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Dummy : XMLDummy
        /// </summary>
        Dummy = 1,

        /// <summary>
        /// New : afin de differencier les items ajouter dans ACTCUT
        /// </summary>
        Added = 2
    }
}
