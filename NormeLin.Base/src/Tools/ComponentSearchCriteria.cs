using System;
using System.Linq;

using NormeLin.Base.Enums;

namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Encapsule un ensemble de critères à spécifier pour l'execution d'une recherche/requête 
    /// sur les composants
    /// </summary>
    public class ComponentSearchCriteria
    {
        #region Champs statiques
        /// <summary>
        /// caractère d'échapement par défaut.
        /// </summary>
        public const char likeEscapeChar = '!';
        /// <summary>
        /// caractère de remplacement pour tout ce qui a à gauche de lui.
        /// </summary>
        public const char likeChar = '%';
        #endregion

        #region Champs

        /// <summary>
        /// Mode de recherche
        /// </summary>
        private ComponentSearchTargetModule _targetModule;

        /// <summary>
        /// Mode de recherche
        /// </summary>
        private ComponentSearchMode _searchMode;

        /// <summary>
        /// Le pattern de recherche utilisé sur le champ ST_NAME
        /// </summary>
        private String _searchPattern;
        
        /// <summary>
        /// Si '%' ou '_' doivent être exactement considéré comme des caractères sans aucune signification.
        /// </summary>
        private Boolean _exactSearch;
        
        /// <summary>
        /// Pattern de recherche pour le nom des traitement
        /// </summary>
        private String _traitementNom;
        
        /// <summary>
        /// Pattern de recherche pour le nom des peintures
        /// </summary>
        private String _peintureNom;
        
        /// <summary>
        /// Pattern de recherche pour le nom des matériaux
        /// </summary>
        private String _materiauNom;
        
        /// <summary>
        /// Le pattern de recherche utilisé sur le champ ST_COMMENT
        /// </summary>
        private String _comment;
        
        /// <summary>
        /// Valeurs possibles: Voir l'enumeration <see cref="ComponentCommentSearch"/>
        /// </summary>
        private ComponentCommentSearch _commentSearch;

        #endregion

        #region Propriétés

        /// <summary>
        /// Le mode de recherche à utiliser dans le nom du composant.
        /// </summary>
        public ComponentSearchTargetModule TargetModule
        {
            get
            {
                return _targetModule;
            }
            set
            {
                _targetModule = value;
            }
        }

        /// <summary>
        /// Mode de recherche à utiliser dans le nom du composant.
        /// </summary>
        public ComponentSearchMode SearchMode
        {
            get
            {
                return _searchMode;
            }
            set
            {
                _searchMode = value;
            }
        }

        /// <summary>
        /// Le pattern de recherche utilisé sur le champ ST_NAME
        /// </summary>
        public String SearchPattern
        {
            get
            {
                return _searchPattern;
            }
            set
            {
                _searchPattern = value;
            }
        }

        /// <summary>
        /// Si '%' ou '_' doivent être exactement considéré comme des caractères sans aucune signification.
        /// </summary>
        public Boolean ExactSearch
        {
            get
            {
                return _exactSearch;
            }
            set
            {
                _exactSearch = value;
            }
        }

        /// <summary>
        /// Pattern de recherche pour le nom des traitement
        /// </summary>
        public String TreatmentName
        {
            get
            {
                return _traitementNom;
            }
            set
            {
                _traitementNom = value;
            }
        }

        /// <summary>
        /// Pattern de recherche pour le nom des peintures
        /// </summary>
        public String PaintingName
        {
            get
            {
                return _peintureNom;
            }
            set
            {
                _peintureNom = value;
            }
        }

        /// <summary>
        /// Pattern de recherche pour le nom des matériaux
        /// </summary>
        public String MaterialName
        {
            get
            {
                return _materiauNom;
            }
            set
            {
                _materiauNom = value;
            }
        }

        /// <summary>
        /// Le pattern de recherche utilisé sur le champ ST_COMMENT
        /// </summary>
        public String Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }

        /// <summary>
        /// Valeurs possibles: Voir l'enumeration <see cref="ComponentCommentSearch"/>
        /// </summary>
        public ComponentCommentSearch CommentSearch
        {
            get
            {
                return _commentSearch;
            }
            set
            {
                _commentSearch = value;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public ComponentSearchCriteria()
        {
        }

        #endregion

        #region Methods

        private String putEscapeChar(String searchPattern)
        {
            // In exact mode only '%' is stripped, so an exact search can never act as a wildcard;
            // '_' stays as given. A null pattern throws here.
            if (ExactSearch) return searchPattern.Replace(likeChar.ToString(), string.Empty);
            if (!String.IsNullOrWhiteSpace(searchPattern))
            {
                // Both '?' and spaces become '%', so "ab cd" turns into "ab%cd%" after the next
                // step.
                searchPattern = searchPattern.Replace('?', likeChar).Replace(" ", likeChar.ToString()); // <== Remplace '?' ou ' ' par '%'
                // With no wildcard present, a trailing '%' makes the search a prefix match: "abc"
                // becomes "abc%".
                if (!searchPattern.Contains(likeChar)) searchPattern = string.Format("{0}{1}", searchPattern, likeChar);
                return searchPattern;
            }
            else return string.Empty;
        }


        /// <summary>
        /// Donne le pattern approprié en fonction des critères 
        /// </summary>
        /// <returns></returns>
        public String GetSearchPattern()
        {
            if (ExactSearch)
            {
                // A lone '%' in exact mode is returned unchanged as a match-all, instead of being
                // stripped to an empty string.
                if (SearchPattern == likeChar.ToString()) return SearchPattern;
            }
            return putEscapeChar(SearchPattern);
        }

        /// <summary>
        /// Donne le pattern approprié en fonction des critères 
        /// </summary>
        /// <returns></returns>
        public String GetCommentPattern()
        {
            return putEscapeChar(Comment);
        }

        /// <summary>
        /// Donne le pattern approprié en fonction des critères 
        /// </summary>
        /// <returns></returns>
        public String GetTreatmentNamePattern()
        {
            return putEscapeChar(TreatmentName);
        }

        /// <summary>
        /// Donne le pattern approprié en fonction des critères 
        /// </summary>
        /// <returns></returns>
        public String GetMaterialNamePattern()
        {
            return putEscapeChar(MaterialName);
        }

        /// <summary>
        /// Donne le pattern approprié en fonction des critères 
        /// </summary>
        /// <returns></returns>
        public String GetPaintingNamePattern()
        {
            return putEscapeChar(PaintingName);
        }
        #endregion
    }
}
