/*
 * Carries the outcome of a DSTV import: a Nomenclature list and a drawing-error flag, each set
 * through a property that assigns only when the value changes.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class Result
    {
        /// <summary>
        /// Starts null because the constructor creates no list, so check it before iterating.
        /// </summary>
        private List<Nomenclature> listNomenclature;
        private bool erreurDessin;

        /// <summary>
        /// résultat
        /// </summary>
        public Result()
        {
        }

        /// <summary>
        /// Liste des nomenclatures
        /// </summary>
        public List<Nomenclature> ListNomenclature
        {
            get { return listNomenclature; }
            set
            {
                // Compares references, so the caller's own list instance is stored.
                if (listNomenclature != value)
                {
                    listNomenclature = value;
                }
            }
        }


       
        /// <summary>
        /// erreure du dessins.
        /// </summary>
        public bool ErreurDessin
        {
            get { return erreurDessin; }
            set
            {
                // Defaults to false until set.
                if (erreurDessin != value)
                {
                    erreurDessin = value;                 
                }
            }
        }
    }
}
