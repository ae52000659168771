/*
 * Groups stock records under one piece id and keeps those groups in a collection keyed by that id,
 * so a group can be looked up by its PcsId and the first stock record of the first group can be
 * fetched.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Jalvavel.Processes.Api.Model
{
    public class PcsStockInfo
    {
        #region data members

        private int _pcsId;
        private IEnumerable<StockInfo> _stockInfos;

        #endregion

        #region properties

        public int PcsId
        {
            get { return _pcsId; }
            set { _pcsId = value; }
        }

        public IEnumerable<StockInfo> StockInfos
        {
            get { return _stockInfos; }
            set { _stockInfos = value; }
        }

        #endregion
    }

    public class PcsStockInfoList : KeyedCollection<int, PcsStockInfo>
    {
        #region protected functions

        /// <summary>
        /// Adding a second group with an existing PcsId throws; changing PcsId after adding leaves
        /// the lookup under the old key.
        /// </summary>
        protected override int GetKeyForItem(PcsStockInfo item)
        {
            return item.PcsId;
        }

        #endregion

        #region public functions

        public StockInfo GetFirstStockInfo()
        {
            if (Count > 0)
            {
                var pcsInfo = this.First();
                // Returns null when the collection is empty or the first group's StockInfos is
                // null or empty.
                if (pcsInfo?.StockInfos != null && pcsInfo.StockInfos.Any())
                    return pcsInfo.StockInfos.First();
            }
            return null;
        }
        #endregion
    }
}
