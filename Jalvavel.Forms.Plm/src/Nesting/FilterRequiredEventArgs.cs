using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FilterRequiredEventArgs : EventArgs
    {
        #region Fields

        private System.Collections.Generic.HashSet<string> _idCollection;

        #endregion

        #region Properties

        /// <summary>
        ///     Récupère l'élément filtré
        /// </summary>
        public FilteredItem FilteredItem { get; } = FilteredItem.Material;

        /// <summary>
        ///     Récupère l'ID du membre
        /// </summary>
        public object PrfId { get; }

        /// <summary>
        ///     Récupère l'ID du Matériau
        /// </summary>
        public object MatId { get; }

        /// <summary>
        ///     Récupère l'ID du traitement
        /// </summary>
        public object TrtId { get; }

        /// <summary>
        ///     Récupère ou définit la collection d'ID
        /// </summary>
        public System.Collections.Generic.HashSet<string> IdCollection
        {
            get => _idCollection;
            set => _idCollection = value;
        }

        /// <summary>
        ///     Profil correspondant avec une équiv papillon
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> IdEquivCollection { get; }

        #endregion

        #region Constructors

        /// <summary>
        ///     Initialise une nouvelle instance
        /// </summary>
        /// <param name="filteredItem">Élément que l'on souhaite filtrer (Membre, Matériau, Traitement)</param>
        /// <param name="prfId">Id du Profil</param>
        /// <param name="matId">Id du matériau</param>
        /// <param name="trtId">Id du traitement</param>
        public FilterRequiredEventArgs(FilteredItem filteredItem, object prfId, object matId, object trtId) : base()
        {
            FilteredItem = filteredItem;
            PrfId = prfId;
            MatId = matId;
            TrtId = trtId;
            // Both collections start empty, so handlers can add to them without null checks.
            IdCollection = new System.Collections.Generic.HashSet<string>();
            IdEquivCollection = new System.Collections.Generic.Dictionary<string, string>();
        }

        #endregion Constructors

        /// <summary>
        /// With no equivalences this returns the IdCollection instance itself, not a copy.
        /// Otherwise it builds a new set where each id with an equivalence is replaced and the rest
        /// are kept. For example, {"10","11"} with "10"→"20" gives {"20","11"}. Ids that map to one
        /// value collapse into one entry.
        /// </summary>
        public System.Collections.Generic.HashSet<string> GetIdCollectionSubstitute()
        {
            if (IdEquivCollection.Count == 0)
            {
                return IdCollection;
            }

            var list = new System.Collections.Generic.HashSet<string>();

            foreach (var id in IdCollection)
            {
                if (IdEquivCollection.ContainsKey(id))
                {
                    list.Add(IdEquivCollection[id]);
                }
                else
                {
                    list.Add(id);
                }
            }

            return list;
        }

        /// <summary>
        /// This is the same test that makes GetIdCollectionSubstitute return IdCollection
        /// unchanged.
        /// </summary>
        public bool IsEquivProfilExists()
        {
            return IdEquivCollection.Count > 0;
        }
    }
}
