using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    [Serializable]
    public struct SolrozoCamDrafterToolingGrants
    {
        /// <summary>
        /// Vérifie si Drillings > 0
        /// </summary>
        public bool DrillingEnabled;
        /// <summary>
        /// Vérifie si Pointings > 0
        /// </summary>
        public bool PointingEnabled;
        /// <summary>
        /// Autorise l'exportation des diamètres réels du parçage dans le cas De Drillings et Pointings > 0
        /// </summary>
        public bool TrueHoleEnabled;
        /// <summary>
        /// Autorise l'exportation des trous  profond > 0 
        /// </summary>
        public bool HMillEnabled;
        /// <summary>
        /// Vérifie si Milling > 0
        /// </summary>
        public bool MillingEnabled;
        /// <summary>
        /// Décalage outil (Milling Offset)
        /// </summary>
        public double MillingOffset;
        /// <summary>
        /// Liste des outils qui doivent etre exportés lorsque certain trous sont présent (Hole dependent Milling Tools) 
        /// </summary>
        public Dictionary<int, List<int>> HoleSpecificTooling;
        /// <summary>
        /// Autorise l'exportation du nom de la piece dans la reference barre
        /// </summary>
        public bool AutoTagEnabled;
        public bool IsComplexPart;
    }
}
