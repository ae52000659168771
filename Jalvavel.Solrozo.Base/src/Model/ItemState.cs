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
        Added = 2,

        // Other-version member: the state a palletizing configuration item (053's Palletizing/Interface GenericConfigParams)
        // starts in, before it is compared; own value (chosen).
        Unknown = 3
    }
}
