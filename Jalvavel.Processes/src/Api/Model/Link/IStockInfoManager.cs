using System.Collections.Generic;
using System.Windows.Forms;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// This class is responsible of interacting with the database about getting and setting bar and plate informations.
    /// It also needs to check the validity of the stock information to avoid writing bad data to the database
    /// </summary>
    public interface IStockInfoManager
    {
        /// <summary>
        /// Give to the stock info manager any required informations
        /// </summary>
        void Initialize(int cpyId, IConnection connection);

        /// <summary>
        /// Check stock information and returns false if there's a problem with the data.
        /// This allows to catch bad data or errors inside the component before trying saving the data.
        /// </summary>
        ValidationError ValidateStockInfo(INestingFeedbackInfo nestingFeedbackInfo, StockInfo stockInfo);

        /// <summary>
        /// Retrieves the stock information for a specific nestingId. 
        /// </summary>
        PcsStockInfoList GetStockInfoForNestingFeedbacks(IEnumerable<INestingFeedbackInfo> nestingFeedbackInfos);
    }
}
