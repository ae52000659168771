/*
 * Holds the stock-info import options: the inherited link options plus the id of an import.
 */
using Jalvavel.Forms.Base;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo
{
    public class ImportStockInfoOptions : LinkOptions
    {
        
        #region attributs d'instances

        /// <summary>
        /// Starts at 0 until IdImport is set.
        /// </summary>
        int m_idImport = 0;
        #endregion

        #region accesseurs/mutateurs

        public int IdImport
        {
            get { return m_idImport; }
            set { m_idImport = value; }
        }
        #endregion

        #region constructeurs
        public ImportStockInfoOptions() { }
        #endregion
    }
}
